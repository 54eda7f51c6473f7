/*
 * Runs the add, delete and trader-flag update requests off the view's thread, then keeps the
 * client operator cache in step with the outcome. Each interface call stops a still-running job of
 * the same kind and starts a fresh one through a single AsyncManager; the worker method calls
 * TraderService, adjusts the cached operator for the affected rows and hands the result list back
 * to the view. Cache changes are published through sendCacheUpdateMsg so other listeners see the
 * new flags.
 */
namespace O.Menu.Ins.Trader
{
    using O.BizCommon.Cache;
    using O.Common.GlobalContext;
    using O.Common.Thread;
    using System.Collections.Generic;

    public class TraderPresenter : ITraderPresenter
    {
        private AsyncManager asyncManager;
        private TraderService traderService = new TraderService();
        private ITrader traderView;

        public TraderPresenter(ITrader view)
        {
            this.traderView = view;
            // The view's FailHandle is given to the manager, so failures in the background jobs
            // are reported through the view.
            this.asyncManager = new AsyncManager(view.FailHandle);
        }

        public void AddTraderInfo(AsyncContext context, List<TraderInfo> traderList)
        {
            // A job stopped before it ran does nothing: no service call, no cache change and no
            // result shown.
            if (!context.NeedStop)
            {
                List<TraderInfoResult> traderResult = this.traderService.AddTrader(traderList);

                traderResult.ForEach(x =>
                {
                    // Only rows the server accepted touch the cache; failed rows are still shown
                    // in the result list.
                    if (x.ErrorNo == 0)
                    {
                        OperatorCache tempCache = GContext.Get<IClientCacheReader>().Operator.GetPK(x.OperatorNo) as OperatorCache;

                        tempCache.UpdateIsTrader(true);
                        tempCache.UpdateNeedCurTrader(true);

                        this.sendCacheUpdateMsg(tempCache);
                    }
                });
                // The results go back through the async manager rather than straight to the view,
                // since this method runs as a background job.
                this.asyncManager.CallView(this.traderView.ShowTraderResult, traderResult);
            }
        }

        void ITraderPresenter.AddTrader(List<TraderInfo> traderList)
        {
            // Restart rule: a second add while one is running stops the first (which then skips
            // its work if it has not yet passed the NeedStop check) and queues the new list.
            if (this.asyncManager.IsRunning<List<TraderInfo>>(this.AddTraderInfo))
            {
                this.asyncManager.StopInvoke<List<TraderInfo>>(this.AddTraderInfo);
            }
            this.asyncManager.BeginInvoke<List<TraderInfo>>(this.AddTraderInfo, traderList);
        }

        public void DeleteTraderInfo(AsyncContext context, List<TraderInfo> traderList)
        {
            if (!context.NeedStop)
            {
                List<TraderInfoResult> traderResult = this.traderService.DeleteTrader(traderList);

                traderResult.ForEach(x =>
                {
                    if (x.ErrorNo == 0)
                    {
                        OperatorCache tempCache = GContext.Get<IClientCacheReader>().Operator.GetPK(x.OperatorNo) as OperatorCache;

                        tempCache.UpdateIsTrader(false);
                        tempCache.UpdateNeedCurTrader(false);

                        this.sendCacheUpdateMsg(tempCache);
                    }
                });

                this.asyncManager.CallView(this.traderView.ShowTraderResult, traderResult);
            }
        }

        void ITraderPresenter.DeleteTrader(List<TraderInfo> traderList)
        {
            if (this.asyncManager.IsRunning<List<TraderInfo>>(this.DeleteTraderInfo))
            {
                this.asyncManager.StopInvoke<List<TraderInfo>>(this.DeleteTraderInfo);
            }
            this.asyncManager.BeginInvoke<List<TraderInfo>>(this.DeleteTraderInfo, traderList);
        }

        /// <summary>
        /// Publishes a changed operator entry through the cache's WriteRedoAndNotify. The lock is
        /// taken on the cache object itself so concurrent jobs do not write at once; if the
        /// operator cache does not implement ICache&lt;OperatorCache&gt;, nothing is published.
        /// </summary>
        private void sendCacheUpdateMsg(OperatorCache cache)
        {
            ICache<OperatorCache> temp = GContext.Get<IClientCacheReader>().Operator as ICache<OperatorCache>;
            if (temp != null)
            {
                lock (temp)
                {
                    temp.WriteRedoAndNotify(cache);
                }
            }
        }

        /// <summary>
        /// Expects a non-empty result and reads only the first result row and the first input item,
        /// so it serves single-operator toggles.
        /// </summary>
        public void UpdateTraderInfo(AsyncContext context, List<TraderInfo> traderList)
        {
            if (!context.NeedStop)
            {
                List<TraderInfoResult> traderResult = this.traderService.UpdateTrader(traderList);

                bool failed = traderResult[0].ErrorNo != 0;
                OperatorCache tempCache = GContext.Get<IClientCacheReader>().Operator.GetPK(traderResult[0].OperatorNo) as OperatorCache;

                // On failure the cached flag is set to the opposite of the requested TradeFlag,
                // published, and the results are shown; on success the cache takes the requested
                // flag with no publish and no result display. Example: requesting true that fails
                // leaves NeedCurTrader false.
                if (failed)
                {
                    tempCache.UpdateNeedCurTrader(!traderList[0].TradeFlag);
                    this.sendCacheUpdateMsg(tempCache);
                    this.asyncManager.CallView(this.traderView.ShowTraderResult, traderResult);
                }
                else
                {
                    tempCache.UpdateNeedCurTrader(traderList[0].TradeFlag);
                }
            }
        }

        void ITraderPresenter.UpdateTrader(List<TraderInfo> traderList)
        {
            if (this.asyncManager.IsRunning<List<TraderInfo>>(this.UpdateTraderInfo))
            {
                this.asyncManager.StopInvoke<List<TraderInfo>>(this.UpdateTraderInfo);
            }
            this.asyncManager.BeginInvoke<List<TraderInfo>>(this.UpdateTraderInfo, traderList);
        }
    }
}
