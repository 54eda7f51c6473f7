// Stand-in for the client's cache and data sync service (O.BizCommon.Cache, O.BizCommon.SyncService): the client's
// own copy of the back end's operators, loaded from it in the background, and the sync of their trader flags.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.LogicService;

namespace O.BizCommon.Cache
{
    public class OperatorCache
    {
        public int OperatorNo { get; set; }

        public string OperatorCode { get; set; }

        public string OperatorName { get; set; }

        public char OperatorStatus { get; set; }

        public bool IsTrader { get; set; }

        public bool NeedCurTrader { get; set; }

        public bool Online { get; set; }

        public int InsCount { get; set; }

        public double InsCountRate { get; set; }

        public double InsAmount { get; set; }

        public double InsAmountRate { get; set; }

        public double InsBalance { get; set; }

        public double InsBalanceRate { get; set; }

        public void UpdateIsTrader(bool isTrader)
        {
            IsTrader = isTrader;
        }

        public void UpdateNeedCurTrader(bool needCurTrader)
        {
            NeedCurTrader = needCurTrader;
        }

        internal OperatorCache Copy()
        {
            return (OperatorCache)MemberwiseClone();
        }
    }

    public interface ICache<T>
    {
        void WriteRedoAndNotify(T row);
    }

    public class OperatorCacheTable : ICache<OperatorCache>
    {
        private readonly SortedDictionary<int, OperatorCache> rows = new SortedDictionary<int, OperatorCache>();

        private readonly Task loading;

        public OperatorCacheTable(TradeServer server)
        {
            loading = Task.Run(() => server.QueryOperators().ForEach(WriteRedoAndNotify));
        }

        public void WaitForInit(bool throwOnError)
        {
            try
            {
                loading.Wait();
            }
            catch (AggregateException) when (!throwOnError)
            {
            }
        }

        public List<OperatorCache> GetAll()
        {
            lock (rows)
                return rows.Values.ToList();
        }

        public OperatorCache GetPK(int operatorNo)
        {
            OperatorCache row;
            lock (rows)
                return rows.TryGetValue(operatorNo, out row) ? row : null;
        }

        public void WriteRedoAndNotify(OperatorCache row)
        {
            lock (rows)
                rows[row.OperatorNo] = row;
        }
    }

    public interface IClientCacheReader
    {
        OperatorCacheTable Operator { get; }
    }

    public class ClientCache : IClientCacheReader
    {
        public ClientCache(TradeServer server)
        {
            Operator = new OperatorCacheTable(server);
        }

        public OperatorCacheTable Operator { get; }
    }
}

namespace O.BizCommon.SyncService
{
    public class TraderInfoSync
    {
        private readonly TradeServer server;

        private readonly OperatorCacheTable cache;

        public TraderInfoSync(TradeServer server, OperatorCacheTable cache)
        {
            this.server = server;
            this.cache = cache;
        }

        public void SyncNow()
        {
            foreach (OperatorCache row in server.QueryOperators())
            {
                OperatorCache cached = cache.GetPK(row.OperatorNo);
                if (cached == null)
                    continue;
                cached.UpdateIsTrader(row.IsTrader);
                cached.UpdateNeedCurTrader(row.NeedCurTrader);
                cache.WriteRedoAndNotify(cached);
            }
        }

        public void RegisterMenu(OMenuBase menu)
        {
            SyncNow();
        }
    }

    public interface IDataService
    {
        TraderInfoSync TraderInfo { get; }
    }

    public class DataService : IDataService
    {
        public DataService(TradeServer server, ClientCache cache)
        {
            TraderInfo = new TraderInfoSync(server, cache.Operator);
        }

        public TraderInfoSync TraderInfo { get; }
    }
}
