/*
 * Shows active operators in a grid and lets the user mark or unmark them as traders and toggle
 * each trader's trade flag. On load it waits for the operator cache, then registers RefreshTrader
 * as an auto-run handler with a 2000 interval. Each run rebuilds the shared localTrader list in
 * place from the cache, so the grid bound to it in the constructor shows the new rows after
 * RefreshDataSource. Button and image clicks pass the chosen rows to the presenter. The presenter
 * answers through FailHandle and ShowTraderResult, which both switch to the UI thread before
 * touching controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using O.BizCommon.Cache;
using O.BizCommon.SyncService;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.Public;
using O.Common.Skin;
using O.Common.Thread;
using O.EquityCommon;
using O.Menu.Ins.Trader.Properties;

namespace O.Menu.Ins.Trader
{
    [DesignTimeVisible(true), ToolboxItem(true)]
    public partial class TraderPanel : OUserControl, ITrader
    {
        /// <summary>
        /// Grid field names that the image-cell handlers compare against to decide which column is
        /// being drawn or clicked.
        /// </summary>
        const string CNS_TradeFlagColumn = "TradeFlag";

        const string CNS_IsTraderColumn = "IsTrader";

        const string CNS_OnLineFlagColumn = "OnLineFlag";

        /// <summary>
        /// The grid's data source. It is cleared and refilled but never replaced, so the binding
        /// set in the constructor stays valid.
        /// </summary>
        List<TraderInfo> localTrader;

        ITraderPresenter traderPresenter;
        
        public TraderPanel()
        {
            InitializeComponent();

            localTrader = new List<TraderInfo>();
            // The presenter receives this panel as its ITrader callback target.
            traderPresenter = new TraderPresenter(this);

            gcTrader.DataSource = localTrader;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // When hosted in the designer, skips cache access and the auto-run registration.
            if (FormHelper.IsDesignMode())
                return;

            try
            {
                // Blocks until the operator cache has loaded. A failure is only reported, and the
                // refresh below is registered either way.
                GContext.Get<IClientCacheReader>().Operator.WaitForInit(true);
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(FindForm(), new OException(Resources.CacheInitError, ex));
            }

            RegisterVisibleAutoRunHandler(RefreshTrader, 2000, true);
        }

        private void oBtnSetOperator_Click(object sender, EventArgs e)
        {
            // An empty selection gets a different tip than a selection with no eligible rows.
            if (gvTrader.SelectedRowsCount == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), Resources.SelectColumn);
                return;
            }

            // Passing true keeps only selected rows that are not yet traders, because
            // GetSelectTraderList returns rows whose IsTrader differs from its argument.
            List<TraderInfo> traderList = GetSelectTraderList(true);
            if (traderList.Count() == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), Resources.SelectTrader);
                return;
            }

            traderPresenter.AddTrader(traderList);
        }

        private void oFBtnCancel_Click(object sender, EventArgs e)
        {
            if (gvTrader.SelectedRowsCount == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), Resources.SelectColumn);
                return;
            }

            // Passing false keeps only selected rows that already are traders.
            List<TraderInfo> traderList = GetSelectTraderList(false);
            if (traderList.Count() == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), Resources.SelectIsTrader);
                return;
            }

            traderPresenter.DeleteTrader(traderList);
        }

        private void gvTrader_ShowingEditor(object sender, CancelEventArgs e)
        {
            TraderInfo trader = gvTrader.GetFocusedRow() as TraderInfo;
            if (trader == null) return;
            // Blocks editing on non-trader rows. When no TraderInfo is focused, the method returns
            // without cancelling.
            if (!trader.IsTrader)
            {
                e.Cancel = true;
            }
        }

        private void gvTrader_ImageCellCustomImage(object sender, ImageCellCustomImageArgs e)
        {
            TraderInfo trader = gvTrader.GetRow(e.RowHandle) as TraderInfo;
            if (trader == null) return;

            // With ImageIsNullShowDisplay off and ImageEnum set only for traders, non-trader rows
            // show neither image nor text in this column.
            if (e.Column.FieldName == CNS_IsTraderColumn)
            {
                e.ImageIsNullShowDisplay = false;
                if (trader.IsTrader)
                {
                    e.ImageEnum = OSkinManager.ImageSetEnum.左移中_效果;
                    e.DisplayText = "人员标志";
                }
            }

            if (e.Column.FieldName == CNS_OnLineFlagColumn)
            {
                if (trader.OnLineFlag)
                {
                    e.ImageEnum = OSkinManager.ImageSetEnum.状态栏_在线;
                    e.DisplayText = "指令管理_在线";
                }
                else
                {
                    e.ImageEnum = OSkinManager.ImageSetEnum.状态栏_离线;
                    e.DisplayText = "指令管理_离线";
                }
            }

            // Non-traders draw the same image as a trader whose TradeFlag is false, whatever their
            // own flag holds.
            if (e.Column.FieldName == CNS_TradeFlagColumn)
            {
                if (trader.IsTrader)
                {
                    e.ImageEnum = trader.TradeFlag ? OSkinManager.ImageSetEnum.左移右_效果 : OSkinManager.ImageSetEnum.左移左_效果;
                }
                else
                {
                    e.ImageEnum = OSkinManager.ImageSetEnum.左移左_效果;
                }
            }
        }

        private void gvTrader_ImageCellClick(object sender, ImageCellClickEventArgs e)
        {
            if (e.Column.FieldName == CNS_TradeFlagColumn)
            {
                TraderInfo trader = gvTrader.GetRow(e.RowHandle) as TraderInfo;
                if (trader.IsTrader)
                {
                    // The row object is flipped in place before the presenter receives it as a
                    // one-item list. Non-trader rows ignore clicks.
                    trader.TradeFlag = !trader.TradeFlag;

                    List<TraderInfo> traderList = new List<TraderInfo>();
                    traderList.Add(trader);

                    traderPresenter.UpdateTrader(traderList);
                }
            }
        }

        private void gcTrader_RefreshData(object sender, EventArgs e)
        {
            // A manual refresh reloads rows from the cache but, unlike RefreshTrader, leaves the
            // count label unchanged.
            GetAllOperatorCache();
            gcTrader.RefreshDataSource();
        }

        #region 接口方法
        /// <summary>
        /// Removes the auto-run handler registered in OnLoad, so the periodic refresh stops.
        /// </summary>
        public void Close()
        {
            RemoveHandler(RefreshTrader);
        }

        public void FailHandle(Exception ex)
        {
            // Presenter callbacks may arrive off the UI thread. The call re-enters itself through
            // a synchronous Invoke and returns before showing the message box.
            if (InvokeRequired)
            {
                Invoke(new Action<Exception>(FailHandle), ex);
                return;
            }
            OMsgBoxUtility.ShowException(FindForm(), new OException(Resources.TraderControl, ex));
        }

        public void ShowTraderResult(List<TraderInfoResult> result)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<List<TraderInfoResult>>(ShowTraderResult), result);
                return;
            }
            // An empty result shows no dialog and skips the grid refresh.
            if (result.Count == 0) return;
            ResultForm.ShowCustomInfo<TraderInfoResult>(FindForm(), result, Resources.TraderMaintenance, true, "变更", "交易员", "名");

            gcTrader.RefreshDataSource();
        }

        public void RefreshData()
        {
            GContext.Get<IDataService>().TraderInfo.SyncNow();
        }
        #endregion

        /// <summary>
        /// Reloads rows, repaints the grid, then updates the counts. For example, 12 active
        /// operators with 3 traders writes 12 and 3 into the label.
        /// </summary>
        [AutoRunGroup(AutoRunGroup.FrequentProcess)]
        public void RefreshTrader()
        {
            GetAllOperatorCache();
            gcTrader.RefreshDataSource();

            setTraderInfo(localTrader.Count, localTrader.Where(temp => temp.IsTrader).Count());
        }

        private void GetAllOperatorCache()
        {
            // Keeps only operators whose OperatorStatus is '1' and builds a new TraderInfo for
            // each. Toggling a row changes that object, not the cache entry. NeedCurTrader maps to
            // TradeFlag and Online to OnLineFlag.
            localTrader.Clear();
            localTrader.AddRange(GContext.Get<IClientCacheReader>().Operator.GetAll().Where(temp => temp.OperatorStatus == '1').Select(trader => new TraderInfo()
            {
                OperatorNo = trader.OperatorNo,
                OperatorCode = trader.OperatorCode,
                OperatorName = trader.OperatorName,
                IsTrader = trader.IsTrader,
                TradeFlag = trader.NeedCurTrader,
                OnLineFlag = trader.Online,
                InsCount = trader.InsCount,
                InsCountRate = trader.InsCountRate,
                InsAmount = trader.InsAmount,
                InsAmountRate = trader.InsAmountRate,
                InsBalance = trader.InsBalance,
                InsBalanceRate = trader.InsBalanceRate
            }));
        }

        private List<TraderInfo> GetSelectTraderList(bool isTrader)
        {
            List<TraderInfo> traderList = new List<TraderInfo>();
            foreach (int i in gvTrader.GetSelectedRows())
            {
                // Selected handles whose row is not a TraderInfo are skipped.
                TraderInfo trader = gvTrader.GetRow(i) as TraderInfo;
                if (trader != null && trader.IsTrader != isTrader)
                    traderList.Add(trader);
            }

            return traderList;
        }

        private void setTraderInfo(int OperatorCount, int TraderCount)
        {
            // Layout is suspended around the label change and resumed in finally, so an exception
            // cannot leave it suspended.
            oPanelBottom.SuspendLayout();
            SuspendLayout();
            try
            {
                lblCount.Text = string.Format("当前共有操作员 {0} 名，其中交易员 {1} 名.", OperatorCount, TraderCount);
            }
            finally
            {
                oPanelBottom.ResumeLayout(false);
                oPanelBottom.PerformLayout();
                ResumeLayout(false);
            }
        }
    }

    public enum configType
    {
        新增,

        删除,

        修改
    }
}
