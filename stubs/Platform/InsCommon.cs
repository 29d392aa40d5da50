// Stand-in for the terminal's shared instruction controls (BRITEREX.Menu.Ins.Common): the detail
// panel and the risk, approval and operation-log grids of one instruction.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.GlobalContext;

namespace BRITEREX.Menu.Ins.Common
{
    public enum InsBusinessCacheType { 类型1, 类型2 }

    /// <summary>Caption and value of each [InsDetail] item of DataSourceType for DataSource.</summary>
    public class InsDetailPanel : UserControl
    {
        readonly DataGridView items = new DataGridView
        {
            Name = "items", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false
        };
        object dataSource;

        public InsDetailPanel()
        {
            items.Columns.Add("caption", "");
            items.Columns.Add("value", "");
            Controls.Add(items);
        }

        public Type DataSourceType { get; set; }

        /// <summary>A parent row shows "--" for its price.</summary>
        public bool IsParentRow { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        /// <summary>Reads the items of DataSource again.</summary>
        public void RefreshDataSource()
        {
            items.Rows.Clear();
            if (dataSource == null || DataSourceType == null) return;
            foreach (var property in DataSourceType.GetProperties())
            {
                var detail = property.GetCustomAttribute<InsDetailAttribute>();
                if (detail == null || !detail.Visible) continue;
                var value = property.GetValue(dataSource);
                var text = IsParentRow && property.Name == "InsPrice" ? "--"
                         : detail.Format != null ? string.Format(detail.Format, value) : Convert.ToString(value);
                items.Rows.Add(detail.Caption, text);
            }
        }
    }

    /// <summary>A grid of one instruction's rows of a cache table; InsId -1 shows none.</summary>
    public abstract class InsRowsGrid<TVM, TCache> : UserControl where TVM : CacheViewModel<TCache>, new()
    {
        protected int insId = -1;
        readonly OCacheViewController<TVM, TCache> cacheView;

        protected InsRowsGrid(ICacheTable<TCache> table)
        {
            var grid = new OGridControl { Dock = DockStyle.Fill, MainView = new OGridView() };
            Controls.Add(grid);
            cacheView = new OCacheViewController<TVM, TCache>(grid, table, Accepts, (a, b) => SortResult.Before, 1000, false, true);
            cacheView.CacheViewLoad();
        }

        protected abstract bool Accepts(TVM row);

        public int InsId
        {
            set
            {
                insId = value;
                OnFilterChanged();
                Reload();
            }
        }

        protected virtual void OnFilterChanged() { }

        protected void Reload() => cacheView.RefreshFromCache();

        public void Close() => cacheView.Dispose();
    }

    public class InsRiskRow : CacheViewModel<IEquityInsRiskCache>
    {
        [DisplayName("指令序号")] public int InsId => CacheItem.InsId;
        [DisplayName("证券代码")] public string ReportCode => CacheItem.ReportCode;
        [DisplayName("风险类别")] public string RiskName => CacheItem.RiskName;
        [DisplayName("风险信息")] public string RiskInfo => CacheItem.RiskInfo;
        public override void SetValue() { }
    }

    /// <summary>The risk rows of an instruction; InsStockCache narrows them to that leg's security.</summary>
    public class InsRiskGrid : InsRowsGrid<InsRiskRow, IEquityInsRiskCache>
    {
        IEquityInsStockCache leg;

        public InsRiskGrid() : base(GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityInsRisk) { }

        public InsBusinessCacheType InsRiskType { get; set; }

        public IEquityInsStockCache InsStockCache
        {
            set
            {
                insId = value.InsId;
                leg = value;
                Reload();
            }
        }

        protected override void OnFilterChanged() => leg = null;

        protected override bool Accepts(InsRiskRow row) =>
            row.CacheItem.InsId == insId && (leg == null || (row.CacheItem.MarketNo == leg.MarketNo && row.CacheItem.ReportCode == leg.ReportCode));
    }

    public class InsApproveRow : CacheViewModel<IInsApproveResultCache>
    {
        [DisplayName("审批人")] public string Operator => GContext.Get<BRITEREX.Cache.IClientCacheReader>().Operator.GetPK(CacheItem.OperatorNo).OperatorName;
        [DisplayName("审批结果")] public string ApproveStatus => CacheItem.ApproveStatus;
        [DisplayName("审批时间")] public string ApproveTime => CacheItem.ApproveDate.ToString("yyyy-MM-dd") + " " + CacheItem.ApproveTime.ToString(@"hh\:mm\:ss");
        [DisplayName("审批意见")] public string Remark => CacheItem.Remark;
        public override void SetValue() { }
    }

    public class InsApproveFlowGrid : InsRowsGrid<InsApproveRow, IInsApproveResultCache>
    {
        public InsApproveFlowGrid() : base(GContext.Get<BRITEREX.Cache.IClientCacheReader>().InsApproveResult) { }

        protected override bool Accepts(InsApproveRow row) => row.CacheItem.InsId == insId;
    }

    public class InsOperationRow : CacheViewModel<IEquityInsOperationCache>
    {
        [DisplayName("操作类型")] public string OpType => GContext.Get<BRITEREX.Cache.IClientCacheReader>().Dictionary.GetPK(InsOperationLogGrid.OpTypeDictionary, CacheItem.InsOpType.ToString()).SubDicName;
        [DisplayName("操作员")] public string Operator => GContext.Get<BRITEREX.Cache.IClientCacheReader>().Operator.GetPK(CacheItem.OperatorNo).OperatorName;
        [DisplayName("操作时间")] public string OperateTime => CacheItem.OperateDate.ToString("yyyy-MM-dd") + " " + CacheItem.OperateTime.ToString(@"hh\:mm\:ss");
        [DisplayName("备注")] public string Remark => CacheItem.Remark;
        public override void SetValue() { }
    }

    public class InsOperationLogGrid : InsRowsGrid<InsOperationRow, IEquityInsOperationCache>
    {
        /// <summary>The dictionary of operation types.</summary>
        public const int OpTypeDictionary = 310010;

        public InsOperationLogGrid() : base(GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityInsOperation) { }

        public InsBusinessCacheType InsOperationType { get; set; }

        protected override bool Accepts(InsOperationRow row) => row.CacheItem.InsId == insId;
    }
}
