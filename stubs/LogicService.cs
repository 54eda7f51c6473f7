// Stand-in for the trading back end and the client's calls to it (O.Common.LogicService): an in-process server
// with its own operator table, read from operators.csv, that answers the trader calls row by row.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using O.BizCommon.Cache;

namespace O.Common.LogicService
{
    public class zl_oinstradeoper
    {
        public int TradeOperator { get; set; }
    }

    public class zl_oinstradeoper_trade : zl_oinstradeoper
    {
        public char OpTradeFlag { get; set; }
    }

    public class LSINPUT_操作员_交易员新增
    {
        public List<zl_oinstradeoper_trade> OinstradeoperTradeList { get; } = new List<zl_oinstradeoper_trade>();
    }

    public class LSINPUT_操作员_交易员删除
    {
        public List<zl_oinstradeoper> OinstradeoperTradeList { get; } = new List<zl_oinstradeoper>();
    }

    public class LSINPUT_操作员_交易员状态更新
    {
        public List<zl_oinstradeoper_trade> OinstradeoperTradeList { get; } = new List<zl_oinstradeoper_trade>();
    }

    public class LSOUTPUT_操作员_交易员
    {
        public int TradeOperator { get; set; }

        public int InnerErrorNo { get; set; }

        public string ErrorInfo { get; set; }
    }

    public class LSOUTPUT_操作员_交易员新增 : LSOUTPUT_操作员_交易员
    {
    }

    public class LSOUTPUT_操作员_交易员删除 : LSOUTPUT_操作员_交易员
    {
    }

    public class LSOUTPUT_操作员_交易员状态更新 : LSOUTPUT_操作员_交易员
    {
    }

    public class LSFunction<TInput, TOutput>
    {
        private readonly Func<TInput, List<TOutput>> call;

        public LSFunction(Func<TInput, List<TOutput>> call)
        {
            this.call = call;
        }

        public List<TOutput> Call(TInput input, int companyId)
        {
            return call(input);
        }
    }

    public class LSController
    {
        public LSController(TradeServer server)
        {
            LS_操作员_交易员新增 = new LSFunction<LSINPUT_操作员_交易员新增, LSOUTPUT_操作员_交易员新增>(input => server.Execute<zl_oinstradeoper_trade, LSOUTPUT_操作员_交易员新增>(input.OinstradeoperTradeList, TradeServer.AddTrader));
            LS_操作员_交易员删除 = new LSFunction<LSINPUT_操作员_交易员删除, LSOUTPUT_操作员_交易员删除>(input => server.Execute<zl_oinstradeoper, LSOUTPUT_操作员_交易员删除>(input.OinstradeoperTradeList, TradeServer.DeleteTrader));
            LS_操作员_交易员状态更新 = new LSFunction<LSINPUT_操作员_交易员状态更新, LSOUTPUT_操作员_交易员状态更新>(input => server.Execute<zl_oinstradeoper_trade, LSOUTPUT_操作员_交易员状态更新>(input.OinstradeoperTradeList, TradeServer.UpdateTradeFlag));
        }

        public LSFunction<LSINPUT_操作员_交易员新增, LSOUTPUT_操作员_交易员新增> LS_操作员_交易员新增 { get; }

        public LSFunction<LSINPUT_操作员_交易员删除, LSOUTPUT_操作员_交易员删除> LS_操作员_交易员删除 { get; }

        public LSFunction<LSINPUT_操作员_交易员状态更新, LSOUTPUT_操作员_交易员状态更新> LS_操作员_交易员状态更新 { get; }
    }

    public class TradeServer
    {
        private readonly List<OperatorCache> operators;

        public TradeServer(string path)
        {
            operators = File.ReadAllLines(path).Skip(1).Select(line => line.Split(',')).Select(field => new OperatorCache()
            {
                OperatorNo = int.Parse(field[0]),
                OperatorCode = field[1],
                OperatorName = field[2],
                OperatorStatus = field[3][0],
                IsTrader = field[4] == "1",
                NeedCurTrader = field[5] == "1",
                Online = field[6] == "1"
            }).ToList();
        }

        public List<OperatorCache> QueryOperators()
        {
            lock (operators)
                return operators.Select(row => row.Copy()).ToList();
        }

        internal List<TOutput> Execute<TRow, TOutput>(List<TRow> rows, Func<OperatorCache, TRow, string> work) where TRow : zl_oinstradeoper where TOutput : LSOUTPUT_操作员_交易员, new()
        {
            lock (operators)
            {
                return rows.Select(row =>
                {
                    OperatorCache operatorRow = operators.Find(x => x.OperatorNo == row.TradeOperator);
                    string error = operatorRow == null ? "操作员不存在" : work(operatorRow, row);
                    return new TOutput() { TradeOperator = row.TradeOperator, InnerErrorNo = error == null ? 0 : 1, ErrorInfo = error };
                }).ToList();
            }
        }

        internal static string AddTrader(OperatorCache operatorRow, zl_oinstradeoper_trade row)
        {
            if (operatorRow.IsTrader)
                return "该操作员已是交易员";
            operatorRow.IsTrader = true;
            operatorRow.NeedCurTrader = row.OpTradeFlag == '1';
            return null;
        }

        internal static string DeleteTrader(OperatorCache operatorRow, zl_oinstradeoper row)
        {
            if (!operatorRow.IsTrader)
                return "该操作员不是交易员";
            operatorRow.IsTrader = false;
            operatorRow.NeedCurTrader = false;
            return null;
        }

        internal static string UpdateTradeFlag(OperatorCache operatorRow, zl_oinstradeoper_trade row)
        {
            if (!operatorRow.IsTrader)
                return "该操作员不是交易员";
            operatorRow.NeedCurTrader = row.OpTradeFlag == '1';
            return null;
        }
    }
}
