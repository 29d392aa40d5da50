using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BRITEREX.Cache.Service;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RzrqPackageIns.Tests
{
    /// <summary>Opens the menu as the host does, on a UI thread of its own, and drives it.</summary>
    static class Ui
    {
        /// <summary>Runs the body on a fresh UI thread; fails after a minute.</summary>
        public static void Run(Action body)
        {
            // The menu's settings file goes to a folder of the tests' own, not the user's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "rzrq-tests-config"));
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    try { foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose(); }
                    catch (Exception ex) { error = error ?? ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the UI did not finish within a minute");
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>The test data, with the given change made to it.</summary>
        public static TradingServer Server(Action<JObject> change = null)
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-data.json")));
            change?.Invoke(data);
            return new TradingServer(data);
        }

        public static JArray Table(JObject data, string name) => (JArray)data["Tables"][name];

        /// <summary>Opens the menu in a window as the host does, and waits until the selected tab is built.</summary>
        public static RzrqPackageInsView Open(TradingServer server)
        {
            var form = Host.Program.Open(server);
            form.Show();
            var menu = Find<RzrqPackageInsView>(form).Single();
            Pump(300);
            return menu;
        }

        public static void Pump(int ms)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void WaitFor(Func<bool> condition, string what, int ms = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Calls act once on the first form of type T that opens (a modal dialog included).</summary>
        public static void OnModal<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static IEnumerable<T> Find<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c)));

        public static T Named<T>(Control root, string name) where T : Control => Find<T>(root).First(c => c.Name == name);

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Selects the menu's tab of that caption and waits until its content is built.</summary>
        public static T Select<T>(RzrqPackageInsView menu, string caption) where T : Control
        {
            var tabs = Find<TabControl>(menu).First();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == caption);
            WaitFor(() => Find<T>(tabs.SelectedTab).Any(), caption + " built");
            Pump(200);
            return Find<T>(tabs.SelectedTab).First();
        }

        /// <summary>The instruction tree of the 指令管理 tab and its grid.</summary>
        public static TreeList Tree(Control view) => Find<TreeList>(view).First();

        public static DataGridView Cells(TreeList tree) => Find<DataGridView>(tree).First();

        /// <summary>The InsIds of the root rows, in order.</summary>
        public static List<int> Roots(TreeList tree) => tree.Nodes.Select(n => ((IInsViewModel)n.Data).InsId).ToList();

        /// <summary>The text a row's cell shows in the column of that caption.</summary>
        public static string CellText(TreeList tree, object row, string caption)
        {
            var grid = Cells(tree);
            var index = Flat(tree.Nodes).FindIndex(n => n.Data == row);
            return (string)grid.Rows[index].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index].FormattedValue;
        }

        /// <summary>The nodes in the order the tree shows them.</summary>
        public static List<DevExpress.XtraTreeList.Nodes.TreeListNode> Flat(IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes) =>
            nodes.SelectMany(n => new[] { n }.Concat(Flat(n.Nodes))).ToList();

        /// <summary>A click of the X server's own pointer at that point of the control, Ctrl held if asked (XTest).</summary>
        public static void Click(Control control, System.Drawing.Point at, bool ctrl = false)
        {
            var display = XOpenDisplay(null);
            var screen = control.PointToScreen(at);
            var ctrlKey = XKeysymToKeycode(display, 0xffe3);
            void send(Action fake)
            {
                fake();
                XFlush(display);
                Pump(100);
            }
            send(() => XTestFakeMotionEvent(display, -1, screen.X, screen.Y, 0));
            if (ctrl) send(() => XTestFakeKeyEvent(display, ctrlKey, true, 0));
            send(() => XTestFakeButtonEvent(display, 1, true, 0));
            send(() => XTestFakeButtonEvent(display, 1, false, 0));
            if (ctrl) send(() => XTestFakeKeyEvent(display, ctrlKey, false, 0));
            XCloseDisplay(display);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, int keysym);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, int delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, int keycode, bool press, int delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, int button, bool press, int delay);

        public static IList Rows(Control gridOwner) => (IList)Find<DataGridView>(gridOwner).First().DataSource;
    }
}
