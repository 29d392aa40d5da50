// The start: a stand-in for the terminal host program. It does the terminal's part and no more: loads
// the stand-in server from a data file, registers the services, fills the client caches once, opens
// RzrqPackageInsView docked in a window and calls its RefreshData() whenever the server reports a change.
using System;
using System.IO;
using System.Windows.Forms;
using BRITEREX.Authority;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Cache.Service;
using BRITEREX.GlobalContext;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using BRITEREX.Service;
using BRITEREX.Service.EQ;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var dataPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server-data.json");
            Application.EnableVisualStyles();
            Application.Run(Open(TradingServer.Load(dataPath)));
        }

        /// <summary>Registers the services over the server, fills the caches and opens the menu in a window.</summary>
        public static Form Open(TradingServer server)
        {
            var cache = new ClientCacheReader(server);
            GContext.Register(server);
            GContext.Register<BRITEREX.Cache.IClientCacheReader>(cache);
            GContext.Register<BRITEREX.Cache.EquityCache.IClientCacheReader>(cache);
            GContext.Register(new LSController(server));
            GContext.Register(new LSControllerEQ(server));
            GContext.Register<IAuthorityManage>(new AuthorityManage(server));
            cache.RefreshAll();

            var form = new Form { Text = "两融篮子指令", Width = 1366, Height = 768 };
            var menu = new RzrqPackageInsView { Dock = DockStyle.Fill };
            form.Controls.Add(menu);
            server.Changed += () =>
            {
                if (form.IsHandleCreated && !form.IsDisposed) form.BeginInvoke(new Action(menu.RefreshData));
            };
            return form;
        }
    }
}
