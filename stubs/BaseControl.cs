// Stand-in for the client framework's base controls and dialogs (O.BizControl.BaseControl): plain WinForms
// controls with the framework's properties, the menu window, and message boxes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using O.Common.Skin;

namespace O.BizControl.BaseControl
{
    public enum PnlBackColorEnum
    {
        Normal,
        ToolBar
    }

    public enum FlatButtonStyleEx
    {
        Normal,
        Primary
    }

    public class OPanel : Panel
    {
        public PnlBackColorEnum BackColorStyle { get; set; }
    }

    public class OSplitter : Splitter
    {
        public OSkinManager.ColorSetEnum SplitColorStyle { get; set; }
    }

    public class OFlatButton : Button
    {
        public FlatButtonStyleEx ButtonStyleEx { get; set; }
    }

    public class OLabel : Label
    {
    }

    public class OUserControl : UserControl
    {
        private readonly Dictionary<Action, Timer> autoRunHandlers = new Dictionary<Action, Timer>();

        public void RegisterVisibleAutoRunHandler(Action handler, int interval, bool runNow)
        {
            Timer timer = new Timer() { Interval = interval };
            timer.Tick += (sender, e) =>
            {
                if (Visible)
                    handler();
            };
            autoRunHandlers[handler] = timer;
            timer.Start();
            if (runNow)
                handler();
        }

        public void RemoveHandler(Action handler)
        {
            Timer timer;
            if (autoRunHandlers.TryGetValue(handler, out timer))
            {
                timer.Dispose();
                autoRunHandlers.Remove(handler);
            }
        }
    }

    public class OMenuBase : Form
    {
        public virtual void RefreshData()
        {
        }

        protected virtual void OnPluginClosed(EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            OnPluginClosed(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                RefreshData();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public static class OMsgBoxUtility
    {
        public static void ShowTips(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowException(IWin32Window owner, Exception ex)
        {
            string text = ex.InnerException == null ? ex.Message : ex.Message + "\r\n" + ex.InnerException.Message;
            MessageBox.Show(owner, text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
