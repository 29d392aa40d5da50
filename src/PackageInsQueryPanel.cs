/*
 * Shows cached equity instructions as a tree of parent instruction rows and child stock rows, lets
 * the user filter them with five radio buttons, and lets the user cancel the selected
 * instructions. OnLoad creates the presenter, and the presenter reports back through the public
 * callback methods. ControlDataInit builds one filter predicate per radio-button text and hands
 * them, with the sort delegate, to a cache tree controller that fills and refreshes tlstIns. A
 * cancel runs in two steps. btnCancel_Click builds confirmation rows, snapshots every tree row
 * into insCancelOutList and sends only the cancellable instructions to the presenter.
 * CancelCallback later merges the presenter's results with that snapshot and shows them. Callbacks
 * may arrive off the UI thread and re-post themselves onto it.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using BRITEREX.BaseControlWF;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.EquityCommon;
using BRITEREX.ThemeWF.Skin;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

#endregion

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 静态查询窗体
    /// </summary>
    [ToolboxItem(true)]
    public class PackageInsQueryPanel : OUserControl
    {
        #region 事件

        /// <summary>
        /// Backing delegate for TreeListRefreshedEvent; it is invoked only from
        /// localInsCacheView_TreeListRefreshed, once per cache view refresh.
        /// </summary>
        private Action<object, TreeListRefreshedEventArgs> localTreeListRefreshedEvent;

        /// <summary>
        /// 数据列表刷新后事件
        /// </summary>
        [Browsable(true)]
        [Description(@"数据列表刷新后事件")]
        [Category("杂项")]
        public event Action<object, TreeListRefreshedEventArgs> TreeListRefreshedEvent
        {
            add
            {
                localTreeListRefreshedEvent += value;
            }
            remove
            {
                localTreeListRefreshedEvent -= value;
            }
        }


        /// <summary>
        /// Backing delegate for FocusedNodeChangedEvent; sendFocusedNodeChangeEvent is its only
        /// caller, whether the focus moved in the tree or a filter left it empty.
        /// </summary>
        private Action<object, InsFocusedNodeChangedEventArgs> localFocusedNodeChangedEvent;

        /// <summary>
        ///  焦点行改变事件
        /// </summary>
        [Browsable(true)]
        [Description(@"焦点行改变事件")]
        [Category("杂项")]
        public event Action<object, InsFocusedNodeChangedEventArgs> FocusedNodeChangedEvent
        {
            add
            {
                localFocusedNodeChangedEvent += value;
            }
            remove
            {
                localFocusedNodeChangedEvent -= value;
            }
        }

        #endregion

        #region 成员变量


        /// <summary>
        /// 控制器表现模型
        /// </summary>
        private IRzrqPackageInsPanelPresenter localPres;
        /// <summary>
        /// ControlDataInit copies this onto tlstIns.TreeListName before the cache controller is
        /// built, replacing the designer's name; changing it later has no effect until
        /// ControlDataInit runs again.
        /// </summary>
        private string localTreeListName = @"packageInsTreeList";

        /// <summary>
        /// 指令树全局名称
        /// </summary>
        [Browsable(true)]
        [Description(@"树控件全局名称")]
        [Category("杂项")]
        public string TreeListName
        {
            get { return localTreeListName; }
            set { localTreeListName = value; }
        }

        /// <summary>
        /// Stays true until the first cache refresh, so the first node is focused automatically
        /// only once and later refreshes keep the user's focus.
        /// </summary>
        private bool localIsFirstLoad = true;

        /// <summary>
        /// 指令撤消确认用数组
        /// </summary>
        private List<InsCancelOut> insCancelOutList = new List<InsCancelOut>();

        /// <summary>
        /// Created in ControlDataInit and disposed in Close; it stays null before ControlDataInit,
        /// which is why rbtn_Click checks it before filtering.
        /// </summary>
        private OEquityInsStockCacheTreeController<IInsViewModel, InsTreeStockViewModel ,InsViewModel> localInsCacheView;

        /// <summary>
        /// Filled by skinSet during OnLoad and used for report-code cells of child rows in both the
        /// panel and the cancel dialogs; it is null until OnLoad has run.
        /// </summary>
        private Font localSystemFont;

        /// <summary>
        /// Built lazily from the font of the first underlined status cell painted, then reused for
        /// every later status '1' or '4' root cell.
        /// </summary>
        private Font localUnderlineFont;


        #endregion 
         
        #region 构造函数

        /// <summary>
        /// 构造方法
        /// </summary>
        public PackageInsQueryPanel()
        {
            // Designer setup also wires all tree, button and radio-button event handlers, so the
            // control must be built before any of them fire.
            InitializeComponent();
            if (FormHelper.IsDesignMode()) return;
        }

        #endregion

        #region 基类方法

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first; in the designer nothing else happens, so no presenter exists
            // there and RefreshData or a cancel would have nothing to call.
            base.OnLoad(e);
            if (FormHelper.IsDesignMode()) return;
            // skinSet runs before the presenter is created, so the system font is ready before any
            // callback can repaint the tree.
            skinSet();
            // The presenter receives this control as its view and reports back through FailHandle,
            // RefreshCacheEnd, CancelCallback and WfInstanceIdCallBack.
            localPres = new RzrqPackageInsPanelPresenter(this);
        }

        #endregion

        #region 窗体表现模型回调方法

        /// <summary>
        /// 失败处理
        /// </summary>
        /// <param name="ex"></param>
        public void FailHandle(Exception ex)
        {
            // Once the control is gone the error is dropped instead of showing a box with no
            // owner.
            if (this.IsDisposed || this.Disposing) return;
            // BeginInvoke posts the call to the UI thread without waiting, so the presenter's
            // thread is not held while the message box is open.
            if (this.InvokeRequired)
            { this.BeginInvoke(new Action<Exception>(FailHandle), new object[] { ex }); return; }
            OMsgBoxUtility.ShowException(FindForm(), ex);
        }
 
        /// <summary>
        /// 缓存刷新结束
        /// </summary>
        public void RefreshCacheEnd()
        {
            // Same disposed guard and asynchronous re-post as FailHandle.
            if (this.IsDisposed || this.Disposing) return;
            if (this.InvokeRequired)
            { this.BeginInvoke(new Action(RefreshCacheEnd)); return; }
            // Returns the tree to the normal cursor after RefreshData switched it to the wait
            // cursor.
            setCursor(Cursors.Default);
        }

        /// <summary>
        /// 撤消回调
        /// </summary>
        /// <param name="args"></param>
        public void CancelCallback(List<InsCancelOut> args)
        {
            // Unlike the other callbacks this one uses Invoke, which is synchronous, so the
            // calling thread waits until the user has closed the result dialog.
            if (this.IsDisposed || this.Disposing) return;
            if (this.InvokeRequired)
            { this.Invoke(new Action<List<InsCancelOut>>(CancelCallback), new object[] {args}); return; }
            // The results are copied into a new list so that the snapshot rows added below do not
            // change the caller's list.
            List<InsCancelOut> myList = new List<InsCancelOut>();
            myList.AddRange(args);
             
            // insCancelOutList holds one entry for every tree row at the time of the last click.
            // Each entry whose instruction has a result, but whose KeyId is not the key of that
            // result row, is added with that result's error. For example, a snapshot row for
            // instruction 12 with a different key inherits instruction 12's ErrorNo and ErrorInfo.
            foreach (var item in insCancelOutList)
            {
                if (item == null)
                {
                    continue;
                }
                var orderResult = args.Find(result => result.InsIdValue == item.InsId && result.KeyId != item.KeyId);
                if (orderResult != null)
                {
                    item.ErrorNo = orderResult.ErrorNo;
                    item.ErrorInfo = orderResult.ErrorInfo;
                    myList.Add(item);
                }
            }
            // Fills InsPriceText and StockNameText on every row, because
            // dialog_TreeListCustomDrawNodeCellEvent reads those fields for root rows.
            DoInsCancelOutPrice(ref myList);

            // The dialog appears when the success-tip setting is on, or whenever any row has a
            // nonzero ErrorNo, so failed cancels are reported even with the tip turned off.
            if (RzrqPackageInsParam.Get().指令撤消成功提示 || myList.Exists(p => p.ErrorNo != 0))
            {
                TreeResultDialog<InsCancelOut> dialog = new TreeResultDialog<InsCancelOut>(myList, "packageInsCancelTreeList");
                dialog.TreeListCustomDrawNodeCellEvent += dialog_TreeListCustomDrawNodeCellEvent;
                dialog.Active = "撤消";
                dialog.Noun = "条指令";
                dialog.Unit = "张";
                dialog.ShowDialog(FindForm());
                // NeedTip is read before Dispose because the dialog cannot be queried afterwards.
                var needTip = dialog.NeedTip;
                dialog.Dispose();
                // If the user unticked the tip in the dialog, the setting is turned off and saved,
                // so later cancels where every row succeeds open no dialog.
                if (needTip == false && RzrqPackageInsParam.Get().指令撤消成功提示)
                {
                    RzrqPackageInsParam.Get().指令撤消成功提示 = false;
                    RzrqPackageInsParam.Save(RzrqPackageInsParam.Get());
                }
            }
        }

        /// <summary>
        /// 工作流组签回调
        /// </summary>
        /// <param name="wfInstanceId"></param>
        public void WfInstanceIdCallBack(int wfInstanceId)
        {
            // Only IsDisposed is checked here. The id is re-posted to the UI thread and then
            // passed to UnderLineClick, which opens the workflow page for it.
            if (IsDisposed) return;

            if (InvokeRequired)
            { BeginInvoke(new Action<int>(WfInstanceIdCallBack), new object[] { wfInstanceId }); return; }
            UnderLineClick(wfInstanceId);
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 控件数据初始化
        /// </summary>
        public void ControlDataInit()
        {
            // This has to be set before the controller below is created from tlstIns.
            tlstIns.TreeListName = localTreeListName;

            // Keys are the radio buttons' Text values, because rbtn_Click selects a predicate by
            // setting DataMatchType to button.Text, so the five texts must stay distinct. Each
            // lambda captures its own button, and insCacheFilter compares that button by reference
            // to choose the status set.
            Dictionary<string, PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>> predicates = new Dictionary<string, PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>>();
            predicates.Add( rbtnAll.Text, new PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>((param, param2) =>
                                                                                       insCacheFilter(param, param2, rbtnAll)
            ));
            predicates.Add(rbtnUnDeal.Text, new PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>((param, param2) =>
                                                                                                insCacheFilter(param, param2, rbtnUnDeal)
            ));
            predicates.Add(rbtnDealing.Text, new PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>((param, param2) =>
                                                                                                insCacheFilter(param, param2, rbtnDealing)
            )); 
            predicates.Add(rbtnCon.Text, new PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>((param, param2) =>
                                                                                               insCacheFilter(param, param2, rbtnCon)
            ));
            predicates.Add(rbtnRejectCancel.Text, new PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>((param, param2) =>
                                                                                                     insCacheFilter(param, param2, rbtnRejectCancel)
            )); 
            //加入这个的目的--初始化生成的树有排序
            tlstIns.Columns["YB_INS_ID"].SortOrder = SortOrder.Descending;
            // The controller takes ownership of populating tlstIns from the instruction cache,
            // using the predicate keyed by the current DataMatchType and the sort delegate below.
            localInsCacheView = new OEquityInsStockCacheTreeController<IInsViewModel, InsTreeStockViewModel, InsViewModel>(tlstIns, predicates,  new SortFunc<IInsViewModel>(sort), 500, true);
            // InsertDataReverse is set before CacheViewLoad so that the first load already uses
            // it.
            localInsCacheView.InsertDataReverse = true;
            localInsCacheView.CacheViewLoad();
            // Every later refresh updates the row count, focuses the first node on the first load
            // and raises TreeListRefreshedEvent.
            localInsCacheView.CacheViewRefreshed += new EventHandler<CacheViewRefreshedArgs>(localInsCacheView_TreeListRefreshed);
        }

        /// <summary>
        /// 排序规则
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        private SortResult sort(IInsViewModel param1, IInsViewModel param2)
        {
            // With priority enabled, a higher InsPriority keeps param1 ahead, and only equal
            // priorities fall through to comparing ids. For example, priorities 2 and 1 give
            // DontChangePosition no matter what the ids are.
            if (PubSysParamHelper.InsPriorityEnabled)
            {
                if (param1.InsPriority > param2.InsPriority)
                {
                    return SortResult.DontChangePosition;
                }
                else if (param1.InsPriority < param2.InsPriority)
                {
                    return SortResult.ChangePosition;
                }
            }

            // A larger InsId stays first, and equal ids return ChangePosition. For example, ids 9
            // and 5 give DontChangePosition, while ids 5 and 9 give ChangePosition.
            if (param1.InsId > param2.InsId)
            {
                return SortResult.DontChangePosition;
            }
            else
            {
                return SortResult.ChangePosition;
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // This needs ControlDataInit to have created the controller first.
            localInsCacheView.Dispose();
        }

        /// <summary>
        /// 刷新操作
        /// </summary> 
        public void RefreshData()
        {
            // The wait cursor stays on the tree until the presenter calls RefreshCacheEnd.
            setCursor(Cursors.WaitCursor);
            // Needs OnLoad to have created the presenter.
            localPres.CacheRefresh();
        }

        #endregion

        #region Ctrl Event
        /// <summary>
        /// TreeList 数据单元绘制方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlstIns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Rows that are not IInsViewModel keep the tree's default drawing.
            IInsViewModel entity = tlstIns.GetDataRecordByNode(e.Node) as IInsViewModel;
            if (entity == null)
            {
                return;
            }

            // Child rows get an empty status cell, and root rows are coloured by their InsStatus
            // character. Statuses not listed keep the default appearance. The return after the
            // switch means this column never reaches the per-type handling further down.
            if (e.Column.FieldName == "YB_INS_STATUS")
            {
                if (e.Node.ParentNode != null)
                {
                    e.CellText = "";
                    return;
                }

                switch (entity.InsStatus)
                {
                    case '2':
                    case 'm':
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_正在进行中;
                        break;
                    // Status '1' and status '4' are underlined in addition to their colour; the
                    // underlined font is made on the first paint and reused after that.
                    case '1':
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_正在进行中;
                        e.Appearance.Font = localUnderlineFont ?? (localUnderlineFont = new Font(e.Appearance.Font.Name, e.Appearance.Font.Size, FontStyle.Underline));
                        break;
                    case '3':
                    case '7':
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_完成;
                        break;

                    case '5':
                    case '6':
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                        break;
                    case '4':
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                        e.Appearance.Font = localUnderlineFont ?? (localUnderlineFont = new Font(e.Appearance.Font.Name, e.Appearance.Font.Size, FontStyle.Underline));
                        break;
                    
                }
                return;
            }
            // Child rows leave the instruction id blank, so only the parent row shows it.
            if (e.Column.FieldName == "YB_INS_ID" && e.Node.ParentNode != null)
            {
                e.CellText = "";
                return;
            }

            object dataNode = tlstIns.GetDataRecordByNode(e.Node);
            if (dataNode == null)
            {
                return;
            }

            // InsViewModel rows are the parent instruction rows that own InsStockCacheList.
            if (dataNode is InsViewModel)
            {
                InsViewModel root = dataNode as InsViewModel;
                switch (e.Column.FieldName)
                {
                    case "EPRICE":
                        // The price shows "--" when no child has a nonzero InsPrice, which
                        // includes an empty child list. Otherwise it shows "--" when the parent's
                        // own price is zero or -1, and only then the real value in Arail9. For
                        // example, child prices 0 and 10.5 with a parent price of -1 give "--".
                        if (!root.InsStockCacheList.Exists(temp => !InsComm.DoubleEqualZero(temp.InsPrice)))
                        {
                            e.CellText = "--";
                            return;
                        }
                        if (InsComm.DoubleEqualZero(root.InsPrice) || root.InsPrice == -1)
                        {
                            e.CellText = "--";
                            e.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                            return;
                        }
                        e.Appearance.Font = OSkinManager.FontPools.Arail9;
                        break;
                    case "YB_REPORT_CODE":
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        break;
                    case "YB_STOCK_NAME":
                        // A parent that has stock children shows "--" instead of one stock name,
                        // because the name belongs to each child row.
                        if (root.InsStockCacheList.Count > 0)
                        {
                            e.CellText = "--";
                        }
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        break;
                   
                }
            }
            else if (dataNode is InsTreeStockViewModel)
            {
                // InsTreeStockViewModel rows are the per-stock rows; some of them can sit at the
                // top level, which the ParentNode checks below tell apart.
                InsTreeStockViewModel stock = dataNode as InsTreeStockViewModel;
                switch (e.Column.FieldName)
                {
                    case "EPRICE":
                        // A zero price shows "--"; any other price keeps its text and switches to
                        // Arail9.
                        if (InsComm.DoubleEqualZero(stock.InsPrice))
                        {
                            e.CellText = "--";
                        }
                        else
                        {
                            e.Appearance.Font = OSkinManager.FontPools.Arail9;
                        }
                        break;
                    case "YB_REPORT_CODE":
                        e.Appearance.Font = this.localSystemFont;
                        break;
                    case "YB_CANCEL_OPERATOR":
                    case "YB_DIRECT_OPERATOR":
                    case "YB_TRADE_OPERATOR":
                    case "YB_DISTRIBUTE_OPERATOR":
                        // Operator names are blanked on nested stock rows and kept on top-level
                        // stock rows.
                        if (e.Node.ParentNode == null)
                        {
                            break;
                        }
                        e.CellText = "";
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        break;
                    case "YB_INS_STATUS":
                        if(e.Node.ParentNode == null)
                            break;
                        e.CellText = "";
                        e.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        break;
                    // Priority text is blanked on child rows; tlstIns_TreeListImageCellCustomImage
                    // draws the priority image only for root nodes.
                    case "YB_INS_PRIORITY" :
                        if (e.Node.ParentNode != null)
                        {
                            e.CellText = string.Empty;
                        }
                        break;
                        
                }
            }
        }

        /// <summary>
        ///  撤消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so only a tip is shown and insCancelOutList keeps its previous
            // contents.
            if (tlstIns.Selection.Count == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(),"您还没有选择任何指令!");
                return;
            }
            // Cleared on every click so that CancelCallback only matches rows from this latest
            // cancel request.
            insCancelOutList.Clear();
            List<IInsViewModel> list = new List<IInsViewModel>(); 
            List<IInsViewModel> cancelList = new List<IInsViewModel>(); 
            List<InsCancelConfirmViewModel> cancelConfirm = new List<InsCancelConfirmViewModel>();
            // Only top-level selected nodes are used; a selected child row is ignored. The entity
            // may be an instruction row or a top-level stock row.
            foreach (TreeListNode node in tlstIns.Selection)
            {
                if (node.ParentNode == null)
                {
                    IInsViewModel entity = tlstIns.GetDataRecordByNode(node) as InsViewModel;
                    if (entity == null)
                    {
                        entity = tlstIns.GetDataRecordByNode(node) as InsTreeStockViewModel;
                        if (entity == null)
                        { 
                            continue; 
                        }
                    } 
                    setValue(cancelList, list, cancelConfirm, entity);
                }
            }
            
            // This snapshots every row of the data source, not just the selection, so
            // CancelCallback can later attach results to the child rows of cancelled instructions.
            foreach (IInsViewModel insviewmodel in tlstIns.DataSource as List< IInsViewModel>)
            {
                InsCancelOut insCancelOut = new InsCancelOut(insviewmodel);
                insCancelOutList.Add(insCancelOut);
            }

            // Empty when no selected top-level row resolved to a view model.
            if (cancelConfirm.Count == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), "您还没有选择任何指令!");
                return;
            }
            // Child confirm rows are added first, then the price and name texts are filled,
            // because group rows derive their price text from their children.
            setInsStockValue(cancelConfirm);
            DoInsCancelConfirmPrice(ref cancelConfirm);
            // When every row is InsErro, which means nothing can be cancelled, the first row's tip
            // is shown and no dialog opens.
            if (!cancelConfirm.Exists(temp=>temp.ConfirmResult != ConfirmType.InsErro))
            {
                OMsgBoxUtility.ShowTips(FindForm(), cancelConfirm[0].TipStr);
                return;
            }

            // Only cancelList, which holds the cancellable instructions, goes to the presenter
            // together with the remark typed in the dialog. The results come back later through
            // CancelCallback.
            using (var dialog = new TreeConfirmDialog<InsCancelConfirmViewModel>(cancelConfirm, "packageInsCancelTreeList", "是否撤消？", "确认", true, true))
            {
                dialog.Active = "撤消";
                dialog.Noun = "条指令";
                dialog.TreeDialogImageCellCustomImage += dialog_TreeDialogImageCellCustomImage;
                dialog.TreeListCustomDrawNodeCellEvent += dialog_TreeListCustomDrawNodeCellEvent;
                dialog.ShowDialog(FindForm());
                dialog.BringToFront();
                if (dialog.DialogResult == DialogResult.OK)
                    localPres.InsCancel(cancelList,dialog.RemarkStr);
            }
        }

        /// <summary>
        /// 撤消确认数据处理
        /// </summary>
        /// <param name="cancelconfirm"></param>
        private void DoInsCancelConfirmPrice(ref List<InsCancelConfirmViewModel> cancelconfirm)
        {
            // A ParentId of "0" marks a group row, and its children are the rows whose ParentId
            // equals its KeyId. A group gets "--" when no child has a nonzero price, including
            // when it has no children. Otherwise it gets "--" if its own price is zero or -1, and
            // an empty string if not. Child rows get their own price text, or "--" when it is
            // zero.
            foreach(var item in cancelconfirm)
            {
                if(item.ParentId == "0")
                {
                    var tempConfirmViewModel = cancelconfirm.FindAll(p => p.ParentId == item.KeyId);
                    if (!tempConfirmViewModel.Exists(temp => !InsComm.DoubleEqualZero(temp.InsPrice)))
                    {
                        item.InsPriceText = "--";
                    }
                    else
                    {
                        if (InsComm.DoubleEqualZero(item.InsPrice) || item.InsPrice == -1)
                        {
                            item.InsPriceText = "--";
                        }
                        else
                        {
                            item.InsPriceText = "";
                        }
                    }
                    // Group rows always show "--" as the stock name; the real names appear on
                    // their child rows.
                    item.StockNameText = "--";
                }
                else
                {
                    if (InsComm.DoubleEqualZero(item.InsPrice))
                    {
                        item.InsPriceText = "--";
                    }
                    else
                    {
                        item.InsPriceText = item.InsPrice.ToString();
                    }
                    item.StockNameText = item.StockName;
                }
            }
        }

        /// <summary>
        /// 指令撤消用数据处理
        /// </summary>
        /// <param name="cancelout"></param>
        private void DoInsCancelOutPrice(ref List<InsCancelOut> cancelout)
        {
            // Uses the same rules as DoInsCancelConfirmPrice, but applied to InsLimitPrice on
            // result rows. For example, a group whose children all have a limit price of 0 shows
            // "--".
            foreach (var item in cancelout)
            {
                if (item.ParentId == "0")
                {
                    var tempConfirmOutModel = cancelout.FindAll(p => p.ParentId == item.KeyId);
                    if (!tempConfirmOutModel.Exists(temp => !InsComm.DoubleEqualZero(temp.InsLimitPrice)))
                    {
                        item.InsPriceText = "--";
                    }
                    else
                    {
                        if (InsComm.DoubleEqualZero(item.InsLimitPrice) || item.InsLimitPrice == -1)
                        {
                            item.InsPriceText = "--";
                        }
                        else
                        {
                            item.InsPriceText = "";
                        }
                    }
                    item.StockNameText = "--";
                }
                else
                {
                    if (InsComm.DoubleEqualZero(item.InsLimitPrice))
                    {
                        item.InsPriceText = "--";
                    }
                    else
                    {
                        item.InsPriceText = item.InsLimitPrice.ToString();
                    }
                    item.StockNameText = item.StockName;
                }
            }
        }

        /// <summary>
        /// 撤消确认数据处理
        /// </summary>
        /// <param name="cancelList"></param>
        /// <param name="cancelListL"></param>
        /// <param name="cancelConfirm"></param>
        /// <param name="entity"></param>
        private void setValue(List<IInsViewModel> cancelList,List<IInsViewModel> cancelListL,  List<InsCancelConfirmViewModel> cancelConfirm,  IInsViewModel entity)
        {
            #region 重复数据过滤
            // One confirm row per InsId. Selecting a root row and a top-level stock row of the
            // same instruction produces a single entry, and the first one selected wins.
            if (cancelConfirm.Exists(x => x.InsId == entity.InsId))
                return;
            #endregion
            InsCancelConfirmViewModel insCancelConfirm = new InsCancelConfirmViewModel(entity);
            // Statuses outside CanNotCancel are marked TheEntrustsIsErroring and queued for the
            // presenter. The others are marked InsErro with a tip and only appear in the dialog,
            // so they are never sent.
            if (!InsCancelConfirmViewModel.CanNotCancel.Contains(entity.InsStatus))//这种状态允许撤消
            {
                insCancelConfirm.ConfirmResult = ConfirmType.TheEntrustsIsErroring;
                cancelList.Add(entity);
                cancelListL.Add(entity);
            }
            else
            {
                insCancelConfirm.ConfirmResult = ConfirmType.InsErro;
                insCancelConfirm.TipStr = "指令无法撤消";
            }
            cancelConfirm.Add(insCancelConfirm);
        }
        
        private void setInsStockValue(List<InsCancelConfirmViewModel> cancelConfirm)
        {
            // For every stock row whose InsId matches a group confirm row, a child confirm row is
            // added with the parent's ConfirmResult and TipStr, so the dialog shows the stocks
            // under their instruction.
            List<IInsViewModel> lsDatasource = tlstIns.DataSource as List<IInsViewModel>;
            foreach (var row in lsDatasource)
            {
                var stock = row as InsTreeStockViewModel;
                if (stock != null)
                {
                    var tempConfirmViewModel = cancelConfirm.Find(c => c.InsId == stock.InsId && c.IsGroupRow());
                    if (tempConfirmViewModel != null)
                    {
                        InsCancelConfirmViewModel insStockCancelConfirm = new InsCancelConfirmViewModel(row);
                        insStockCancelConfirm.ConfirmResult = tempConfirmViewModel.ConfirmResult;
                        insStockCancelConfirm.TipStr = tempConfirmViewModel.TipStr;
                        cancelConfirm.Add(insStockCancelConfirm);
                    }
                }
            }
        }

        

        /// <summary>
        /// 筛选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_Click(object sender, EventArgs e)
        {
            // Click fires on the button that was clicked even if it was already checked. Only a
            // checked radio button switches the filter.
            var button = sender as RadioButton;
            if (button == null)
            {
                return;
            }
            if (!button.Checked)
            {
                return;
            }
            if (this.localInsCacheView != null)
            {
                // DataMatchType selects the predicate keyed by this button's text in
                // ControlDataInit, and RefreshViewNow reapplies it at once.
                this.localInsCacheView.DataMatchType = button.Text;
                localInsCacheView.RefreshViewNow();
            }
            setRowCount();

            // If the filter leaves the tree empty, listeners get a focus event with no data, so
            // they can clear anything they show for the old row.
            if (tlstIns.FocusedNode == null && tlstIns.Nodes.Count == 0)
            {
                sendFocusedNodeChangeEvent(null);
            }
        }

        /// <summary>
        /// 表格焦点行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlstIns_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            sendFocusedNodeChangeEvent(e);
        }

        /// <summary>
        /// 发送焦点行改变事件
        /// </summary>
        /// <param name="e"></param>
        private void sendFocusedNodeChangeEvent(FocusedNodeChangedEventArgs e)
        {
            // The arguments are only built when someone is subscribed. OldNodeData is null when
            // the call comes from rbtn_Click, which passes no event arguments.
            if (localFocusedNodeChangedEvent != null)
            {
                InsFocusedNodeChangedEventArgs arg = new InsFocusedNodeChangedEventArgs();
                arg.FocusedNodeData = tlstIns.GetDataRecordByNode(tlstIns.FocusedNode) as IInsViewModel;
                arg.OldNodeData = (e == null ? null : tlstIns.GetDataRecordByNode(e.OldNode)) as IInsViewModel;
                localFocusedNodeChangedEvent?.Invoke(tlstIns, arg);
            }
        }

        /// <summary>
        /// Tree List 图形列自动绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlstIns_TreeListImageCellCustomImage(object sender, TreeListImageCellCustomImageArgs e)
        {
            // Root nodes show the new-instruction image when IsNewIns is true, and a priority
            // image with text for 2 and 1. Priority 0 shows only the text 普通, and any other value
            // keeps the defaults.
            if (e.Node.ParentNode == null)
            {
                var rootNode = tlstIns.GetDataRecordByNode(e.Node) as IInsViewModel;
                if (rootNode == null)
                {
                    return;
                }
                if (e.Column.FieldName == "YB_NEW")
                {
                    e.ImageIsNullShowDisPlay = false;
                    if (rootNode.IsNewIns == true)
                    {
                        e.ImageEnum = OSkinManager.ImageSetEnum.指令新增;
                    }

                }
                if (e.Column.FieldName == "YB_INS_PRIORITY")  
                {
                    switch (rootNode.InsPriority)
                    {
                        case 2:
                            e.ImageEnum = OSkinManager.ImageSetEnum.插单;
                            e.DisplayText = "插单";
                            break;

                        case 1:
                            e.ImageEnum = OSkinManager.ImageSetEnum.优先单;
                            e.DisplayText = "优先";
                            break;
                        case 0:
                            e.ImageIsNullShowDisPlay = false;
                            e.DisplayText = "普通";
                            break;
                        
                    }
                }
            }
            else
            {
                // Nested stock rows only get the new-instruction image; their priority cell stays
                // empty as set in tlstIns_CustomDrawNodeCell.
                object dataNode = tlstIns.GetDataRecordByNode(e.Node);
                if (dataNode == null)
                {
                    return;
                }
                if (dataNode is InsTreeStockViewModel)
                {
                    InsTreeStockViewModel stock = dataNode as InsTreeStockViewModel;
                    if (e.Column.FieldName == "YB_NEW")
                    {
                        e.ImageIsNullShowDisPlay = false;
                        if (stock.IsNewIns == true)
                        {
                            e.ImageEnum = OSkinManager.ImageSetEnum.指令新增;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 点击审批流程处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlstIns_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a click on the status cell of an instruction row whose status name is 操作中 or
            // 等待审核 asks the presenter for a workflow instance id. The answer arrives in
            // WfInstanceIdCallBack, which opens it in a browser.
            var hitInfo = tlstIns.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.Node == null || hitInfo.Column == null)
            {
                return;
            }
             InsViewModel rootGroup = tlstIns.GetDataRecordByNode(hitInfo.Node) as InsViewModel;
            if (rootGroup == null)
            {
                return;
            }
            if (hitInfo.Column.FieldName == "YB_INS_STATUS")
            {
                if (rootGroup.InsStatusName == "操作中" || rootGroup.InsStatusName == "等待审核")
                {
                    localPres.GetWfInstanceId(rootGroup.InsId, rootGroup.InsCache.IndexDailyModify);
                }
            }
        }

        /// <summary>
        /// 计算是否显示超链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlstIns_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor becomes a hand over the status cells that match the click rule in
            // tlstIns_MouseClick. Empty space and column headers reset it, and other hit types
            // leave it unchanged.
            var hitInfo = tlstIns.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.HitInfoType == HitInfoType.Empty || hitInfo.HitInfoType == HitInfoType.Column)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            else if (hitInfo.HitInfoType != HitInfoType.Cell)
            {
                return;
            }

            if (hitInfo.Node == null || hitInfo.Column == null)
            { 
                this.Cursor = Cursors.Default;
                return; 
            }

            IInsViewModel root = tlstIns.GetDataRecordByNode(hitInfo.Node) as IInsViewModel;
            if (root == null)
            {
                return;
            }
            if (hitInfo.Column.FieldName == "YB_INS_STATUS")
            {
                if (root.InsStatusName == "操作中" || root.InsStatusName == "等待审核")
                {
                    this.Cursor = Cursors.Hand;
                    return;
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 指令撤消用数据，单元格数据绘制
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void dialog_TreeListCustomDrawNodeCellEvent(object arg1, CustomDrawNodeCellEventArgs arg2)
        {
            // Shared by the confirm dialog and the result dialog. It reads row values by property
            // name through Node.GetValue, so both row types must expose InsStatus, InsPriceText
            // and StockNameText.
            if (arg2==null)
            {
                return;
            }

            if (arg2.Column.FieldName == "YB_INS_STATUS_NAME")
            {
                var insstatus =arg2.Node.GetValue("InsStatus");
                if (insstatus == null)
                {
                    return;
                }
                if (arg2.Node.ParentNode != null)
                {
                    arg2.CellText = "";
                    return;
                }
                // The boxed value is unboxed straight to char, so InsStatus must be stored as a
                // char on the dialog rows.
                switch ((char)insstatus)
                {
                    case '0':
                    case '1':
                    case '2':
                    case 'm':
                        arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_正在进行中;
                        break;
                    case '3':
                    case '7':
                        arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_完成;
                        break;
                    case '4':
                    case '5':
                    case '6':
                    case '8': 
                        arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                        break;
                }

            }
            else
            {
                switch (arg2.Column.FieldName)
                {
                    case "YB_REPORT_CODE":
                        
                            // Child report codes use the system font, and root report codes use
                            // the regular text colour.
                            if (arg2.Node.ParentNode != null)
                            {
                                arg2.Appearance.Font = localSystemFont;
                                return;
                            }
                            arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        break;
                    case "EPRICE":
                    case "YB_LIMIT_PRICE":
                        // Root rows display the text that DoInsCancelConfirmPrice or
                        // DoInsCancelOutPrice already computed, instead of the raw price.
                        if (arg2.Node.ParentNode == null)
                        {
                            var insPriceText = arg2.Node.GetValue("InsPriceText");
                            if (insPriceText == null)
                            {
                                return;
                            }
                            arg2.CellText = insPriceText.ToString();
                            arg2.Appearance.Font = OSkinManager.FontPools.Arail10;
                            arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        }
                        break;
                    case "YB_STOCK_NAME":
                        if (arg2.Node.ParentNode == null)
                        {
                            // For root rows this is always "--", as set by the two price-text
                            // methods.
                            var stockName = arg2.Node.GetValue("StockNameText");
                            if (stockName == null)
                            {
                                return;
                            }
                            arg2.CellText = stockName.ToString();
                            arg2.Appearance.ForeColor = OSkinManager.ColorAdapter.字体_常规;
                        }
                        break; 
                }
            }
        }

        private void dialog_TreeDialogImageCellCustomImage(object sender, TreeDialogImageCellCustomImageEventArgs e)
        {
        }

        private void UnderLineClick(int wfInstanceId)
        {
            try
            {
                // Any exception from opening the browser propagates to WfInstanceIdCallBack on the
                // UI thread.
                CommFunc.OpenWebBrowser(wfInstanceId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 缓存视图刷新后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cacheViewRefreshedArgs"></param>
        private void localInsCacheView_TreeListRefreshed(object sender, CacheViewRefreshedArgs cacheViewRefreshedArgs)
        {
            // Setting FocusedNode here fires tlstIns_FocusedNodeChanged, so subscribers hear about
            // the first row as soon as the tree first fills.
            if (localIsFirstLoad)
            {
                tlstIns.FocusedNode = tlstIns.Nodes.FirstNode;
                localIsFirstLoad = false;
            }
            // The count is refreshed before the external event, so handlers see the updated label.
            setRowCount();
            if (localTreeListRefreshedEvent != null)
            {
                TreeListRefreshedEventArgs arg = new TreeListRefreshedEventArgs();
                localTreeListRefreshedEvent(this, arg);
            }
        }
 
        #endregion

        #region private Method

        private void setRowCount()
        {
            // Nodes only holds top-level nodes, so this counts instructions and not their child
            // stock rows.
            lblRowCount.Text = System.Convert.ToString(tlstIns.Nodes.Count);
            lblRowCount.ForeColorStyle = LblForeColorEnum.浅绿色;
            // The count label is right-aligned 11 px from the control's edge, and the caption
            // overlaps it by 5 px. For example, with a width of 1366 and a count label 11 wide,
            // the count sits at x 1344. With a caption 89 wide, the caption sits at 1344 - 89 + 5
            // = 1260.
            lblRowCount.Location = new System.Drawing.Point(this.Width - lblRowCount.Width - 11,
                lblRowCount.Location.Y);

            lblRowText.Location = new Point(lblRowCount.Location.X - lblRowText.Width + 5, lblRowText.Location.Y);
        }

        private void setCursor(Cursor cursor)
        {
            // Only the tree's cursor changes, not the control's own cursor, which
            // tlstIns_MouseMove manages.
            tlstIns.Cursor = cursor;
        }

        private void skinSet()
        {
            // Runs from OnLoad before the presenter exists.
            localSystemFont = OSkinManager.FontPools.Arail9;
        }

        /// <summary>
        /// 指令撤消数据过滤
        /// </summary>
        /// <param name="insCache"></param>
        /// <param name="insStockCacheList"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        private bool insCacheFilter(IEquityInsCache insCache, List<IEquityInsStockCache> insStockCacheList, ORadioButton button)
        {
            //强制排除控制
            if (insCache.InsDisplayType != 3)
            {
                // Rows are only kept when the display type is 3, the instruction type is '2' and
                // the status matches the button; each check returns early.
                return false;
            }
            if (insCache.InsType != '2')
            {
                return false;
            }
            //过滤状态
            if (!filterStatus(insCache, insStockCacheList, button))
            {
                return false;
            }
            // A null or empty market list is rejected. A list of only whitespace is accepted
            // without checking any market.
            if (string.IsNullOrEmpty(insCache.MarketNoList))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(insCache.MarketNoList))
            {
                return true;
            } 
            // The list is wrapped in pipes so that only whole tokens match. For example, "1|3"
            // becomes "|1|3|", which contains "|1|" and is kept, while "12|3" becomes "|12|3|",
            // which matches neither token and is dropped.
            string marketNoListRE = @"|" + insCache.MarketNoList + @"|";

            return marketNoListRE.Contains(@"|" + 1 + @"|") ||
                   marketNoListRE.Contains(@"|" + 2 + @"|"); 
        }

        /// <summary>
        /// 按筛选条件过滤委托数据
        /// </summary>
        /// <param name="cache"></param>
        /// <param name="insStockCaches"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        private bool filterStatus(IEquityInsCache cache, List<IEquityInsStockCache> insStockCaches, ORadioButton button)
        {
            // Status '8' is rejected under every button.
            if (cache.InsStatus == '8')
            {
                return false;
            }

            char[] insStatus = null;
            bool isFilterCancel = false;
            
            bool isFilterDeal = false; 

            // The button is compared by reference. 全部 accepts 0–7, 未处理 and 处理中 accept 0–3, 已完成
            // accepts 7 and 拒绝/撤消 accepts 4–6. An unknown button accepts everything.
            if (button == rbtnAll)
            {
                insStatus = new char[]{ '0', '1', '2', '3', '4', '5', '6', '7' };
            }
            else if (button == rbtnUnDeal)
            {
                insStatus = new char[]{ '0', '1', '2', '3' };
                isFilterCancel = true;
            }
            else if (button == rbtnDealing)
            {
                insStatus = new char[]{ '0', '1', '2', '3' };
                isFilterDeal = true;
            } 
            else if (button == rbtnCon)
            {
                insStatus = new char[]{ '7' };
            }
            else if (button == rbtnRejectCancel)
            {
                insStatus = new char[]{ '4', '5', '6' };
            } 
            if (insStatus == null)
            {
                return true;
            }

            foreach (var status in insStatus)
            {
                if (cache.InsStatus == status)
                {
                    if (isFilterCancel)
                    {
                        // For 未处理 the row is kept only when EntrustAmount plus TotalEntrustAmount,
                        // summed over all stock rows, is zero; an empty list sums to zero. For
                        // example, rows of (0,0) and (0,0) are kept here, but a row of (100,0) is
                        // not.
                        return
                            InsComm.DoubleEqualZero(
                                insStockCaches.Sum(
                                    x =>
                                    x.EntrustAmount +
                                    x.TotalEntrustAmount)
                            );
                    } else if (isFilterDeal)
                    {
                        //委托量和总委托量大于零 过滤
                        return InsComm.DoubleEqualZero(insStockCaches.Sum(x => x.EntrustAmount + x.TotalEntrustAmount)) == false;
                    }
                    else
                    {
                        return true;
                    }
                }
            } 
            return false;
        }


        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private OTreeList tlstIns;
        private OTreeListColumn col_PrimaryKey;
        private OTreeListColumn col_ParentKey;
        private OTreeListColumn col_InsId;
        private OTreeListColumn col_InsPriority;
        private OTreeListColumn col_InsStatus;
        private OTreeListColumn col_FundName;
        private OTreeListColumn col_AssetName;
        private OTreeListColumn col_CombiName;
        private OTreeListColumn col_Market;
        private OTreeListColumn col_ReportCode;
        private OTreeListColumn col_StockName;
        private OTreeListColumn col_EntrustDirection;
        private OTreeListColumn col_InsAmount;
        private OTreeListColumn col_InsPrice;
        private OTreeListColumn col_InsBalance;
        private OTreeListColumn col_TodayEntrustAmount;
        private OTreeListColumn col_EntrustAmount;
        private OTreeListColumn col_EntrustBalance;
        private OTreeListColumn col_TodayDealAmount;
        private OTreeListColumn col_DealAmount;
        private OTreeListColumn col_DealBalance;
        private OTreeListColumn col_DealAvgPrice;
        private OTreeListColumn col_DealRatio;
        private OTreeListColumn col_EntrustRatio;
        private OTreeListColumn col_CancelOperator;
        private OTreeListColumn col_DirectOperator;
        private OTreeListColumn col_TradeOperator;
        private OTreeListColumn col_DistributeOperator;
        private OTreeListColumn col_new;
        private OTreeListColumn col_BoardBlockType;
        private OTreeListColumn col_UnDealAmount;
        private OTreeListColumn col_UnEntrustAmount;
        private OTreeListColumn col_TodayEntrustBalance;
        private OTreeListColumn col_TodayDealBalance;
        private OSeparateLabel lblOSeparateLabel5;
        private OPanel hsPanel1;
        private OSeparateLabel oSeparateLabel2;
        private ORadioButton rbtnAll;
        private OLabel lblRowText;
        private ORadioButton rbtnUnDeal;
        private ORadioButton rbtnDealing;
        private OFlatButtonH28 btnCancel;
        private ORadioButton rbtnRejectCancel;
        private ORadioButton rbtnCon;
        private OLabel lblRowCount;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; localInsCacheView is released through
            // Close.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree builds its hierarchy from KeyId and ParentId, and multi-select is what lets
        /// btnCancel_Click cancel several instructions at once. The radio-button Tag values are set
        /// here, but the filter code matches buttons by Text and by reference.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlstIns = new OTreeList();
            this.col_PrimaryKey = new OTreeListColumn();
            this.col_ParentKey = new OTreeListColumn();
            this.col_InsId = new OTreeListColumn();
            this.col_InsPriority = new OTreeListColumn();
            this.col_InsStatus = new OTreeListColumn();
            this.col_FundName = new OTreeListColumn();
            this.col_AssetName = new OTreeListColumn();
            this.col_CombiName = new OTreeListColumn();
            this.col_Market = new OTreeListColumn();
            this.col_ReportCode = new OTreeListColumn();
            this.col_StockName = new OTreeListColumn();
            this.col_EntrustDirection = new OTreeListColumn();
            this.col_InsAmount = new OTreeListColumn();
            this.col_InsPrice = new OTreeListColumn();
            this.col_InsBalance = new OTreeListColumn();
            this.col_TodayEntrustAmount = new OTreeListColumn();
            this.col_EntrustAmount = new OTreeListColumn();
            this.col_EntrustBalance = new OTreeListColumn();
            this.col_TodayDealAmount = new OTreeListColumn();
            this.col_DealAmount = new OTreeListColumn();
            this.col_DealBalance = new OTreeListColumn();
            this.col_DealAvgPrice = new OTreeListColumn();
            this.col_DealRatio = new OTreeListColumn();
            this.col_EntrustRatio = new OTreeListColumn();
            this.col_CancelOperator = new OTreeListColumn();
            this.col_DirectOperator = new OTreeListColumn();
            this.col_TradeOperator = new OTreeListColumn();
            this.col_DistributeOperator = new OTreeListColumn();
            this.col_new = new OTreeListColumn();
            this.col_BoardBlockType = new OTreeListColumn();
            this.lblOSeparateLabel5 = new OSeparateLabel();
            this.hsPanel1 = new OPanel();
            this.lblRowCount = new OLabel();
            this.oSeparateLabel2 = new OSeparateLabel();
            this.rbtnAll = new ORadioButton();
            this.lblRowText = new OLabel();
            this.rbtnUnDeal = new ORadioButton();
            this.rbtnDealing = new ORadioButton();
            this.btnCancel = new OFlatButtonH28();
            this.rbtnRejectCancel = new ORadioButton();
            this.rbtnCon = new ORadioButton();
            this.col_UnDealAmount = new OTreeListColumn();
            this.col_UnEntrustAmount = new OTreeListColumn();
            this.col_TodayEntrustBalance = new OTreeListColumn();
            this.col_TodayDealBalance = new OTreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tlstIns)).BeginInit();
            this.hsPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlstIns
            // 
            this.tlstIns.Columns.AddRange(new TreeListColumn[] {
            this.col_PrimaryKey,
            this.col_ParentKey,
            this.col_InsId,
            this.col_InsPriority,
            this.col_InsStatus,
            this.col_FundName,
            this.col_AssetName,
            this.col_CombiName,
            this.col_Market,
            this.col_ReportCode,
            this.col_StockName,
            this.col_EntrustDirection,
            this.col_InsAmount,
            this.col_InsPrice,
            this.col_InsBalance,
            this.col_TodayEntrustAmount,
            this.col_EntrustAmount,
            this.col_EntrustBalance,
            this.col_TodayDealAmount,
            this.col_DealAmount,
            this.col_DealBalance,
            this.col_DealAvgPrice,
            this.col_DealRatio,
            this.col_EntrustRatio,
            this.col_CancelOperator,
            this.col_DirectOperator,
            this.col_TradeOperator,
            this.col_DistributeOperator,
            this.col_new,
            this.col_BoardBlockType,
            this.col_UnDealAmount,
            this.col_UnEntrustAmount,
            this.col_TodayEntrustBalance,
            this.col_TodayDealBalance});
            this.tlstIns.Dock = DockStyle.Fill;
            this.tlstIns.FixedLineWidth = 1;
            this.tlstIns.Font = new Font("宋体", 9F);
            this.tlstIns.KeyFieldName = "KeyId";
            this.tlstIns.Location = new Point(0, 0);
            this.tlstIns.Name = "tlstIns";
            this.tlstIns.NodeDoubleClick = false;
            this.tlstIns.OptionsBehavior.AutoNodeHeight = false;
            this.tlstIns.OptionsBehavior.Editable = false;
            this.tlstIns.OptionsBehavior.EnableFiltering = true;
            this.tlstIns.OptionsBehavior.PopulateServiceColumns = true;
            this.tlstIns.OptionsPrint.AutoRowHeight = false;
            this.tlstIns.OptionsPrint.AutoWidth = false;
            this.tlstIns.OptionsPrint.PrintHorzLines = false;
            this.tlstIns.OptionsPrint.PrintVertLines = false;
            this.tlstIns.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlstIns.OptionsSelection.MultiSelect = true;
            this.tlstIns.OptionsView.AutoWidth = false;
            this.tlstIns.OptionsView.EnableAppearanceEvenRow = true;
            this.tlstIns.OptionsView.EnableAppearanceOddRow = true;
            this.tlstIns.OptionsView.ShowFocusedFrame = false;
            this.tlstIns.OptionsView.ShowHorzLines = false;
            this.tlstIns.OptionsView.ShowIndicator = false;
            this.tlstIns.OptionsView.ShowVertLines = false;
            this.tlstIns.ParentFieldName = "ParentId";
            this.tlstIns.RestoreNodeData = false;
            this.tlstIns.SetFocusedNoded = false;
            this.tlstIns.Size = new Size(1366, 340);
            this.tlstIns.TabIndex = 27;
            this.tlstIns.TreeListName = "packageInsQueryTreeList";
            this.tlstIns.UseDisabledStatePainter = false;
            this.tlstIns.TreeListImageCellCustomImage += new EventHandler<TreeListImageCellCustomImageArgs>(this.tlstIns_TreeListImageCellCustomImage);
            this.tlstIns.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tlstIns_FocusedNodeChanged);
            this.tlstIns.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tlstIns_CustomDrawNodeCell);
            this.tlstIns.MouseClick += new MouseEventHandler(this.tlstIns_MouseClick);
            this.tlstIns.MouseMove += new MouseEventHandler(this.tlstIns_MouseMove);
            // 
            // col_PrimaryKey
            // 
            this.col_PrimaryKey.Caption = "主键";
            this.col_PrimaryKey.FieldName = "KeyId";
            this.col_PrimaryKey.IsCustomImageColumn = false;
            this.col_PrimaryKey.Name = "col_PrimaryKey";
            this.col_PrimaryKey.OptionsColumn.AllowEdit = false;
            // 
            // col_ParentKey
            // 
            this.col_ParentKey.Caption = "父键";
            this.col_ParentKey.FieldName = "ParentId";
            this.col_ParentKey.IsCustomImageColumn = false;
            this.col_ParentKey.Name = "col_ParentKey";
            this.col_ParentKey.OptionsColumn.AllowEdit = false;
            // 
            // col_InsId
            // 
            this.col_InsId.Caption = "指令序号";
            this.col_InsId.FieldName = "YB_INS_ID";
            this.col_InsId.IsCustomImageColumn = false;
            this.col_InsId.Name = "col_InsId";
            this.col_InsId.OptionsColumn.AllowEdit = false;
            this.col_InsId.Visible = true;
            this.col_InsId.VisibleIndex = 0;
            // 
            // col_InsPriority
            // 
            this.col_InsPriority.Caption = "优先级";
            this.col_InsPriority.FieldName = "YB_INS_PRIORITY";
            this.col_InsPriority.IsCustomImageColumn = false;
            this.col_InsPriority.Name = "col_InsPriority";
            this.col_InsPriority.OptionsColumn.AllowEdit = false;
            this.col_InsPriority.Visible = true;
            this.col_InsPriority.VisibleIndex = 1;
            // 
            // col_InsStatus
            // 
            this.col_InsStatus.Caption = "指令状态";
            this.col_InsStatus.FieldName = "YB_INS_STATUS";
            this.col_InsStatus.IsCustomImageColumn = false;
            this.col_InsStatus.Name = "col_InsStatus";
            this.col_InsStatus.OptionsColumn.AllowEdit = false;
            this.col_InsStatus.Visible = true;
            this.col_InsStatus.VisibleIndex = 3;
            // 
            // col_FundName
            // 
            this.col_FundName.Caption = "基金名称";
            this.col_FundName.FieldName = "YB_FUND_NAME";
            this.col_FundName.IsCustomImageColumn = false;
            this.col_FundName.Name = "col_FundName";
            this.col_FundName.OptionsColumn.AllowEdit = false;
            this.col_FundName.Visible = true;
            this.col_FundName.VisibleIndex = 4;
            // 
            // col_AssetName
            // 
            this.col_AssetName.Caption = "资产单元";
            this.col_AssetName.FieldName = "YB_ASSET_NAME";
            this.col_AssetName.IsCustomImageColumn = false;
            this.col_AssetName.Name = "col_AssetName";
            this.col_AssetName.OptionsColumn.AllowEdit = false;
            this.col_AssetName.Visible = true;
            this.col_AssetName.VisibleIndex = 5;
            // 
            // col_CombiName
            // 
            this.col_CombiName.Caption = "投资组合";
            this.col_CombiName.FieldName = "YB_COMBI_NAME";
            this.col_CombiName.IsCustomImageColumn = false;
            this.col_CombiName.Name = "col_CombiName";
            this.col_CombiName.OptionsColumn.AllowEdit = false;
            this.col_CombiName.Visible = true;
            this.col_CombiName.VisibleIndex = 6;
            // 
            // col_Market
            // 
            this.col_Market.Caption = "交易市场";
            this.col_Market.FieldName = "YB_MARKET_NAME";
            this.col_Market.IsCustomImageColumn = false;
            this.col_Market.Name = "col_Market";
            this.col_Market.OptionsColumn.AllowEdit = false;
            this.col_Market.Visible = true;
            this.col_Market.VisibleIndex = 7;
            // 
            // col_ReportCode
            // 
            this.col_ReportCode.AppearanceCell.ForeColor = Color.Cyan;
            this.col_ReportCode.AppearanceCell.Options.UseForeColor = true;
            this.col_ReportCode.Caption = "证券代码";
            this.col_ReportCode.FieldName = "YB_REPORT_CODE";
            this.col_ReportCode.IsCustomImageColumn = false;
            this.col_ReportCode.Name = "col_ReportCode";
            this.col_ReportCode.OptionsColumn.AllowEdit = false;
            this.col_ReportCode.Visible = true;
            this.col_ReportCode.VisibleIndex = 8;
            // 
            // col_StockName
            // 
            this.col_StockName.AppearanceCell.ForeColor = Color.FromArgb(255, 220, 78);
            this.col_StockName.AppearanceCell.Options.UseForeColor = true;
            this.col_StockName.Caption = "证券名称";
            this.col_StockName.FieldName = "YB_STOCK_NAME";
            this.col_StockName.IsCustomImageColumn = false;
            this.col_StockName.Name = "col_StockName";
            this.col_StockName.OptionsColumn.AllowEdit = false;
            this.col_StockName.Visible = true;
            this.col_StockName.VisibleIndex = 9;
            // 
            // col_EntrustDirection
            // 
            this.col_EntrustDirection.Caption = "委托方向";
            this.col_EntrustDirection.FieldName = "YB_ENTRUST_DIRECTION";
            this.col_EntrustDirection.IsCustomImageColumn = false;
            this.col_EntrustDirection.Name = "col_EntrustDirection";
            this.col_EntrustDirection.OptionsColumn.AllowEdit = false;
            this.col_EntrustDirection.Visible = true;
            this.col_EntrustDirection.VisibleIndex = 10;
            // 
            // col_InsAmount
            // 
            this.col_InsAmount.Caption = "指令数量";
            this.col_InsAmount.FieldName = "YB_INS_AMOUNT";
            this.col_InsAmount.IsCustomImageColumn = false;
            this.col_InsAmount.Name = "col_InsAmount";
            this.col_InsAmount.OptionsColumn.AllowEdit = false;
            this.col_InsAmount.Visible = true;
            this.col_InsAmount.VisibleIndex = 11;
            // 
            // col_InsPrice
            // 
            this.col_InsPrice.Caption = "指令价格";
            this.col_InsPrice.FieldName = "EPRICE";
            this.col_InsPrice.IsCustomImageColumn = false;
            this.col_InsPrice.Name = "col_InsPrice";
            this.col_InsPrice.OptionsColumn.AllowEdit = false;
            this.col_InsPrice.Visible = true;
            this.col_InsPrice.VisibleIndex = 12;
            // 
            // col_InsBalance
            // 
            this.col_InsBalance.Caption = "指令金额";
            this.col_InsBalance.FieldName = "YB_INS_BALANCE";
            this.col_InsBalance.IsCustomImageColumn = false;
            this.col_InsBalance.Name = "col_InsBalance";
            this.col_InsBalance.OptionsColumn.AllowEdit = false;
            this.col_InsBalance.Visible = true;
            this.col_InsBalance.VisibleIndex = 13;
            // 
            // col_TodayEntrustAmount
            // 
            this.col_TodayEntrustAmount.Caption = "当日委托数量";
            this.col_TodayEntrustAmount.FieldName = "YB_TODAY_ENTRUST_AMOUNT";
            this.col_TodayEntrustAmount.IsCustomImageColumn = false;
            this.col_TodayEntrustAmount.Name = "col_TodayEntrustAmount";
            this.col_TodayEntrustAmount.OptionsColumn.AllowEdit = false;
            this.col_TodayEntrustAmount.Visible = true;
            this.col_TodayEntrustAmount.VisibleIndex = 14;
            // 
            // col_EntrustAmount
            // 
            this.col_EntrustAmount.Caption = "累计委托数量";
            this.col_EntrustAmount.FieldName = "YB_ENTRUST_AMOUNT";
            this.col_EntrustAmount.IsCustomImageColumn = false;
            this.col_EntrustAmount.Name = "col_EntrustAmount";
            this.col_EntrustAmount.OptionsColumn.AllowEdit = false;
            this.col_EntrustAmount.Visible = true;
            this.col_EntrustAmount.VisibleIndex = 15;
            // 
            // col_EntrustBalance
            // 
            this.col_EntrustBalance.Caption = "委托金额";
            this.col_EntrustBalance.FieldName = "YB_ENTRUST_BALANCE";
            this.col_EntrustBalance.IsCustomImageColumn = false;
            this.col_EntrustBalance.Name = "col_EntrustBalance";
            this.col_EntrustBalance.OptionsColumn.AllowEdit = false;
            this.col_EntrustBalance.Visible = true;
            this.col_EntrustBalance.VisibleIndex = 16;
            // 
            // col_TodayDealAmount
            // 
            this.col_TodayDealAmount.Caption = "当日成交数量";
            this.col_TodayDealAmount.FieldName = "YB_TODAY_DEAL_AMOUNT";
            this.col_TodayDealAmount.IsCustomImageColumn = false;
            this.col_TodayDealAmount.Name = "col_TodayDealAmount";
            this.col_TodayDealAmount.OptionsColumn.AllowEdit = false;
            this.col_TodayDealAmount.Visible = true;
            this.col_TodayDealAmount.VisibleIndex = 17;
            // 
            // col_DealAmount
            // 
            this.col_DealAmount.Caption = "累计成交数量";
            this.col_DealAmount.FieldName = "YB_DEAL_AMOUNT";
            this.col_DealAmount.IsCustomImageColumn = false;
            this.col_DealAmount.Name = "col_DealAmount";
            this.col_DealAmount.OptionsColumn.AllowEdit = false;
            this.col_DealAmount.Visible = true;
            this.col_DealAmount.VisibleIndex = 18;
            // 
            // col_DealBalance
            // 
            this.col_DealBalance.Caption = "成交金额";
            this.col_DealBalance.FieldName = "YB_DEAL_BALANCE";
            this.col_DealBalance.IsCustomImageColumn = false;
            this.col_DealBalance.Name = "col_DealBalance";
            this.col_DealBalance.OptionsColumn.AllowEdit = false;
            this.col_DealBalance.Visible = true;
            this.col_DealBalance.VisibleIndex = 19;
            // 
            // col_DealAvgPrice
            // 
            this.col_DealAvgPrice.Caption = "成交均价";
            this.col_DealAvgPrice.FieldName = "YB_DEAL_AVG_PRICE";
            this.col_DealAvgPrice.IsCustomImageColumn = false;
            this.col_DealAvgPrice.Name = "col_DealAvgPrice";
            this.col_DealAvgPrice.OptionsColumn.AllowEdit = false;
            this.col_DealAvgPrice.Visible = true;
            this.col_DealAvgPrice.VisibleIndex = 20;
            // 
            // col_DealRatio
            // 
            this.col_DealRatio.Caption = "成交比例";
            this.col_DealRatio.FieldName = "YB_DEAL_RATIO";
            this.col_DealRatio.IsCustomImageColumn = false;
            this.col_DealRatio.Name = "col_DealRatio";
            this.col_DealRatio.OptionsColumn.AllowEdit = false;
            this.col_DealRatio.Visible = true;
            this.col_DealRatio.VisibleIndex = 21;
            // 
            // col_EntrustRatio
            // 
            this.col_EntrustRatio.Caption = "委托比例";
            this.col_EntrustRatio.FieldName = "YB_ENTRUST_RATIO";
            this.col_EntrustRatio.IsCustomImageColumn = false;
            this.col_EntrustRatio.Name = "col_EntrustRatio";
            this.col_EntrustRatio.OptionsColumn.AllowEdit = false;
            this.col_EntrustRatio.Visible = true;
            this.col_EntrustRatio.VisibleIndex = 22;
            // 
            // col_CancelOperator
            // 
            this.col_CancelOperator.Caption = "撤消人";
            this.col_CancelOperator.FieldName = "YB_CANCEL_OPERATOR";
            this.col_CancelOperator.IsCustomImageColumn = false;
            this.col_CancelOperator.Name = "col_CancelOperator";
            this.col_CancelOperator.OptionsColumn.AllowEdit = false;
            this.col_CancelOperator.Visible = true;
            this.col_CancelOperator.VisibleIndex = 23;
            // 
            // col_DirectOperator
            // 
            this.col_DirectOperator.Caption = "下达人";
            this.col_DirectOperator.FieldName = "YB_DIRECT_OPERATOR";
            this.col_DirectOperator.IsCustomImageColumn = false;
            this.col_DirectOperator.Name = "col_DirectOperator";
            this.col_DirectOperator.OptionsColumn.AllowEdit = false;
            this.col_DirectOperator.Visible = true;
            this.col_DirectOperator.VisibleIndex = 24;
            // 
            // col_TradeOperator
            // 
            this.col_TradeOperator.Caption = "交易员";
            this.col_TradeOperator.FieldName = "YB_TRADE_OPERATOR";
            this.col_TradeOperator.IsCustomImageColumn = false;
            this.col_TradeOperator.Name = "col_TradeOperator";
            this.col_TradeOperator.OptionsColumn.AllowEdit = false;
            this.col_TradeOperator.Visible = true;
            this.col_TradeOperator.VisibleIndex = 25;
            // 
            // col_DistributeOperator
            // 
            this.col_DistributeOperator.Caption = "分发人";
            this.col_DistributeOperator.FieldName = "YB_DISTRIBUTE_OPERATOR";
            this.col_DistributeOperator.IsCustomImageColumn = false;
            this.col_DistributeOperator.Name = "col_DistributeOperator";
            this.col_DistributeOperator.OptionsColumn.AllowEdit = false;
            this.col_DistributeOperator.Visible = true;
            this.col_DistributeOperator.VisibleIndex = 26;
            // 
            // col_new
            // 
            this.col_new.Caption = "新";
            this.col_new.FieldName = "YB_NEW";
            this.col_new.IsCustomImageColumn = false;
            this.col_new.Name = "col_new";
            this.col_new.OptionsColumn.AllowEdit = false;
            this.col_new.Visible = true;
            this.col_new.VisibleIndex = 2;
            this.col_new.Width = 32;
            // 
            // col_BoardBlockType
            // 
            this.col_BoardBlockType.Caption = "板块类型";
            this.col_BoardBlockType.FieldName = "YB_BOARD_BLOCK_TYPE";
            this.col_BoardBlockType.IsCustomImageColumn = false;
            this.col_BoardBlockType.Name = "col_BoardBlockType";
            this.col_BoardBlockType.OptionsColumn.AllowEdit = false;
            this.col_BoardBlockType.Visible = true;
            this.col_BoardBlockType.VisibleIndex = 27;
            // 
            // lblOSeparateLabel5
            // 
            this.lblOSeparateLabel5.Dock = DockStyle.Bottom;
            this.lblOSeparateLabel5.Location = new Point(0, 340);
            this.lblOSeparateLabel5.Name = "lblOSeparateLabel5";
            this.lblOSeparateLabel5.SeparateLine3 = (OBorderColorStyle)2;
            this.lblOSeparateLabel5.Size = new Size(1366, 1);
            this.lblOSeparateLabel5.TabIndex = 28;
            this.lblOSeparateLabel5.UseBorderColorStyle = true;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.lblRowCount);
            this.hsPanel1.Controls.Add(this.oSeparateLabel2);
            this.hsPanel1.Controls.Add(this.rbtnAll);
            this.hsPanel1.Controls.Add(this.lblRowText);
            this.hsPanel1.Controls.Add(this.rbtnUnDeal);
            this.hsPanel1.Controls.Add(this.rbtnDealing);
            this.hsPanel1.Controls.Add(this.btnCancel);
            this.hsPanel1.Controls.Add(this.rbtnRejectCancel);
            this.hsPanel1.Controls.Add(this.rbtnCon);
            this.hsPanel1.Dock = DockStyle.Bottom;
            this.hsPanel1.ForeColor = SystemColors.Control;
            this.hsPanel1.Location = new Point(0, 341);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new Size(1366, 36);
            this.hsPanel1.TabIndex = 29;
            // 
            // lblRowCount
            // 
            this.lblRowCount.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.ForeColorStyle = LblForeColorEnum.浅绿色;
            this.lblRowCount.Location = new Point(1333, 13);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new Size(11, 12);
            this.lblRowCount.TabIndex = 13;
            this.lblRowCount.Text = "0";
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Location = new Point(71, 0);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.SeparateDirection = (SeparateDirection)0;
            this.oSeparateLabel2.SeparateLine3 = (OBorderColorStyle)2;
            this.oSeparateLabel2.Size = new Size(1, 36);
            this.oSeparateLabel2.TabIndex = 9;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // rbtnAll
            // 
            this.rbtnAll.AutoSize = false;
            this.rbtnAll.BackColor = Color.FromArgb(15, 15, 15);
            this.rbtnAll.BackColorStyle = (RadioBtnStyleEnum)1;
            this.rbtnAll.Checked = true;
            this.rbtnAll.Font = new Font("宋体", 9F);
            this.rbtnAll.Location = new Point(71, 1);
            this.rbtnAll.Margin = new Padding(0);
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.Padding = new Padding(11, 0, 5, 0);
            this.rbtnAll.RadioStyle = (ORadioButtonStyle)3;
            this.rbtnAll.Size = new Size(66, 35);
            this.rbtnAll.TabIndex = 0;
            this.rbtnAll.TabStop = true;
            this.rbtnAll.Tag = "0";
            this.rbtnAll.Text = "全部";
            this.rbtnAll.UseVisualStyleBackColor = false;
            this.rbtnAll.Click += new EventHandler(this.rbtn_Click);
            // 
            // lblRowText
            // 
            this.lblRowText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.lblRowText.AutoSize = true;
            this.lblRowText.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblRowText.Location = new Point(1253, 13);
            this.lblRowText.Name = "lblRowText";
            this.lblRowText.Size = new Size(89, 12);
            this.lblRowText.TabIndex = 7;
            this.lblRowText.Text = "指令条数：";
            this.lblRowText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rbtnUnDeal
            // 
            this.rbtnUnDeal.AutoSize = false;
            this.rbtnUnDeal.BackColor = Color.FromArgb(15, 15, 15);
            this.rbtnUnDeal.BackColorStyle = (RadioBtnStyleEnum)1;
            this.rbtnUnDeal.Font = new Font("宋体", 9F);
            this.rbtnUnDeal.Location = new Point(140, 1);
            this.rbtnUnDeal.Margin = new Padding(0);
            this.rbtnUnDeal.Name = "rbtnUnDeal";
            this.rbtnUnDeal.Padding = new Padding(11, 0, 5, 0);
            this.rbtnUnDeal.RadioStyle = (ORadioButtonStyle)3;
            this.rbtnUnDeal.Size = new Size(79, 35);
            this.rbtnUnDeal.TabIndex = 1;
            this.rbtnUnDeal.Tag = "1";
            this.rbtnUnDeal.Text = "未处理";
            this.rbtnUnDeal.UseVisualStyleBackColor = false;
            this.rbtnUnDeal.Click += new EventHandler(this.rbtn_Click);
            // 
            // rbtnDealing
            // 
            this.rbtnDealing.AutoSize = false;
            this.rbtnDealing.BackColor = Color.FromArgb(15, 15, 15);
            this.rbtnDealing.BackColorStyle = (RadioBtnStyleEnum)1;
            this.rbtnDealing.Font = new Font("宋体", 9F);
            this.rbtnDealing.Location = new Point(220, 1);
            this.rbtnDealing.Margin = new Padding(0);
            this.rbtnDealing.Name = "rbtnDealing";
            this.rbtnDealing.Padding = new Padding(11, 0, 5, 0);
            this.rbtnDealing.RadioStyle = (ORadioButtonStyle)3;
            this.rbtnDealing.Size = new Size(79, 35);
            this.rbtnDealing.TabIndex = 2;
            this.rbtnDealing.Tag = "2";
            this.rbtnDealing.Text = "处理中";
            this.rbtnDealing.UseVisualStyleBackColor = false;
            this.rbtnDealing.Click += new EventHandler(this.rbtn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.EButtonType = (EButtonTypeH28)3;
            this.btnCancel.Location = new Point(16, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(50, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "撤消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // rbtnRejectCancel
            // 
            this.rbtnRejectCancel.AutoSize = false;
            this.rbtnRejectCancel.BackColor = Color.FromArgb(15, 15, 15);
            this.rbtnRejectCancel.BackColorStyle = (RadioBtnStyleEnum)1;
            this.rbtnRejectCancel.Font = new Font("宋体", 9F);
            this.rbtnRejectCancel.Location = new Point(380, 1);
            this.rbtnRejectCancel.Margin = new Padding(0);
            this.rbtnRejectCancel.Name = "rbtnRejectCancel";
            this.rbtnRejectCancel.Padding = new Padding(11, 0, 5, 0);
            this.rbtnRejectCancel.RadioStyle = (ORadioButtonStyle)3;
            this.rbtnRejectCancel.Size = new Size(96, 35);
            this.rbtnRejectCancel.TabIndex = 4;
            this.rbtnRejectCancel.Tag = "4";
            this.rbtnRejectCancel.Text = "拒绝/撤消";
            this.rbtnRejectCancel.UseVisualStyleBackColor = false;
            this.rbtnRejectCancel.Click += new EventHandler(this.rbtn_Click);
            // 
            // rbtnCon
            // 
            this.rbtnCon.AutoSize = false;
            this.rbtnCon.BackColor = Color.FromArgb(15, 15, 15);
            this.rbtnCon.BackColorStyle = (RadioBtnStyleEnum)1;
            this.rbtnCon.Font = new Font("宋体", 9F);
            this.rbtnCon.Location = new Point(300, 1);
            this.rbtnCon.Margin = new Padding(0);
            this.rbtnCon.Name = "rbtnCon";
            this.rbtnCon.Padding = new Padding(11, 0, 5, 0);
            this.rbtnCon.RadioStyle = (ORadioButtonStyle)3;
            this.rbtnCon.Size = new Size(79, 35);
            this.rbtnCon.TabIndex = 3;
            this.rbtnCon.Tag = "3";
            this.rbtnCon.Text = "已完成";
            this.rbtnCon.UseVisualStyleBackColor = false;
            this.rbtnCon.Click += new EventHandler(this.rbtn_Click);
            // 
            // col_UnDealAmount
            // 
            this.col_UnDealAmount.Caption = "未成交数量";
            this.col_UnDealAmount.FieldName = "YB_UNDEAL_AMOUNT";
            this.col_UnDealAmount.IsCustomImageColumn = false;
            this.col_UnDealAmount.Name = "col_UnDealAmount";
            this.col_UnDealAmount.OptionsColumn.AllowEdit = false;
            this.col_UnDealAmount.Visible = true;
            this.col_UnDealAmount.VisibleIndex = 28;
            // 
            // col_UnEntrustAmount
            // 
            this.col_UnEntrustAmount.Caption = "未委托数量";
            this.col_UnEntrustAmount.FieldName = "YB_UNENTRUST_AMOUNT";
            this.col_UnEntrustAmount.IsCustomImageColumn = false;
            this.col_UnEntrustAmount.Name = "col_UnEntrustAmount";
            this.col_UnEntrustAmount.OptionsColumn.AllowEdit = false;
            this.col_UnEntrustAmount.Visible = true;
            this.col_UnEntrustAmount.VisibleIndex = 29;
            // 
            // col_TodayEntrustBalance
            // 
            this.col_TodayEntrustBalance.Caption = "当日委托金额";
            this.col_TodayEntrustBalance.FieldName = "YB_TODAY_ENTRUST_BALANCE";
            this.col_TodayEntrustBalance.IsCustomImageColumn = false;
            this.col_TodayEntrustBalance.Name = "col_TodayEntrustBalance";
            this.col_TodayEntrustBalance.OptionsColumn.AllowEdit = false;
            this.col_TodayEntrustBalance.Visible = true;
            this.col_TodayEntrustBalance.VisibleIndex = 30;
            // 
            // col_TodayDealBalance
            // 
            this.col_TodayDealBalance.Caption = "当日成交金额";
            this.col_TodayDealBalance.FieldName = "YB_TODAY_DEAL_BALANCE";
            this.col_TodayDealBalance.IsCustomImageColumn = false;
            this.col_TodayDealBalance.Name = "col_TodayDealBalance";
            this.col_TodayDealBalance.Visible = true;
            this.col_TodayDealBalance.VisibleIndex = 31;
            // 
            // PackageInsQueryPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlstIns);
            this.Controls.Add(this.lblOSeparateLabel5);
            this.Controls.Add(this.hsPanel1);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "PackageInsQueryPanel";
            this.Size = new Size(1366, 377);
            ((System.ComponentModel.ISupportInitialize)(this.tlstIns)).EndInit();
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
