/*
 * Callbacks a presenter uses to report failures and per-trader results.
 */
using System;
using System.Collections.Generic;

namespace O.Menu.Ins.Trader
{
    public interface ITrader
    {
        void FailHandle(Exception ex);

        void ShowTraderResult(List<TraderInfoResult> result);
    }
}
