/*
 * Hosts an order panel on the left and a preview panel on the right, under a money bar, and passes
 * events between them. OnLoad subscribes handlers so that order-panel events (preview, order,
 * risk, input change, asset change) call into the preview panel. Preview-panel events call back
 * into the order panel or refresh the money bar. The fund and asset ids in _fundId and _assertId
 * are shared state: they are seeded from the order panel at load, replaced on asset change, and
 * pushed to the money bar before each server refresh. A registered 30000 ms auto-run also calls
 * RefreshFund.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRITEREX.BaseControlWF;
using BRITEREX.Common;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.GlobalContext;
using BRITEREX.TaskWF;
using HSUCF.Controls;
using HSUCF.Controls.SplitContainer;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    [ToolboxItem(true)]
    public class PackageInsView : OUserControl
    {
        /// <summary>
        /// Zero means no fund is selected yet, and refreshMoneyBar then skips the server call.
        /// </summary>
        private int _fundId;
        private int _assertId;
        private IContainer components;
        private OPanel pnlTopMoneyBarPanel;
        private ComMoneyBarPanel moneyBar;
        private OSplitContainer oSplitContainer1;
        private OFlatButtonH20 btnSaveModel;
        private OFlatButtonH20 btnAddStock;
        private PackageInsPreviewPanel packageInsPreviewPanel1;
        private PackageInsOrderPanel packageInsOrderPanel1;

        public PackageInsView()
        {
            // In design mode InitializeComponent is skipped, so the child controls stay null;
            // OnLoad also returns early in that mode so it never touches them.
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            base.OnLoad(e);
            // InitLocalData runs before any handler is attached, so events it raises are not
            // handled by this view.
            moneyBar.IsIns = true;
            packageInsOrderPanel1.InitLocalData();
            packageInsOrderPanel1.AssetValueChanged += new PackageInsOrderPanel.AssetValueChangedEventHandler(packageInsOrderPanel1_AssetValueChanged);
            packageInsOrderPanel1.OrderPreView += new PackageInsOrderPanel.OrderPreViewEventHandler(packageInsOrderPanel1_OrderPreView);
            packageInsOrderPanel1.OrderClick += new PackageInsOrderPanel.OrderClickEventHandler(packageInsOrderPanel1_OrderClick);
            packageInsOrderPanel1.RiskClick += new PackageInsOrderPanel.OrderClickEventHandler(packageInsOrderPanel1_RiskClick);
            packageInsOrderPanel1.OrderInChange += new PackageInsOrderPanel.ChangeOrderInEventHandler(packageInsOrderPanel1_OrderInChange);

            packageInsPreviewPanel1.MoneyBarRefresh += new PackageInsPreviewPanel.MoneyBarRefreshEventHandler(packageInsPreviewPanel1_MoneyBarRefresh);
            packageInsPreviewPanel1.InsBalanceChange += new PackageInsPreviewPanel.InsBalanceChangeEventHandler(packageInsPreviewPanel1_InsBalanceChange);
            packageInsPreviewPanel1.ClearData += new PackageInsPreviewPanel.ClearDataEventHandler(packageInsPreviewPanel1_ClearData);
            packageInsPreviewPanel1.BtnOrderEnableChanged += new Action<bool>(packageInsPreviewPanel1_BtnOrderEnableChanged);

            // Read after InitLocalData, so the ids reflect the panel state that call leaves.
            _fundId = packageInsOrderPanel1.FundId;
            _assertId = packageInsOrderPanel1.AssertId;

            refreshMoneyBar();
            RegisterVisibleAutoRunHandler(new Action(RefreshFund), 30000, true);
        }

        void packageInsPreviewPanel1_BtnOrderEnableChanged(bool enable)
        {
            this.packageInsOrderPanel1.SetBtnOrderEnable(enable);
        }

        void packageInsPreviewPanel1_ClearData()
        {
            this.packageInsOrderPanel1.ClearPanelData();
        }

        [AutoRunGroup(AutoRunGroup.OnTimer)]
        public void RefreshFund()
        {
            // Returns before refreshMoneyBar, so the timer does not even reassign the bar's ids
            // while either id is zero.
            if (this._fundId == 0 || this._assertId == 0)
            {
                return;
            }
            refreshMoneyBar();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            if (this.Visible)
            {
                packageInsOrderPanel1.RefreshCustomModelList();
            }
        }

        void packageInsPreviewPanel1_InsBalanceChange(double insAmount)
        {
            this.packageInsOrderPanel1.InsBalanceChange(insAmount);
        }

        void packageInsOrderPanel1_RiskClick()
        {
            this.packageInsPreviewPanel1.RiskTrail();
        }

        void packageInsPreviewPanel1_MoneyBarRefresh()
        {
            this.refreshMoneyBar();
        }

        void packageInsOrderPanel1_OrderInChange(PackageInsOrderEntity orderIn)
        {
            this.packageInsPreviewPanel1.OrderInChange(orderIn);

            // HasData is cleared after the preview has already received the change, so the preview
            // sees the old flag state during OrderInChange.
            if (orderIn.ChangeType == NotifyChangeType.ChangeFund)
            {
                this.packageInsOrderPanel1.HasData = false;
            }
        }

        void packageInsOrderPanel1_OrderClick()
        {
            // Snapshots the money bar's current figures at click time and hands them to the
            // preview panel for the order.
            MoneyInfo info = new MoneyInfo();
            info.AvailableDeposit = this.moneyBar.AvailableDeposit;
            info.MoneyLimit = this.moneyBar.MoneyLimit;
            info.StockLimit = this.moneyBar.StockLimit;
            packageInsPreviewPanel1.OrderEvent(info);
        }

        void packageInsOrderPanel1_AssetValueChanged(RequestAsset e)
        {
            // Ignored when no asset or combination is chosen, or when the fund is zero. With
            // FundId 5, AssetId 0 and CombiId 7, the ids become 5 and 0, so refreshMoneyBar
            // updates the bar but makes no server call.
            if (e.AssetId == 0 && e.CombiId == 0)
            {
                return;
            }
            if (e.FundId == 0)
            {
                return;
            }

            this._fundId = e.FundId;
            this._assertId = e.AssetId;

            this.refreshMoneyBar();
        }

        public void refreshMoneyBar()
        {
            // The ids are assigned to the bar before the zero check, so the bar always holds the
            // current ids even when no refresh follows.
            moneyBar.FundNo = _fundId;
            moneyBar.AssetId = _assertId;
            if (_fundId == 0 || _assertId == 0)
            {
                return;
            }
            moneyBar.RefreshServer();
        }

        void packageInsOrderPanel1_OrderPreView(List<PackageInsPreviewModel> e, PackageInsOrderEntity orderEntity)
        {
            // Null or empty previews leave HasData and the preview panel unchanged.
            if (e == null || e.Count < 1)
            {
                return;
            }
            this.packageInsOrderPanel1.HasData = true;
            this.packageInsPreviewPanel1.LoadStockInfoes(e, orderEntity);
        }

        public void RefreshData()
        {
            this.packageInsPreviewPanel1.AttainFinanceEnableBalance(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added later dock first in WinForms, so the 40-pixel top panel claims its strip
        /// before the split container fills the rest. The left order panel is fixed at 320 pixels
        /// and cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTopMoneyBarPanel = new OPanel();
            this.moneyBar = new ComMoneyBarPanel();
            this.oSplitContainer1 = new OSplitContainer();
            this.packageInsPreviewPanel1 = new PackageInsPreviewPanel();
            this.btnSaveModel = new OFlatButtonH20();
            this.btnAddStock = new OFlatButtonH20();
            this.packageInsOrderPanel1 = new PackageInsOrderPanel();
            this.pnlTopMoneyBarPanel.SuspendLayout();
            ((ISupportInitialize)(this.oSplitContainer1)).BeginInit();
            this.oSplitContainer1.Panel1.SuspendLayout();
            this.oSplitContainer1.Panel2.SuspendLayout();
            this.oSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopMoneyBarPanel
            // 
            this.pnlTopMoneyBarPanel.Controls.Add(this.moneyBar);
            this.pnlTopMoneyBarPanel.Dock = DockStyle.Top;
            this.pnlTopMoneyBarPanel.Location = new Point(0, 0);
            this.pnlTopMoneyBarPanel.Name = StringTable.StringResources.GetString(5106);
            this.pnlTopMoneyBarPanel.Size = new Size(1300, 40);
            this.pnlTopMoneyBarPanel.TabIndex = 18;
            // 
            // moneyBar
            // 
            this.moneyBar.AssetId = 0;
            this.moneyBar.CapitalAccountId = 0;
            this.moneyBar.IsIns = true;
            this.moneyBar.CashType = '0';
            this.moneyBar.Dock = DockStyle.Top;
            this.moneyBar.Font = new Font(StringTable.StringResources.GetString(92), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.moneyBar.FundNo = 0;
            this.moneyBar.InAssetId = 0;
            this.moneyBar.IsCredit = true;
            this.moneyBar.Location = new Point(0, 0);
            this.moneyBar.Margin = new Padding(0);
            this.moneyBar.Name = StringTable.StringResources.GetString(5148);
            this.moneyBar.Size = new Size(1300, 39);
            this.moneyBar.TabIndex = 0;
            // 
            // oSplitContainer1
            // 
            this.oSplitContainer1._minSize = 0;
            this.oSplitContainer1.BackColor = Color.FromArgb(34, 34, 34);
            this.oSplitContainer1.Cursor = Cursors.Default;
            this.oSplitContainer1.Dock = DockStyle.Fill;
            this.oSplitContainer1.DoubleBuffered = true;
            this.oSplitContainer1.FixedPanel = FixedPanel.Panel1;
            this.oSplitContainer1.IsSplitterFixed = true;
            this.oSplitContainer1.Location = new Point(0, 40);
            this.oSplitContainer1.Margin = new Padding(0);
            this.oSplitContainer1.MouseHoverColor = Color.FromArgb(221, 221, 221);
            this.oSplitContainer1.MouseNoHoverColor = Color.Red;
            this.oSplitContainer1.Name = StringTable.StringResources.GetString(5168);
            this.oSplitContainer1.Panel1.Controls.Add(this.packageInsOrderPanel1);
            this.oSplitContainer1.Panel1MinSize = 320;
            this.oSplitContainer1.Panel2.Controls.Add(this.packageInsPreviewPanel1);
            this.oSplitContainer1.percentPanel1 = 0D;
            this.oSplitContainer1.Size = new Size(1300, 610);
            this.oSplitContainer1.SpliterPanelState = hsSpliterPanelState.Expanded;
            this.oSplitContainer1.SplitterDistance = 320;
            this.oSplitContainer1.SplitterWidth = 1;
            this.oSplitContainer1.TabIndex = 19;
            this.oSplitContainer1.TabStop = false;
            // 
            // packageInsPreviewPanel1
            // 
            this.packageInsPreviewPanel1.Dock = DockStyle.Fill;
            this.packageInsPreviewPanel1.Font = new Font(StringTable.StringResources.GetString(1058), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.packageInsPreviewPanel1.Location = new Point(0, 0);
            this.packageInsPreviewPanel1.Margin = new Padding(3, 4, 3, 4);
            this.packageInsPreviewPanel1.Name = StringTable.StringResources.GetString(5204);
            this.packageInsPreviewPanel1.Size = new Size(979, 610);
            this.packageInsPreviewPanel1.TabIndex = 0;
            this.packageInsPreviewPanel1.TabStop = false;
            // 
            // btnSaveModel
            // 
            this.btnSaveModel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSaveModel.DialogName = null;
            this.btnSaveModel.EButtonType = EButtonTypeH20.Normal;
            this.btnSaveModel.Location = new Point(885, 4);
            this.btnSaveModel.MenuName2 = null;
            this.btnSaveModel.MenuName3 = null;
            this.btnSaveModel.Name = StringTable.StringResources.GetString(5254);
            this.btnSaveModel.Size = new Size(68, 20);
            this.btnSaveModel.TabIndex = 131;
            this.btnSaveModel.Text = StringTable.StringResources.GetString(5282);
            // 
            // packageInsOrderPanel1
            // 
            this.packageInsOrderPanel1.Dock = DockStyle.Fill;
            this.packageInsOrderPanel1.Font = new Font(StringTable.StringResources.GetString(1058), 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.packageInsOrderPanel1.Location = new Point(0, 0);
            this.packageInsOrderPanel1.Margin = new Padding(3, 4, 3, 4);
            this.packageInsOrderPanel1.Name = StringTable.StringResources.GetString(5294);
            this.packageInsOrderPanel1.Size = new Size(320, 610);
            this.packageInsOrderPanel1.TabIndex = 1;
            // 
            // btnAddStock
            // 
            this.btnAddStock.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAddStock.DialogName = null;
            this.btnAddStock.EButtonType = EButtonTypeH20.Normal;
            this.btnAddStock.Location = new Point(805, 4);
            this.btnAddStock.MenuName2 = null;
            this.btnAddStock.MenuName3 = null;
            this.btnAddStock.Name = StringTable.StringResources.GetString(5340);
            this.btnAddStock.Size = new Size(68, 20);
            this.btnAddStock.TabIndex = 130;
            this.btnAddStock.Text = StringTable.StringResources.GetString(5366);
            // 
            // PackageInsView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.oSplitContainer1);
            this.Controls.Add(this.pnlTopMoneyBarPanel);
            this.Font = new Font(StringTable.StringResources.GetString(1058), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = StringTable.StringResources.GetString(5378);
            this.Size = new Size(1300, 650);
            this.pnlTopMoneyBarPanel.ResumeLayout(false);
            this.oSplitContainer1.Panel1.ResumeLayout(false);
            this.oSplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.oSplitContainer1)).EndInit();
            this.oSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
