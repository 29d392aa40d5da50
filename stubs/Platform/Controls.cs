// Stand-in for the terminal's control library (BRITEREX.BaseControlWF, BRITEREX.ThemeWF.Skin), the
// DevExpress tab control (DevExpress.XtraTab) and the HSUCF split container: thin subclasses of the
// matching WinForms controls; the designer's extra properties are plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace BRITEREX.BaseControlWF
{
    public class OUserControl : UserControl
    {
        public enum UserctrlBackColorEnums { CtrlDefBackColor }

        public UserctrlBackColorEnums BackColorStyle { get; set; }

        /// <summary>Runs the action every ms milliseconds while the control is visible.</summary>
        public void RegisterVisibleAutoRunHandler(Action action, int ms, bool runOnTimer)
        {
            var timer = new Timer { Interval = ms };
            timer.Tick += (s, e) => { if (Visible && !IsDisposed) action(); };
            Disposed += (s, e) => timer.Dispose();
            timer.Start();
        }
    }

    public class OMenuBase : OUserControl
    {
        /// <summary>Called by the terminal when its server pushes a change.</summary>
        public virtual void RefreshData()
        {
        }
    }

    /// <summary>Marks the group of a method the auto-run handler calls.</summary>
    public enum AutoRunGroup { OnTimer }

    [AttributeUsage(AttributeTargets.Method)]
    public class AutoRunGroupAttribute : Attribute
    {
        public AutoRunGroupAttribute(AutoRunGroup group) { }
    }

    public enum LblForeColorEnum { 默认, 浅绿色 }
    public enum OBorderColorStyle { 默认, 灰色, 古铜 }
    public enum SeparateDirection { Vertical, Horizontal }
    public enum RadioBtnStyleEnum { Default, Dark }
    public enum ORadioButtonStyle { Default, Flat, Tab, Button }
    public enum EButtonTypeH28 { Normal, Ok, Cancel, Close }
    public enum EButtonTypeH20 { Normal }

    /// <summary>The terminal's dark panel, with the regular text colour.</summary>
    public class OPanel : Panel
    {
        public OPanel()
        {
            BackColor = Color.FromArgb(34, 34, 34);
            ForeColor = Color.Gainsboro;
        }
    }

    public class OLabel : Label
    {
        public LblForeColorEnum ForeColorStyle { get; set; }
    }

    public class OSeparateLabel : Label
    {
        public OBorderColorStyle SeparateLine3 { get; set; }
        public bool UseBorderColorStyle { get; set; }
        public SeparateDirection SeparateDirection { get; set; }
    }

    public class ORadioButton : RadioButton
    {
        public RadioBtnStyleEnum BackColorStyle { get; set; }
        public ORadioButtonStyle RadioStyle { get; set; }
    }

    public class OFlatButton : Button
    {
        public string DialogName { get; set; }
        public string MenuName2 { get; set; }
        public string MenuName3 { get; set; }
    }

    public class OFlatButtonH28 : OFlatButton
    {
        public EButtonTypeH28 EButtonType { get; set; }
    }

    public class OFlatButtonH20 : OFlatButton
    {
        public EButtonTypeH20 EButtonType { get; set; }
    }

    public class OTabControl : TabControl, ISupportInitialize
    {
        public string MenuName2 { get; set; }
        public string MenuName3 { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A tab control whose pages can be hidden; raises SelectedPageChanged for every selection.</summary>
    public class ODevTabControl : TabControl, ISupportInitialize
    {
        readonly List<XtraTabPage> allPages = new List<XtraTabPage>();
        XtraTabPage lastPage;

        public string TabControlName { get; set; }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (TabPages.Contains(value)) SelectedTab = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && !allPages.Contains(page))
            {
                allPages.Add(page);
                page.Owner = this;
            }
        }

        /// <summary>Shows the visible pages in their places and hides the others.</summary>
        internal void SyncPages()
        {
            var visible = allPages.Where(p => p.PageVisible).ToList();
            foreach (var page in allPages.Where(p => !p.PageVisible && TabPages.Contains(p)).ToList())
                TabPages.Remove(page);
            for (int i = 0; i < visible.Count; i++)
                if (!TabPages.Contains(visible[i])) TabPages.Insert(i, visible[i]);
            raiseIfChanged();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The page selected when the control is first shown is reported once its parent has loaded.
            BeginInvoke(new Action(() => { lastPage = null; raiseIfChanged(); }));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            raiseIfChanged();
        }

        void raiseIfChanged()
        {
            var page = SelectedTabPage;
            if (page == lastPage || !IsHandleCreated) return;
            var previous = lastPage;
            lastPage = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        internal BRITEREX.BaseControlWF.ODevTabControl Owner;

        /// <summary>
        /// In DevExpress a hidden page stays in its tab control's TabPages and only its tab header
        /// is hidden. Here, setting false removes the page from the owning ODevTabControl's
        /// TabPages. Setting true inserts it back among the visible pages in the order the pages
        /// were first added.
        /// </summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                Owner?.SyncPages();
            }
        }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}

namespace HSUCF.Controls
{
    public class OSplitContainer : System.Windows.Forms.SplitContainer, ISupportInitialize
    {
        public int _minSize;
        public double percentPanel1;
        public Color MouseHoverColor { get; set; }
        public Color MouseNoHoverColor { get; set; }
        public SplitContainer.hsSpliterPanelState SpliterPanelState { get; set; }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace HSUCF.Controls.SplitContainer
{
    public enum hsSpliterPanelState { Expanded, Collapsed }
}

namespace BRITEREX.ThemeWF.Skin
{
    public static class OSkinManager
    {
        public enum ColorSetEnum
        {
            None, AlterdIconColor9, AlterdPrice, Blue, BlueText, CriticalColumnColor, CriticalData, DarkBlue, F_CashName,
            F_Important_Balance, F_Important_Row, FlagStrong, FlagStrong1, FlagStrong7, GCTX2R5Color, GreenText,
            HisChartMainLine, HisChartMainLine2, NO3, NO4, NO5, NO8, NO9, NormalButtonBackColor, PosiDaTa, Red,
            SpecialColor, TreeTradeGridInsBalance, TreeTradeGridInsCountry, TreeTradeGridInsName, TreeTradeGridInsNumber,
            TreeTradeGridInsPrice, VarietyColor, VarietyNameColor, WarnningAmount
        }

        public enum ImageSetEnum { None, 指令新增, 插单, 优先单 }

        public static class ColorAdapter
        {
            public static Color 交易状态文字_正在进行中 => Color.Gold;
            public static Color 交易状态文字_完成 => Color.LimeGreen;
            public static Color 交易状态文字_停用拒绝 => Color.Red;
            public static Color 字体_常规 => Color.Gainsboro;
        }

        public static class FontPools
        {
            public static readonly Font Arail9 = new Font("Arial", 9F);
            public static readonly Font Arail10 = new Font("Arial", 10F);
            public static readonly Font MicrosoftYaHei10 = new Font("Microsoft YaHei", 10F);
        }
    }
}
