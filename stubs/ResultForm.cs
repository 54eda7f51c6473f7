// Stand-in for the client framework's result dialog (O.EquityCommon.ResultForm): a modal window that lists the
// rows of a batch operation, their [BarBrowsable(true)] columns, under a line that counts them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using O.BizControl;
using O.BizControl.GridControls;

namespace O.BizControl
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BarBrowsableAttribute : Attribute
    {
        public BarBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public bool Browsable { get; }
    }
}

namespace O.EquityCommon
{
    public interface IResultForm
    {
        int ErrorNo { get; }
    }

    public static class ResultForm
    {
        public static void ShowCustomInfo<T>(IWin32Window owner, List<T> list, string title, bool modal, string action, string target, string unit) where T : IResultForm
        {
            int success = list.Count(row => row.ErrorNo == 0);
            Form form = new Form() { Text = title, Size = new System.Drawing.Size(720, 360), StartPosition = FormStartPosition.CenterParent };
            Label summary = new Label() { Dock = DockStyle.Top, Height = 28, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            summary.Text = string.Format("{0}{1} {2} {3}，成功 {4} {3}，失败 {5} {3}", action, target, list.Count, unit, success, list.Count - success);
            Button ok = new Button() { Dock = DockStyle.Bottom, Text = "确定", DialogResult = DialogResult.OK };
            OGridControl grid = new OGridControl() { Dock = DockStyle.Fill, ReadOnly = true, DataSource = list };
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            foreach (DataGridViewColumn column in grid.Columns)
            {
                BarBrowsableAttribute browsable = (BarBrowsableAttribute)properties[column.Name].Attributes[typeof(BarBrowsableAttribute)];
                column.Visible = browsable != null && browsable.Browsable;
            }
            form.Controls.Add(grid);
            form.Controls.Add(summary);
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            if (modal)
            {
                form.ShowDialog(owner);
                form.Dispose();
            }
            else
                form.Show(owner);
        }
    }
}
