// Stand-in for the terminal platform's core services (BRITEREX.GlobalContext, BRITEREX.TaskWF,
// BRITEREX.Common, BRITEREX.Authority, StringTable): only the members the menu calls.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace BRITEREX.GlobalContext
{
    /// <summary>Service registry: the host registers one instance per type.</summary>
    public static class GContext
    {
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void Register<T>(T instance)
        {
            lock (services) services[typeof(T)] = instance;
        }

        public static T Get<T>()
        {
            lock (services) return (T)services[typeof(T)];
        }
    }
}

namespace BRITEREX.TaskWF
{
    /// <summary>One background run; NeedStop is set when the run is asked to stop.</summary>
    public class AsyncContext
    {
        public volatile bool NeedStop;
    }

    /// <summary>Runs methods on worker threads; an exception goes to the error handler.</summary>
    public class AsyncManager
    {
        readonly Action<Exception> onError;
        readonly List<KeyValuePair<Delegate, AsyncContext>> running = new List<KeyValuePair<Delegate, AsyncContext>>();

        public AsyncManager(Action<Exception> onError)
        {
            this.onError = onError;
        }

        public void BeginInvoke(Action<AsyncContext> method) => start(method, c => method(c));
        public void BeginInvoke<T1, T2>(Action<AsyncContext, T1, T2> method, T1 a, T2 b) => start(method, c => method(c, a, b));
        public bool IsRunning(Action<AsyncContext> method) => find(method) != null;
        public bool IsRunning<T1, T2>(Action<AsyncContext, T1, T2> method) => find(method) != null;

        public void StopInvoke<T1, T2>(Action<AsyncContext, T1, T2> method)
        {
            lock (running)
                foreach (var run in running)
                    if (run.Key.Equals(method)) run.Value.NeedStop = true;
        }

        public void CallView(Action callback) => callback();
        public void CallView<T>(Action<T> callback, T arg) => callback(arg);

        AsyncContext find(Delegate method)
        {
            lock (running)
                foreach (var run in running)
                    if (run.Key.Equals(method)) return run.Value;
            return null;
        }

        void start(Delegate method, Action<AsyncContext> body)
        {
            var context = new AsyncContext();
            var entry = new KeyValuePair<Delegate, AsyncContext>(method, context);
            lock (running) running.Add(entry);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { body(context); }
                catch (Exception ex) { onError(ex); }
                finally { lock (running) running.Remove(entry); }
            });
        }
    }
}

namespace BRITEREX.Common
{
    /// <summary>An exception carrying a message and a detail text or inner exception.</summary>
    public class OException : Exception
    {
        public string Detail { get; }

        public OException(string message, string detail, bool log) : base(message)
        {
            Detail = detail;
        }

        public OException(string message, Exception inner, bool log) : base(message, inner)
        {
            Detail = inner.Message;
        }
    }

    /// <summary>Message boxes, shown as a small modal form.</summary>
    public static class OMsgBoxUtility
    {
        public static void ShowTips(IWin32Window owner, string text) => show(owner, text);

        public static void ShowException(IWin32Window owner, Exception ex)
        {
            var detail = ex is OException o ? o.Detail : ex.InnerException?.Message;
            show(owner, ex.Message + (string.IsNullOrEmpty(detail) ? "" : Environment.NewLine + detail));
        }

        static void show(IWin32Window owner, string text)
        {
            using (var box = new MessageBoxForm(text))
                box.ShowDialog(owner);
        }
    }

    /// <summary>The form behind OMsgBoxUtility.</summary>
    public class MessageBoxForm : Form
    {
        public MessageBoxForm(string text)
        {
            Text = text;
            var label = new Label { Text = text, Dock = DockStyle.Fill };
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public static class FormHelper
    {
        public static bool IsDesignMode() => false;
    }

    /// <summary>Before: the first item goes first; After: the second goes first.</summary>
    public enum SortResult
    {
        Before,
        After,
        DontChangePosition = Before,
        ChangePosition = After
    }

    public enum NumberDisplayFormat { Custom, Format, Number, NoThousandsSeparator, Time, TimeHHmmssff }

    public enum RoundMode { Normal, Round }

    public static class NumberHelper
    {
        public static double DoubleDivision(double a, double b, int digits, RoundMode mode = RoundMode.Normal)
        {
            return b == 0 ? 0 : Math.Round(a / b, digits, MidpointRounding.AwayFromZero);
        }
    }

    public static class StringHelper
    {
        public const string Empty = "";
        public const string EmptyZero = "0";
    }
}

namespace BRITEREX.Common.Log
{
    /// <summary>The terminal's log; the menu imports the namespace and writes nothing.</summary>
    public static class Logger
    {
    }
}

namespace BRITEREX.Authority
{
    public interface IAuthorityManage
    {
        bool MenuAuthorized(int menuNo);
    }

    public static class MenuNo
    {
        public const int CNS_31001901_两融篮子指令篮子指令 = 31001901;
        public const int CNS_31001903_两融篮子指令指令管理 = 31001903;
        public const int CNS_31001904_两融篮子指令模板维护 = 31001904;
    }

    /// <summary>The terminal's licence mark on a menu; the check itself belongs to the terminal.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuRequiredLICAttribute : Attribute
    {
        public MenuRequiredLICAttribute(string module, string functions)
        {
        }
    }
}

namespace StringTable
{
    /// <summary>The menu's hidden strings: returns the number itself as text and decodes nothing.</summary>
    public static class StringResources
    {
        public static string GetString(int id) => id.ToString();
    }
}

namespace BRITEREX.Authority
{
    /// <summary>The signed-in operator's menu rights, as the server's data gives them.</summary>
    public class AuthorityManage : IAuthorityManage
    {
        readonly BRITEREX.Cache.Service.TradingServer server;

        public AuthorityManage(BRITEREX.Cache.Service.TradingServer server)
        {
            this.server = server;
        }

        public bool MenuAuthorized(int menuNo) => server.MenuAuthorized(menuNo);
    }
}
