// The client's part, as the trading client does it: creates the back end, cache, data service and session
// stand-ins, registers them in GContext and opens the 交易员维护 menu.
using System;
using System.IO;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizCommon.SyncService;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Menu.Ins.Trader;

namespace TraderHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Register();
            Application.Run(new TraderView() { Text = "交易员维护" });
        }

        public static TradeServer Register()
        {
            TradeServer server = new TradeServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "operators.csv"));
            ClientCache cache = new ClientCache(server);
            GContext.Register<LSController>(new LSController(server));
            GContext.Register<IAppSession>(new AppSession());
            GContext.Register<IClientCacheReader>(cache);
            GContext.Register<IDataService>(new DataService(server, cache));
            return server;
        }
    }
}
