// Stand-in for the terminal's margin basket panels (BRITEREX.BizControl.Rzrq): small but real panels
// over the stand-in server (money bar, basket order, preview and template panels).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BRITEREX.BaseControlWF;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Cache.Service;
using BRITEREX.Common;
using BRITEREX.GlobalContext;
using Newtonsoft.Json.Linq;

namespace BRITEREX.BizControl.Rzrq
{
    public enum NotifyChangeType { ChangeFund, ChangeModel }

    public class MoneyInfo
    {
        public double AvailableDeposit { get; set; }
        public double MoneyLimit { get; set; }
        public double StockLimit { get; set; }
    }

    public class RequestAsset
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
    }

    public class PackageInsOrderEntity : RequestAsset
    {
        public int ModelId { get; set; }
        public int Copies { get; set; }
        public NotifyChangeType ChangeType { get; set; }
    }

    /// <summary>One line of a basket preview.</summary>
    public class PackageInsPreviewModel
    {
        [Browsable(false)] public int MarketNo { get; set; }
        [DisplayName("证券代码")] public string ReportCode { get; set; }
        [DisplayName("证券名称")] public string StockName { get; set; }
        [Browsable(false)] public int StockType { get; set; }
        [Browsable(false)] public int EntrustDirection { get; set; }
        [DisplayName("数量")] public double Amount { get; set; }
        [DisplayName("价格")] public double Price { get; set; }
        [DisplayName("金额")] public double Balance { get; set; }
        [DisplayName("风控试算")] public string RiskResult { get; set; }
    }

    static class Panels
    {
        public static TradingServer Server => GContext.Get<TradingServer>();

        public static Label AddLabel(Control parent, string name)
        {
            var label = new Label { Name = name, AutoSize = true, Margin = new Padding(6) };
            parent.Controls.Add(label);
            return label;
        }
    }

    /// <summary>The available deposit, money limit and stock limit of FundNo/AssetId.</summary>
    public class ComMoneyBarPanel : OUserControl
    {
        readonly Label deposit, moneyLimit, stockLimit;

        public ComMoneyBarPanel()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(bar);
            deposit = Panels.AddLabel(bar, "lblAvailableDeposit");
            moneyLimit = Panels.AddLabel(bar, "lblMoneyLimit");
            stockLimit = Panels.AddLabel(bar, "lblStockLimit");
        }

        public int FundNo { get; set; }
        public int AssetId { get; set; }
        public int CapitalAccountId { get; set; }
        public int InAssetId { get; set; }
        public char CashType { get; set; }
        public bool IsIns { get; set; }
        public bool IsCredit { get; set; }
        public double AvailableDeposit { get; private set; }
        public double MoneyLimit { get; private set; }
        public double StockLimit { get; private set; }

        /// <summary>Loads and shows the figures of FundNo/AssetId.</summary>
        public void RefreshServer()
        {
            var money = Panels.Server.AssetMoney(FundNo, AssetId);
            AvailableDeposit = money == null ? 0 : (double)money["AvailableDeposit"];
            MoneyLimit = money == null ? 0 : (double)money["MoneyLimit"];
            StockLimit = money == null ? 0 : (double)money["StockLimit"];
            deposit.Text = Panels.Server.Text("AvailableDeposit") + AvailableDeposit.ToString("N2");
            moneyLimit.Text = Panels.Server.Text("MoneyLimit") + MoneyLimit.ToString("N2");
            stockLimit.Text = Panels.Server.Text("StockLimit") + StockLimit.ToString("N2");
        }
    }

    /// <summary>Fund, asset, basket template and copies of a basket; preview, order and risk-check buttons.</summary>
    public class PackageInsOrderPanel : OUserControl
    {
        public delegate void AssetValueChangedEventHandler(RequestAsset e);
        public delegate void OrderPreViewEventHandler(List<PackageInsPreviewModel> e, PackageInsOrderEntity orderEntity);
        public delegate void OrderClickEventHandler();
        public delegate void ChangeOrderInEventHandler(PackageInsOrderEntity orderIn);

        readonly ComboBox fund = new ComboBox { Name = "cmbFund", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        readonly ComboBox asset = new ComboBox { Name = "cmbAsset", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        readonly ComboBox model = new ComboBox { Name = "cmbModel", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        readonly NumericUpDown copies = new NumericUpDown { Name = "numCopies", Minimum = 1, Maximum = 100000, Value = 1 };
        readonly Button preview = new Button { Name = "btnPreview", AutoSize = true };
        readonly Button order = new Button { Name = "btnOrder", Enabled = false, AutoSize = true };
        readonly Button risk = new Button { Name = "btnRisk", AutoSize = true };
        readonly Label balance;
        bool loading;

        public event AssetValueChangedEventHandler AssetValueChanged;
        public event OrderPreViewEventHandler OrderPreView;
        public event OrderClickEventHandler OrderClick;
        public event OrderClickEventHandler RiskClick;
        public event ChangeOrderInEventHandler OrderInChange;

        class Item
        {
            public int Id;
            public string Text { get; set; }
        }

        public PackageInsOrderPanel()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, ForeColor = System.Drawing.Color.Gainsboro };
            Controls.Add(panel);
            panel.Controls.AddRange(new Control[] { fund, asset, model, copies, preview, order, risk });
            balance = Panels.AddLabel(panel, "lblBasketBalance");
            fund.SelectedIndexChanged += (s, e) => { if (!loading) { fillAssets(); changed(); } };
            asset.SelectedIndexChanged += (s, e) => { if (!loading) changed(); };
            preview.Click += (s, e) => previewBasket();
            order.Click += (s, e) => OrderClick?.Invoke();
            risk.Click += (s, e) => RiskClick?.Invoke();
        }

        public int FundId => (fund.SelectedItem as Item)?.Id ?? 0;
        public int AssertId => (asset.SelectedItem as Item)?.Id ?? 0;
        public bool HasData { get; set; }

        /// <summary>Fills the fund and asset choices from the cache and selects the first.</summary>
        public void InitLocalData()
        {
            preview.Text = Panels.Server.Text("Preview");
            order.Text = Panels.Server.Text("Order");
            risk.Text = Panels.Server.Text("RiskTrial");
            loading = true;
            fund.Items.Clear();
            foreach (var row in GContext.Get<BRITEREX.Cache.IClientCacheReader>().Fund.Rows)
                fund.Items.Add(new Item { Id = row.FundId, Text = row.FundName });
            if (fund.Items.Count > 0) fund.SelectedIndex = 0;
            fillAssets();
            loading = false;
            RefreshCustomModelList();
        }

        void fillAssets()
        {
            var wasLoading = loading;
            loading = true;
            asset.Items.Clear();
            foreach (var row in GContext.Get<BRITEREX.Cache.IClientCacheReader>().Asset.Rows.Where(a => a.FundId == FundId))
                asset.Items.Add(new Item { Id = row.AssetId, Text = row.AssetName });
            if (asset.Items.Count > 0) asset.SelectedIndex = 0;
            loading = wasLoading;
        }

        int combiId => GContext.Get<BRITEREX.Cache.IClientCacheReader>().Combi.Find(c => c.AssetId == AssertId)?.CombiId ?? 0;

        PackageInsOrderEntity entity(NotifyChangeType type) => new PackageInsOrderEntity
        {
            FundId = FundId, AssetId = AssertId, CombiId = combiId, ModelId = (model.SelectedItem as Item)?.Id ?? 0, Copies = (int)copies.Value, ChangeType = type
        };

        void changed()
        {
            AssetValueChanged?.Invoke(new RequestAsset { FundId = FundId, AssetId = AssertId, CombiId = combiId });
            OrderInChange?.Invoke(entity(NotifyChangeType.ChangeFund));
        }

        /// <summary>Reloads the basket templates of the server.</summary>
        public void RefreshCustomModelList()
        {
            var selected = (model.SelectedItem as Item)?.Id;
            model.Items.Clear();
            foreach (var row in Panels.Server.Snapshot("BasketTemplate"))
                model.Items.Add(new Item { Id = (int)row["ModelId"], Text = (string)row["ModelName"] });
            var keep = model.Items.Cast<Item>().FirstOrDefault(i => i.Id == selected);
            if (keep != null) model.SelectedItem = keep;
            else if (model.Items.Count > 0) model.SelectedIndex = 0;
        }

        /// <summary>One preview line per template line: amount times copies, price, balance.</summary>
        void previewBasket()
        {
            var order = entity(NotifyChangeType.ChangeModel);
            var stocks = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Stock;
            var lines = Panels.Server.Snapshot("BasketTemplateStock").Where(s => (int)s["ModelId"] == order.ModelId).Select(s =>
            {
                var amount = (double)s["Amount"] * order.Copies;
                return new PackageInsPreviewModel
                {
                    MarketNo = (int)s["MarketNo"], ReportCode = (string)s["ReportCode"], StockType = (int)s["StockType"],
                    StockName = stocks.GetPK((string)s["ReportCode"], (int)s["MarketNo"]).StockName,
                    EntrustDirection = (int)s["EntrustDirection"], Amount = amount, Price = (double)s["Price"], Balance = amount * (double)s["Price"]
                };
            }).ToList();
            OrderPreView?.Invoke(lines, order);
        }

        public void SetBtnOrderEnable(bool enable) => order.Enabled = enable;

        public void InsBalanceChange(double insBalance) => balance.Text = Panels.Server.Text("BasketBalance") + insBalance.ToString("N2");

        public void ClearPanelData()
        {
            balance.Text = "";
            order.Enabled = false;
            HasData = false;
        }
    }

    /// <summary>The lines of a basket; places it at the server or has the server check it.</summary>
    public class PackageInsPreviewPanel : OUserControl
    {
        public delegate void MoneyBarRefreshEventHandler();
        public delegate void InsBalanceChangeEventHandler(double insBalance);
        public delegate void ClearDataEventHandler();

        /// <summary>The buy directions, whose balance the available deposit must cover.</summary>
        public static readonly int[] BuyDirections = { 1, 61 };

        readonly OGridControl grid = new OGridControl { Name = "grdPreview", Dock = DockStyle.Fill, MainView = new OGridView() };
        readonly Label finance;
        List<PackageInsPreviewModel> lines = new List<PackageInsPreviewModel>();
        PackageInsOrderEntity order;

        public event MoneyBarRefreshEventHandler MoneyBarRefresh;
        public event InsBalanceChangeEventHandler InsBalanceChange;
        public event ClearDataEventHandler ClearData;
        public event Action<bool> BtnOrderEnableChanged;

        public PackageInsPreviewPanel()
        {
            Controls.Add(grid);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, ForeColor = System.Drawing.Color.Gainsboro };
            Controls.Add(top);
            finance = Panels.AddLabel(top, "lblFinanceEnableBalance");
        }

        void show(List<PackageInsPreviewModel> shown)
        {
            lines = shown;
            grid.DataSource = null;
            grid.DataSource = shown;
        }

        public void LoadStockInfoes(List<PackageInsPreviewModel> shown, PackageInsOrderEntity orderEntity)
        {
            order = orderEntity;
            show(shown);
            InsBalanceChange?.Invoke(shown.Sum(l => l.Balance));
            BtnOrderEnableChanged?.Invoke(true);
        }

        /// <summary>Refuses a basket whose buy balance passes the available deposit, else places it.</summary>
        public void OrderEvent(MoneyInfo money)
        {
            if (order == null || lines.Count == 0) return;
            if (lines.Where(l => BuyDirections.Contains(l.EntrustDirection)).Sum(l => l.Balance) > money.AvailableDeposit)
            {
                OMsgBoxUtility.ShowTips(FindForm(), Panels.Server.Text("OverAvailableDeposit"));
                return;
            }
            Panels.Server.PlaceBasket(order.FundId, order.AssetId, order.CombiId, lines.Select(l => new JObject
            {
                ["MarketNo"] = l.MarketNo, ["ReportCode"] = l.ReportCode, ["StockType"] = l.StockType, ["EntrustDirection"] = l.EntrustDirection,
                ["InsAmount"] = l.Amount, ["InsPrice"] = l.Price, ["InsBalance"] = l.Balance
            }).ToList());
            show(new List<PackageInsPreviewModel>());
            BtnOrderEnableChanged?.Invoke(false);
            ClearData?.Invoke();
            MoneyBarRefresh?.Invoke();
        }

        /// <summary>Has the server check each line against the asset's limits and shows the outcome per line.</summary>
        public void RiskTrail()
        {
            if (order == null || lines.Count == 0) return;
            var results = Panels.Server.RiskCheck(order.FundId, order.AssetId, lines.Select(l => l.Balance).ToList());
            for (int i = 0; i < lines.Count; i++) lines[i].RiskResult = results[i];
            show(lines);
        }

        /// <summary>Loads and shows the asset's financing balance.</summary>
        public void AttainFinanceEnableBalance(bool fromServer)
        {
            if (order == null) return;
            var money = Panels.Server.AssetMoney(order.FundId, order.AssetId);
            finance.Text = Panels.Server.Text("FinanceEnableBalance") + (money == null ? 0 : (double)money["FinanceEnableBalance"]).ToString("N2");
        }

        /// <summary>A fund change clears the lines.</summary>
        public void OrderInChange(PackageInsOrderEntity orderIn)
        {
            order = orderIn;
            if (orderIn.ChangeType == NotifyChangeType.ChangeFund) show(new List<PackageInsPreviewModel>());
        }
    }

    /// <summary>The server's basket templates and the selected one's stocks within the stock type and market limits.</summary>
    public class PackageMouldPanel : OUserControl
    {
        public class TemplateRow
        {
            [Browsable(false)] public int ModelId { get; set; }
            [DisplayName("模板名称")] public string ModelName { get; set; }
        }

        public class TemplateStockRow
        {
            [DisplayName("证券代码")] public string ReportCode { get; set; }
            [DisplayName("证券名称")] public string StockName { get; set; }
            [DisplayName("交易市场")] public string Market { get; set; }
            [DisplayName("委托方向")] public string Direction { get; set; }
            [DisplayName("数量")] public double Amount { get; set; }
            [DisplayName("价格")] public double Price { get; set; }
        }

        readonly OGridControl models = new OGridControl { Name = "grdModel", Dock = DockStyle.Left, Width = 300, MainView = new OGridView() };
        readonly OGridControl stocks = new OGridControl { Name = "grdDetail", Dock = DockStyle.Fill, MainView = new OGridView() };
        readonly Timer timer = new Timer();
        int refreshInterval;

        public PackageMouldPanel()
        {
            Controls.Add(stocks);
            Controls.Add(models);
            models.SelectionChanged += (s, e) => showStocks();
            timer.Tick += (s, e) => { if (Visible) reload(); };
            Disposed += (s, e) => timer.Dispose();
        }

        public List<int> StockTypeLimit { get; set; } = new List<int>();

        /// <summary>The number of the dictionary that lists the allowed markets.</summary>
        public string MarketLimit { get; set; }

        public bool AllowPGPZ { get; set; }
        public string ModelGridViewName { get; set; }
        public string DetailGridViewName { get; set; }

        /// <summary>Reload period in ms; setting it loads the templates and starts the reload.</summary>
        public int RefreshInterval
        {
            get { return refreshInterval; }
            set
            {
                refreshInterval = value;
                timer.Interval = value;
                reload();
                timer.Start();
            }
        }

        int selectedModel => (models.CurrentRow?.DataBoundItem as TemplateRow)?.ModelId ?? -1;

        void reload()
        {
            var keep = selectedModel;
            var rows = Panels.Server.Snapshot("BasketTemplate").Select(r => new TemplateRow { ModelId = (int)r["ModelId"], ModelName = (string)r["ModelName"] }).ToList();
            models.DataSource = rows;
            var at = rows.FindIndex(r => r.ModelId == keep);
            if (at > 0 && models.Columns.Count > 0) models.CurrentCell = models.Rows[at].Cells[models.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            showStocks();
        }

        void showStocks()
        {
            var cache = GContext.Get<BRITEREX.Cache.IClientCacheReader>();
            var markets = cache.Dictionary.Rows.Where(d => Convert.ToString(d.DicNo) == MarketLimit).Select(d => d.SubDicNo).ToList();
            var model = selectedModel;
            stocks.DataSource = Panels.Server.Snapshot("BasketTemplateStock")
                .Where(s => (int)s["ModelId"] == model && StockTypeLimit.Contains((int)s["StockType"]) && markets.Contains((string)s["MarketNo"]))
                .Select(s => new TemplateStockRow
                {
                    ReportCode = (string)s["ReportCode"], StockName = cache.Stock.GetPK((string)s["ReportCode"], (int)s["MarketNo"]).StockName,
                    Market = cache.Market.GetPK((int)s["MarketNo"]).MarketName, Direction = cache.EntrustDirectionDefine.GetPK((int)s["EntrustDirection"]).EntrustDirectionName,
                    Amount = (double)s["Amount"], Price = (double)s["Price"]
                }).ToList();
        }
    }
}
