/*
 * Shows a query tree panel above a tab strip holding a detail panel and entrust, deal, risk,
 * approval and operation-log grids. When the focused tree node changes, its view model goes into
 * the detail panel and its id or stock cache goes into the grids. A presenter built in the
 * constructor is given this view. EndUpdate and FailHandle re-post themselves to the UI thread
 * when called from another one. Event wiring and the first data load happen in OnLoad, and Close
 * shuts down the panel and each grid.
 */
using BRITEREX.BaseControlWF;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.GlobalContext;
using BRITEREX.Menu.Ins.Common;
using BRITEREX.TaskWF;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    [ToolboxItem(true)]
    public partial class InsManageView : OUserControl
    {
        private IAdminPresenter localPres;

        public InsManageView()
        {
            //初始化展示组件
            if (localPres == null)
            {
                localPres = new AdminPresenter(this);
            }

            InitializeComponent();
            this.insInfoTable.DataSourceType = typeof(IInsViewModel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer, OnLoad returns here, so no handlers are attached and no data is
            // loaded.
            if (FormHelper.IsDesignMode())
                return;
            //换肤
            this.SkinSet();


            //事件
            this.insPanel.FocusedNodeChangedEvent += insPanel_FocusedNodeChangedEvent;
            // Both handlers are attached before the data load below, so events raised during that
            // load are handled.
            this.insPanel.TreeListRefreshedEvent += insPanel_TreeListRefreshedEvent;

            //数据初始化
            this.dataSourceInit();
        }

        public void DataRefresh()
        {
            this.insPanel.RefreshData();
            // Reloads the tree first, then asks the presenter to refresh its cache.
            this.localPres.CacheRefresh();
        }



        void insPanel_FocusedNodeChangedEvent(object arg1, InsFocusedNodeChangedEventArgs arg2)
        {
            var viewModel = arg2.FocusedNodeData;

            //查询全部，当前节点数据是负数或者已失效，grid不展示数据
            if (viewModel == null)
            {
                // With no node data, the detail panel is cleared and every grid gets InsId -1,
                // which the comment above says leaves the grids empty.
                insInfoTable.DataSource = null;
                gcApprovePackageIns.InsId = -1;
                gcDealPackageIns.InsId = -1;
                gcEntrustPackageIns.InsId = -1;
                gcOperationPackage.InsId = -1;
                gcRiskPackageIns.InsId = -1;
                return;
            }

            // For a stock node, the deal, entrust and risk grids get the node's stock cache
            // instead of an id; the approval and log grids still get InsId further down.
            if (arg2.FocusedNodeData is InsTreeStockViewModel)
            {
                insInfoTable.IsParentRow = false;
                var stockViewModel = (InsTreeStockViewModel)arg2.FocusedNodeData;
                gcDealPackageIns.InsStockCache = stockViewModel.InsStockCache;
                gcEntrustPackageIns.InsStockCache = stockViewModel.InsStockCache;
                gcRiskPackageIns.InsStockCache = stockViewModel.InsStockCache;
            }
            else
            {
                // An InsPrice of exactly -1 switches the detail panel to parent-row mode; any
                // other price, such as 0, does not.
                if (viewModel.InsPrice == -1)
                {
                    insInfoTable.IsParentRow = true;
                }
                else
                {
                    insInfoTable.IsParentRow = false;
                }
                gcDealPackageIns.InsId = viewModel.InsId;
                gcEntrustPackageIns.InsId = viewModel.InsId;
                gcRiskPackageIns.InsId = viewModel.InsId;
            }
            insInfoTable.DataSource = viewModel;

            gcApprovePackageIns.InsId = viewModel.InsId;
            gcOperationPackage.InsId = viewModel.InsId;
        }

        void insPanel_TreeListRefreshedEvent(object arg1, TreeListRefreshedEventArgs arg2)
        {
            // The detail panel keeps the same view model object, so it is told to redraw after the
            // tree reloads.
            this.insInfoTable.RefreshDataSource();
        }

        public void EndUpdate()
        {
            // If the control is disposed or being disposed, the call is dropped rather than
            // marshalled.
            if (this.IsDisposed || this.Disposing) return;

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the caller does not wait for
                // the cursor reset.
                this.BeginInvoke((Action)(EndUpdate));
                return;
            }

            this.cursorsSet(Cursors.Default);
        }

        public void FailHandle(Exception ex)
        {
            if (this.IsDisposed || this.Disposing) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Exception>(FailHandle), ex);
                return;
            }

            // The exception dialog is owned by the form that contains this control.
            OMsgBoxUtility.ShowException(this.FindForm(), ex);
        }

        public void Close()
        {
            this.insPanel.Close();
            this.gcApprovePackageIns.Close();
            this.gcDealPackageIns.Close();
            this.gcEntrustPackageIns.Close();
            this.gcRiskPackageIns.Close();
            this.gcOperationPackage.Close();
        }

        public void SkinSet()
        {

        }

        private void dataSourceInit()
        {
            this.insPanel.ControlDataInit();
        }

        /// <summary>
        /// The detail panel is left out; only the five grids get the cursor.
        /// </summary>
        private void cursorsSet(Cursor cursor)
        {
            gcEntrustPackageIns.Cursor = cursor;
            gcDealPackageIns.Cursor = cursor;
            gcRiskPackageIns.Cursor = cursor;
            gcApprovePackageIns.Cursor = cursor;
            gcOperationPackage.Cursor = cursor;
        }
    }
}
