namespace O.Menu.Ins.Trader
{
    partial class TraderPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.gcTrader = new O.BizControl.GridControls.OGridControl();
            this.gvTrader = new O.BizControl.GridControls.OGridView();
            this.oPanelTop = new O.BizControl.BaseControl.OPanel();
            this.oSplitter1 = new O.BizControl.BaseControl.OSplitter();
            this.oFBtnCancel = new O.BizControl.BaseControl.OFlatButton();
            this.oBtnSetOperator = new O.BizControl.BaseControl.OFlatButton();
            this.oPanelBottom = new O.BizControl.BaseControl.OPanel();
            this.lblCount = new O.BizControl.BaseControl.OLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gcTrader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTrader)).BeginInit();
            this.oPanelTop.SuspendLayout();
            this.oPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcTrader
            // 
            this.gcTrader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTrader.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcTrader.Location = new System.Drawing.Point(0, 33);
            this.gcTrader.MainView = this.gvTrader;
            this.gcTrader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcTrader.Name = "gcTrader";
            this.gcTrader.Size = new System.Drawing.Size(1167, 787);
            this.gcTrader.TabIndex = 0;
            this.gcTrader.UseDisabledStatePainter = false;
            this.gcTrader.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTrader});
            this.gcTrader.RefreshData += new System.EventHandler<System.EventArgs>(this.gcTrader_RefreshData);
            // 
            // gvTrader
            // 
            this.gvTrader.GridControl = this.gcTrader;
            this.gvTrader.Name = "gvTrader";
            this.gvTrader.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvTrader.RefreshDataAction = null;
            this.gvTrader.ImageCellClick += new System.EventHandler<O.BizControl.GridControls.ImageCellClickEventArgs>(this.gvTrader_ImageCellClick);
            this.gvTrader.ImageCellCustomImage += new System.EventHandler<O.BizControl.GridControls.ImageCellCustomImageArgs>(this.gvTrader_ImageCellCustomImage);
            this.gvTrader.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvTrader_ShowingEditor);
            // 
            // oPanelTop
            // 
            this.oPanelTop.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.ToolBar;
            this.oPanelTop.Controls.Add(this.oSplitter1);
            this.oPanelTop.Controls.Add(this.oFBtnCancel);
            this.oPanelTop.Controls.Add(this.oBtnSetOperator);
            this.oPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.oPanelTop.Location = new System.Drawing.Point(0, 0);
            this.oPanelTop.Margin = new System.Windows.Forms.Padding(5, 4, 3, 4);
            this.oPanelTop.Name = "oPanelTop";
            this.oPanelTop.Size = new System.Drawing.Size(1167, 33);
            this.oPanelTop.TabIndex = 1;
            // 
            // oSplitter1
            // 
            this.oSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oSplitter1.Location = new System.Drawing.Point(0, 32);
            this.oSplitter1.Name = "oSplitter1";
            this.oSplitter1.Size = new System.Drawing.Size(1167, 1);
            this.oSplitter1.SplitColorStyle = O.Common.Skin.OSkinManager.ColorSetEnum.分割线;
            this.oSplitter1.TabIndex = 2;
            this.oSplitter1.TabStop = false;
            // 
            // oFBtnCancel
            // 
            this.oFBtnCancel.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Normal;
            this.oFBtnCancel.Font = new System.Drawing.Font("Arial", 9F);
            this.oFBtnCancel.Location = new System.Drawing.Point(97, 2);
            this.oFBtnCancel.Name = "oFBtnCancel";
            this.oFBtnCancel.Size = new System.Drawing.Size(78, 28);
            this.oFBtnCancel.TabIndex = 1;
            this.oFBtnCancel.Text = "取消设置";
            this.oFBtnCancel.Click += new System.EventHandler(this.oFBtnCancel_Click);
            // 
            // oBtnSetOperator
            // 
            this.oBtnSetOperator.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Primary;
            this.oBtnSetOperator.Font = new System.Drawing.Font("Arial", 9F);
            this.oBtnSetOperator.Location = new System.Drawing.Point(14, 2);
            this.oBtnSetOperator.Name = "oBtnSetOperator";
            this.oBtnSetOperator.Size = new System.Drawing.Size(78, 28);
            this.oBtnSetOperator.TabIndex = 0;
            this.oBtnSetOperator.Text = "设置交易员";
            this.oBtnSetOperator.Click += new System.EventHandler(this.oBtnSetOperator_Click);
            // 
            // oPanelBottom
            // 
            this.oPanelBottom.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.ToolBar;
            this.oPanelBottom.Controls.Add(this.lblCount);
            this.oPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oPanelBottom.Location = new System.Drawing.Point(0, 820);
            this.oPanelBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oPanelBottom.Name = "oPanelBottom";
            this.oPanelBottom.Size = new System.Drawing.Size(1167, 30);
            this.oPanelBottom.TabIndex = 2;
            // 
            // lblCount
            // 
            this.lblCount.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCount.Location = new System.Drawing.Point(13, 8);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(476, 24);
            this.lblCount.TabIndex = 3;
            this.lblCount.Text = "当前共有 0 条数据，其中交易员数据 0 条.";
            // 
            // TraderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcTrader);
            this.Controls.Add(this.oPanelTop);
            this.Controls.Add(this.oPanelBottom);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "TraderPanel";
            this.Size = new System.Drawing.Size(1167, 850);
            ((System.ComponentModel.ISupportInitialize)(this.gcTrader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTrader)).EndInit();
            this.oPanelTop.ResumeLayout(false);
            this.oPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private O.BizControl.GridControls.OGridControl gcTrader;
        private O.BizControl.GridControls.OGridView gvTrader;
        private O.BizControl.BaseControl.OPanel oPanelTop;
        private O.BizControl.BaseControl.OPanel oPanelBottom;
        private O.BizControl.BaseControl.OLabel lblCount;
        private O.BizControl.BaseControl.OFlatButton oBtnSetOperator;
        private O.BizControl.BaseControl.OFlatButton oFBtnCancel;
        private O.BizControl.BaseControl.OSplitter oSplitter1;
    }
}
