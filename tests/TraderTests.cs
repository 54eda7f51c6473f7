/*
 * xUnit tests that run the trader menu's presenter, service and view against an in-process back
 * end and client cache built by Program.Register. xUnit makes a new TraderTests for each test, so
 * each test reloads operators.csv into a fresh server and cache and registers them again in the
 * static GContext. That shared registry is why parallel runs are switched off. Results reach
 * RecordingView, which queues them for the test thread. The assertions check both the back end and
 * the cache, which hold separate copies of each operator.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Menu.Ins.Trader;
using TraderHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace O.Menu.Ins.Trader.Tests
{
    public class TraderTests
    {
        /// <summary>
        /// Runs before the constructor body, so the services are registered before the constructor
        /// reads the cache out of GContext. The server is kept so the back end can be read without
        /// going through the cache.
        /// </summary>
        private readonly TradeServer server = Program.Register();

        private readonly RecordingView view = new RecordingView();

        private readonly ITraderPresenter presenter;

        public TraderTests()
        {
            // Blocks until the background load of the operator rows ends. With true, a failed load
            // throws here instead of leaving GetPK to return null later.
            Cache.WaitForInit(true);
            presenter = new TraderPresenter(view);
        }

        /// <summary>
        /// Looked up in GContext on each use, so it is always the cache of the latest Register
        /// call.
        /// </summary>
        private static OperatorCacheTable Cache
        {
            get
            {
                return GContext.Get<IClientCacheReader>().Operator;
            }
        }

        [Fact]
        public void RefreshTraderListsTheActiveOperators()
        {
            using (TraderView traderView = new TraderView())
            {
                TraderPanel panel = traderView.Controls.OfType<TraderPanel>().Single();
                // The assertions follow at once, so the test needs the refresh to fill the grid
                // and the label before it returns.
                panel.RefreshTrader();

                OGridControl grid = Find<OGridControl>(panel);
                Assert.Equal(new[] { "admin", "zhangsan", "lisi", "wangwu", "zhaoliu" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["OperatorCode"].Value));
                // FormattedValue goes through the grid's CellFormatting handler, so these lines
                // check the text chosen for the image columns, not the bound flag values.
                Assert.Equal("人员标志", grid.Rows[1].Cells["IsTrader"].FormattedValue);
                Assert.Equal("", grid.Rows[0].Cells["IsTrader"].FormattedValue);
                Assert.Equal("指令管理_离线", grid.Rows[2].Cells["OnLineFlag"].FormattedValue);
                Assert.Equal("当前共有操作员 5 名，其中交易员 2 名.", Find<OLabel>(panel).Text);
            }
        }

        [Fact]
        public void AddTraderMakesTheOperatorsTraders()
        {
            presenter.AddTrader(Traders(1004, 1005));

            // Next waits up to 10 seconds, so the test passes whether the presenter reports on
            // this thread or from a background task.
            List<TraderInfoResult> result = view.Next();
            Assert.Equal(new[] { "成功", "成功" }, result.Select(row => row.Result));
            Assert.All(result, row => Assert.Equal(configType.新增, row.Type));
            foreach (int operatorNo in new[] { 1004, 1005 })
            {
                Assert.True(BackEnd(operatorNo).IsTrader && BackEnd(operatorNo).NeedCurTrader);
                // Also checked in the cache, because the cache rows are copies that the back end's
                // change does not reach.
                Assert.True(Cache.GetPK(operatorNo).IsTrader && Cache.GetPK(operatorNo).NeedCurTrader);
            }
        }

        [Fact]
        public void DeleteTraderMakesTheTradersOperators()
        {
            presenter.DeleteTrader(Traders(1002, 1003));

            Assert.Equal(new[] { 0, 0 }, view.Next().Select(row => row.ErrorNo));
            foreach (int operatorNo in new[] { 1002, 1003 })
            {
                Assert.False(BackEnd(operatorNo).IsTrader);
                Assert.False(Cache.GetPK(operatorNo).IsTrader || Cache.GetPK(operatorNo).NeedCurTrader);
            }
        }

        [Fact]
        public void AddTraderReportsAnOperatorThatIsAlreadyATrader()
        {
            // The back end rejects 1003 and keeps its flags. Rows are handled one by one, so 1004
            // still succeeds.
            presenter.AddTrader(Traders(1003, 1004));

            List<TraderInfoResult> result = view.Next();
            Assert.Equal("失败", result[0].Result);
            Assert.Equal("该操作员已是交易员", result[0].ErrorInfo);
            Assert.Equal("成功", result[1].Result);
            Assert.False(Cache.GetPK(1003).NeedCurTrader);
            Assert.False(BackEnd(1003).NeedCurTrader);
        }

        [Fact]
        public void TraderServiceGivesEveryRowTheExceptionWhenTheBackEndFails()
        {
            // Leaves GContext without a controller until the next test registers one. The service
            // is expected to give each input row ErrorNo -1, keeping the input's operator numbers
            // and order.
            GContext.Register<LSController>(null);
            TraderService service = new TraderService();

            foreach (List<TraderInfoResult> result in new[] { service.AddTrader(Traders(1004, 1005)), service.DeleteTrader(Traders(1004, 1005)), service.UpdateTrader(Traders(1004, 1005)) })
            {
                Assert.Equal(new[] { 1004, 1005 }, result.Select(row => row.OperatorNo));
                Assert.All(result, row => Assert.Equal(-1, row.ErrorNo));
                Assert.All(result, row => Assert.StartsWith("出现异常", row.ErrorInfo));
            }
        }

        [Fact]
        public void UpdateTraderSetsTheFlagOrPutsTheOldOneBack()
        {
            TraderInfo trader = Traders(1002).Single();
            trader.TradeFlag = false;
            presenter.UpdateTrader(new List<TraderInfo>() { trader });
            // This success is not read from the view. Instead the test polls the cache for up to
            // 10 seconds until the flag is off.
            Assert.True(SpinWait.SpinUntil(() => !Cache.GetPK(1002).NeedCurTrader, 10000));
            Assert.False(BackEnd(1002).NeedCurTrader);

            TraderInfo operatorOnly = Traders(1004).Single();
            operatorOnly.TradeFlag = true;
            // Sets the cache flag before the call, like an edit shown before the back end answers.
            // The back end refuses a non-trader, so the flag must go back to false.
            Cache.GetPK(1004).UpdateNeedCurTrader(true);
            presenter.UpdateTrader(new List<TraderInfo>() { operatorOnly });
            Assert.Equal("该操作员不是交易员", view.Next().Single().ErrorInfo);
            Assert.False(Cache.GetPK(1004).NeedCurTrader);
            Assert.False(BackEnd(1004).NeedCurTrader);
        }

        [Fact]
        public void RefreshDataReloadsTheTraderFlagsFromTheBackEnd()
        {
            using (TraderView traderView = new TraderView())
            {
                LSINPUT_操作员_交易员状态更新 input = new LSINPUT_操作员_交易员状态更新();
                input.OinstradeoperTradeList.Add(new zl_oinstradeoper_trade() { TradeOperator = 1002, OpTradeFlag = '0' });
                // Changes the back end directly: LSFunction.Call ignores the company id, and
                // nothing writes the cache, so the cache still holds the old flag.
                GContext.Get<LSController>().LS_操作员_交易员状态更新.Call(input, 0);
                Assert.True(Cache.GetPK(1002).NeedCurTrader);

                // The test expects the view's refresh to copy the back end's trader flags into the
                // cached rows.
                traderView.RefreshData();

                Assert.False(Cache.GetPK(1002).NeedCurTrader);
            }
        }

        /// <summary>
        /// QueryOperators returns fresh copies taken under the server's lock, so this reads the
        /// back end's state at the moment of the call.
        /// </summary>
        private OperatorCache BackEnd(int operatorNo)
        {
            return server.QueryOperators().Single(row => row.OperatorNo == operatorNo);
        }

        /// <summary>
        /// Builds the input from the cache's current rows. A number missing from the cache gives
        /// null from GetPK and a NullReferenceException here.
        /// </summary>
        private static List<TraderInfo> Traders(params int[] operatorNos)
        {
            return operatorNos.Select(Cache.GetPK).Select(row => new TraderInfo() { OperatorNo = row.OperatorNo, OperatorName = row.OperatorName, IsTrader = row.IsTrader, TradeFlag = row.NeedCurTrader }).ToList();
        }

        /// <summary>
        /// Searches the control tree depth first and returns the first match in Controls order, or
        /// null.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Stands in for the view: the presenter's results go into a blocking queue that the test
        /// thread takes from.
        /// </summary>
        private class RecordingView : ITrader
        {
            private readonly BlockingCollection<List<TraderInfoResult>> results = new BlockingCollection<List<TraderInfoResult>>();

            private Exception failure;

            /// <summary>
            /// Also adds null, so a waiting Next wakes at once and then fails on the recorded
            /// exception.
            /// </summary>
            public void FailHandle(Exception ex)
            {
                failure = ex;
                results.Add(null);
            }

            public void ShowTraderResult(List<TraderInfoResult> result)
            {
                results.Add(result);
            }

            public List<TraderInfoResult> Next()
            {
                List<TraderInfoResult> result;
                Assert.True(results.TryTake(out result, 10000));
                Assert.Null(failure);
                return result;
            }
        }
    }
}
