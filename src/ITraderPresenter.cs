/*
 * Batch operations on lists of TraderInfo rows, invoked by the panel's buttons and grid clicks.
 */
using System.Collections.Generic;

namespace O.Menu.Ins.Trader
{
    public interface ITraderPresenter
    {
        void AddTrader(List<TraderInfo> traderList);

        void DeleteTrader(List<TraderInfo> traderList);

        void UpdateTrader(List<TraderInfo> traderList);
    }
}
