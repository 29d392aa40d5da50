/*
 * Menu page with three tabs: basket instructions, instruction management and template maintenance.
 * Each tab is visible only when the user is authorized for its menu number. A tab's content view
 * is created the first time the tab is selected, and the parent window's repainting is locked
 * while the view is built and added. Server pushes arrive in RefreshData, which passes them on to
 * the views that exist. On dispose the instruction-management view is closed only if its Load
 * event has fired.
 */
using System;
using System.Windows.Forms;
using BRITEREX.GlobalContext;
using BRITEREX.BaseControlWF;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Cache;
using BRITEREX.Common;
using BRITEREX.Authority;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    [MenuRequiredLIC("", "5110,5111")]
    public partial class RzrqPackageInsView : OMenuBase
    {
        /// <summary>
        ///  窗体对象
        /// </summary>
        private PackageInsView localPackageInsView;
        /// <summary>
        /// Each view field stays null until its tab is first selected with authorization;
        /// RefreshData and the handler test for null before using these fields.
        /// </summary>
        private InsManageView localInsManageView;
        private MouldManageView localMouldManageView;
        // InsManageView.Close needs the view's OnLoad to have run; its handle is already gone when the menu is disposed.
        private bool localInsManageViewLoaded;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RzrqPackageInsView()
        {
            InitializeComponent();
        }

        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (FormHelper.IsDesignMode())
                return;
            // Visibility is set once at load, but the page-changed handler checks the same rights
            // again each time a tab is selected.
            tabPackageIns.PageVisible = GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001901_两融篮子指令篮子指令);
            tabInsManage.PageVisible = GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001903_两融篮子指令指令管理);
            tabMouldManage.PageVisible = GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001904_两融篮子指令模板维护);
        }

        private void menu_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (menu.SelectedTabPage == tabPackageIns)
            {
                // Without authorization the handler returns before creating anything, so the tab
                // page stays empty even when selected.
                if (!GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001901_两融篮子指令篮子指令))
                    return ;
                if (localPackageInsView == null)
                {
                    try
                    {
                        // The parent window is locked so it does not repaint while the child is
                        // built and docked. The finally passes IntPtr.Zero to unlock it even if
                        // construction throws. With no parent, the view is built without locking.
                        if (this.Parent != null)
                            LockWindowUpdate(this.Parent.Handle);//将对话框设置为不允许重绘
                        localPackageInsView = new PackageInsView();
                        localPackageInsView.Dock = DockStyle.Fill;
                        tabPackageIns.Controls.Add(localPackageInsView);
                    }
                    finally
                    {
                        if (this.Parent != null)
                            LockWindowUpdate(IntPtr.Zero);//重新开启窗口重绘
                    }
                }
            }
            else if (menu.SelectedTabPage == tabInsManage)
            {
                if (!GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001903_两融篮子指令指令管理))
                    return;
                if (localInsManageView == null)
                {
                    try
                    {
                        if (this.Parent != null)
                            LockWindowUpdate(this.Parent.Handle);//将对话框设置为不允许重绘
                        localInsManageView = new InsManageView();
                        // The flag is set only by the child's Load event; a view created but never
                        // loaded is not closed in Dispose.
                        localInsManageView.Load += (s, args) => localInsManageViewLoaded = true;
                        localInsManageView.Dock = DockStyle.Fill;
                        tabInsManage.Controls.Add(localInsManageView);
                    }
                    finally
                    {
                        if (this.Parent != null)
                            LockWindowUpdate(IntPtr.Zero);//重新开启窗口重绘
                    }
                }
            }
            else if (menu.SelectedTabPage == tabMouldManage)
            {
                if (!GContext.Get<IAuthorityManage>().MenuAuthorized(MenuNo.CNS_31001904_两融篮子指令模板维护))
                    return;
                if (localMouldManageView == null)
                {
                    try
                    {
                        if (this.Parent != null)
                            LockWindowUpdate(this.Parent.Handle);//将对话框设置为不允许重绘
                        localMouldManageView = new MouldManageView();
                        localMouldManageView.Dock = DockStyle.Fill;
                        tabMouldManage.Controls.Add(localMouldManageView);
                    }
                    finally
                    {
                        if (this.Parent != null)
                            LockWindowUpdate(IntPtr.Zero);//重新开启窗口重绘
                    }
                }
            }
        }

        #region public
        /// <summary>
        /// 收到服务端推送，需要刷新
        /// </summary>
        public override void RefreshData()
        {
            base.RefreshData();
            // The basket view refreshes only while its tab is selected, the management view
            // refreshes whenever it exists, even on another tab, and the template view gets
            // nothing here.
            if (menu.SelectedTabPage == tabPackageIns && localPackageInsView != null)
            {
                localPackageInsView.RefreshData();
            }
            if (localInsManageView!=null)
            {
                localInsManageView.DataRefresh();
            }
        }
        #endregion

        #region protected
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Close runs before base.Dispose, while the child view is still in tabInsManage's
            // controls; the flag also protects against a null view, because it can be true only
            // after localInsManageView was assigned.
            if (disposing && localInsManageViewLoaded)
            {
                localInsManageView.Close();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DLLImport
        /// <summary>
        /// LockWindowUpdate from User32 locks or, when given IntPtr.Zero, unlocks drawing of a
        /// window; its bool result is ignored by every caller here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);//定义API函数
        #endregion
    }
}
