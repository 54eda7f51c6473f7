/*
 * Wraps the three logic-service calls that add operators as traders, remove them and set their
 * trade flag, and turns each reply into TraderInfoResult rows. Each method returns an empty list
 * for null or empty input, builds one request entry per TraderInfo keyed by OperatorNo, calls the
 * service with the session's company id, and copies the reply's error number and text into
 * results. If the call throws, every input operator gets a row with ErrorNo -1 instead, so callers
 * always see one row per operator in that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.Common.LogicService;
using O.Common.GlobalContext;

namespace O.Menu.Ins.Trader
{
    public class TraderService
    {
        public List<TraderInfoResult> AddTrader(List<TraderInfo> traderList)
        {
            List<TraderInfoResult> returnResultList = new List<TraderInfoResult>();
            LSINPUT_操作员_交易员新增 input = new LSINPUT_操作员_交易员新增();

            if (traderList == null || traderList.Count == 0)
                return returnResultList;

            try
            {
                // Every added operator is sent with OpTradeFlag '1', so a new trader starts out
                // taking part in trading.
                input.OinstradeoperTradeList.AddRange(traderList.Select(x => new zl_oinstradeoper_trade() {TradeOperator = x.OperatorNo, OpTradeFlag = '1' }));

                var result = GContext.Get<LSController>().LS_操作员_交易员新增.Call(input, GContext.Get<IAppSession>().OperatorInfo.CompanyId);
                if (result != null || result.Count == 0)
                {
                    // Each reply row is paired with the first input whose OperatorNo equals its
                    // TradeOperator to pick up the operator name; reply rows with no matching
                    // input add no result.
                    foreach (var item in result)
                    {
                        foreach (var temp in traderList)
                        {
                            if (item.TradeOperator == temp.OperatorNo)
                            {
                                returnResultList.Add(new TraderInfoResult() {ErrorNo = item.InnerErrorNo, ErrorInfo = item.ErrorInfo, OperatorNo = item.TradeOperator, OperatorName = temp.OperatorName, Type = configType.新增 });
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                foreach (var item in traderList)
                {
                    // The exception text is appended after the resource message and a colon, so
                    // the view shows the cause.
                    returnResultList.Add(new TraderInfoResult() { ErrorNo = -1, ErrorInfo = Properties.Resources.AppearException + ":"+ex.Message, OperatorNo = item.OperatorNo, OperatorName = item.OperatorName, Type=configType.新增 });
                }
            }

            return returnResultList;
        }

        public List<TraderInfoResult> DeleteTrader(List<TraderInfo> traderList)
        {
            List<TraderInfoResult> returnResultList = new List<TraderInfoResult>();

            if (traderList == null || traderList.Count == 0)
                return returnResultList;

            LSINPUT_操作员_交易员删除 input = new LSINPUT_操作员_交易员删除();

            try
            {
                // Deletion sends only the operator number, with no flag.
                input.OinstradeoperTradeList.AddRange(traderList.Select(x => new zl_oinstradeoper() { TradeOperator = x.OperatorNo}));

                var result = GContext.Get<LSController>().LS_操作员_交易员删除.Call(input, GContext.Get<IAppSession>().OperatorInfo.CompanyId);
                if (result != null || result.Count == 0)
                {
                    foreach (var item in result)
                    {
                        foreach (var temp in traderList)
                        {
                            if (item.TradeOperator == temp.OperatorNo)
                            {
                                returnResultList.Add(new TraderInfoResult() { ErrorNo = item.InnerErrorNo, ErrorInfo = item.ErrorInfo, OperatorNo = item.TradeOperator, OperatorName = temp.OperatorName, Type = configType.删除 });
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                foreach (var item in traderList)
                {
                    // Unlike add and update, the delete failure row carries only the resource
                    // message, without the exception text.
                    returnResultList.Add(new TraderInfoResult() { ErrorNo = -1, ErrorInfo = Properties.Resources.AppearException, OperatorNo = item.OperatorNo, OperatorName = item.OperatorName, Type = configType.删除 });
                }
            }

            return returnResultList;
        }

        public List<TraderInfoResult> UpdateTrader(List<TraderInfo> traderList)
        {
            List<TraderInfoResult> returnResultList = new List<TraderInfoResult>();
            LSINPUT_操作员_交易员状态更新 input = new LSINPUT_操作员_交易员状态更新();

            if (traderList == null || traderList.Count == 0)
                return returnResultList;

            // The request list is built before the try block, one entry per operator, with
            // TradeFlag mapped to '1' or '0'.
            foreach (var item in traderList)
            {
                input.OinstradeoperTradeList.Add(new zl_oinstradeoper_trade() { TradeOperator = item.OperatorNo, OpTradeFlag = item.TradeFlag ? '1' : '0' });
            }

            try
            {
                var result = GContext.Get<LSController>().LS_操作员_交易员状态更新.Call(input, GContext.Get<IAppSession>().OperatorInfo.CompanyId);
                foreach (var temp in result)
                {
                    // The operator name is looked up in the input list by number, since the reply
                    // carries only TradeOperator.
                    returnResultList.Add(new TraderInfoResult() { ErrorInfo = temp.ErrorInfo, ErrorNo = temp.InnerErrorNo, OperatorNo = temp.TradeOperator, Type = configType.修改, OperatorName = traderList.Find(t => t.OperatorNo == temp.TradeOperator).OperatorName });
                }
            }
            catch (Exception ex)
            {
                foreach (var item in traderList)
                {
                    // Here the exception message follows the resource text directly, with no
                    // separator.
                    returnResultList.Add(new TraderInfoResult() { ErrorInfo = Properties.Resources.AppearException + ex.Message, ErrorNo = -1, OperatorNo = item.OperatorNo, Type = configType.修改, OperatorName = item.OperatorName });
                }
            }

            return returnResultList;
        }
    }
}
