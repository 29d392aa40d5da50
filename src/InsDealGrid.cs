/*
 * Shows realdeal cache records for one instruction in a grid, optionally narrowed to a single
 * market and report code. The constructor binds an empty list and builds a cache view controller
 * over the RzrqRealdeal table whose filter lambda reads insId, localMarketNo and localReportCode
 * each time it runs. Setting InsId or InsStockCache rewrites those fields and calls
 * RefreshFromCache so the grid filters again. The grid's refresh event is passed on to RefreshData
 * subscribers, and Close releases the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.GlobalContext;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 指令成交委托显示控件
    /// </summary>
    [Description("指令成交委托显示控件")]
    public partial class InsDealGrid : BRITEREX.BaseControlWF.OUserControl
    {
        /// <summary>
        /// Created only outside design mode, so the InsId and InsStockCache setters return early in
        /// design mode rather than touch it.
        /// </summary>
        OCacheViewController<InsDealViewModel, IRzrqRealdealCache> cacheView;

        /// <summary>
        /// Filter state captured by the constructor's lambda; market -1 together with an empty
        /// report code means match on instruction ID alone.
        /// </summary>
        int insId = -1;
        string localReportCode = "";
        int localMarketNo = -1;

        /// <summary>
        /// 指令ID
        /// </summary>
        public int InsId
        {
            set
            {
                if (FormHelper.IsDesignMode()) return;

                // Also refreshes when the ID is unchanged but a market or report code narrowing is
                // active, e.g. insId 5 with market 1, then InsId = 5 clears the narrowing and
                // shows every deal of instruction 5.
                if (insId != value || localReportCode != "" || localMarketNo != -1)
                {
                    insId = value;
                    localReportCode = "";
                    localMarketNo = -1;
                    cacheView.RefreshFromCache();
                }
            }
        }

        /// <summary>
        /// 指令股票缓存
        /// </summary>
        public IEquityInsStockCache InsStockCache
        {
            set
            {
                if (FormHelper.IsDesignMode()) return;

                // Reloads only when at least one of the three keys differs, so setting the same
                // stock again causes no refresh.
                if (insId != value.InsId || localReportCode != value.ReportCode ||
                    localMarketNo != value.MarketNo)
                {
                    insId = value.InsId;
                    localReportCode = value.ReportCode;
                    localMarketNo = value.MarketNo;
                    cacheView.RefreshFromCache();
                }
            }
        }

        /// <summary>
        /// F5刷新事件
        /// </summary>
        [Category("杂项"), Description("F5刷新事件")]
        public event Action<Object, EventArgs> RefreshData;

        /// <summary>
        /// 构造方法
        /// </summary>
        public InsDealGrid()
        {
            // The filter lambda evaluates the fields at refresh time, not at construction, and the
            // sort puts the larger ConID first.
            InitializeComponent();

            // 设置GridViewName
            gvInsCon.GridViewName = "com.alnonex.amfront." + this.Name;

            // 解决设计模式下的问题
            if (FormHelper.IsDesignMode()) return;

            // 初始化视图表格数据源
            this.gcInsCon.DataSource = new List<InsDealViewModel>();

            // 取得成交缓存表
            IRzrqRealdealCacheTable cacheRealdeal = GContext.Get<IClientCacheReader>().RzrqRealdeal;

            // 初始化成交缓存视图
            this.cacheView =
                new OCacheViewController<InsDealViewModel, IRzrqRealdealCache>(
                    gcInsCon,                                          // 表格控件
                    cacheRealdeal,                                     // 缓存表
                    paramIn => localMarketNo == -1 && localReportCode == "" ?
                        paramIn.CacheItem.InsId == insId :
                        paramIn.CacheItem.InsId == insId &&
                        paramIn.CacheItem.MarketNo == localMarketNo &&
                        paramIn.CacheItem.ReportCode == localReportCode,   // 数据过滤函数(可选)
                    (data1, data2) => data1.ConID > data2.ConID ? SortResult.Before : SortResult.After,
                    1000, false, true);  // 刷新毫秒数(可选,默认1000毫秒)

            // 载入视图
            cacheView.CacheViewLoad();
        }

        void gvInsCon_ImageCellCustomImage(object sender, BRITEREX.BizControlWF.GridControls.ImageCellCustomImageArgs e)
        {
        }

        private void gcInsCon_RefreshData(object sender, EventArgs e)
        {
            // Without subscribers the grid's refresh does nothing further.
            if (RefreshData != null) RefreshData(sender, e);
        }

        /// <summary>
        /// 手工关闭
        /// </summary>
        public void Close()
        {
            cacheView.Dispose();
        }
    }
}
