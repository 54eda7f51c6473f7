/*
 * Hosts the trader maintenance screen as a menu plugin: it fills itself with a single TraderPanel
 * and passes close and refresh events down to that panel. On construction it registers with the
 * data service's TraderInfo entry so that service can reach this menu.
 */
namespace O.Menu.Ins.Trader
{
    using O.BizCommon.SyncService;
    using O.BizControl.BaseControl;
    using O.Common.GlobalContext;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class TraderView : OMenuBase
    {
        private IContainer components = null;
        private TraderPanel traderPanel1;

        public TraderView()
        {
            this.InitializeComponent();
            // Registration happens after InitializeComponent, so the panel exists before the data
            // service can call back into the view.
            GContext.Get<IDataService>().TraderInfo.RegisterMenu(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.traderPanel1 = new TraderPanel();
            base.SuspendLayout();
            this.traderPanel1.BackColor = SystemColors.Control;
            this.traderPanel1.Dock = DockStyle.Fill;
            this.traderPanel1.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.traderPanel1.Location = new Point(0, 0);
            this.traderPanel1.Margin = new Padding(3, 4, 3, 4);
            this.traderPanel1.Name = "traderPanel1";
            this.traderPanel1.Size = new Size(1176, 732);
            this.traderPanel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1176, 732);
            base.Controls.Add(this.traderPanel1);
            base.Name = "TraderView";
            base.ResumeLayout(false);
        }

        [DllImport("User32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);
        /// <summary>
        /// The base handling runs first, then the panel is closed so it can release what it holds.
        /// </summary>
        protected override void OnPluginClosed(EventArgs e)
        {
            base.OnPluginClosed(e);
            this.traderPanel1.Close();
        }

        /// <summary>
        /// The base refresh runs before the panel reloads its data.
        /// </summary>
        public override void RefreshData()
        {
            base.RefreshData();
            this.traderPanel1.RefreshData();
        }
    }
}
