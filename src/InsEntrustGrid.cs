/*
 * Shows entrust cache records for one instruction, optionally narrowed to one market and report
 * code, and leaves out any record whose EntrustStatus is an uppercase letter. The constructor
 * binds an empty list, builds a cache view controller over the RzrqEntrust table with a filter
 * lambda that reads insId, localMarketNo and localReportCode when it runs, then loads it. The
 * InsId and InsStockCache setters change those fields and refresh; the view also refreshes
 * whenever the control becomes visible. The row style handler colors the status name column by
 * status group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRITEREX.BizControlWF.GridControls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.GlobalContext;
using BRITEREX.ThemeWF.Skin;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 指令委托信息显示控件
    /// </summary>
    [Description("指令委托信息显示控件")]
    public partial class InsEntrustGrid : BRITEREX.BaseControlWF.OUserControl
    {
        OCacheViewController<InsEntrustViewModel, IRzrqEntrustCache> cacheView;

        /// <summary>
        /// Market -1 and an empty report code mean the filter checks instruction ID and status
        /// only.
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

                // Refreshes even for the same ID when a narrowing is set, so returning to InsId
                // widens the filter back to the whole instruction.
                if (insId != value || localReportCode != "" || localMarketNo != -1)
                {
                    insId = value;
                    localMarketNo = -1;
                    localReportCode = "";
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

                // Any change among instruction, report code and market triggers one refresh;
                // identical values are ignored.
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
        public InsEntrustGrid()
        {
            // Filter keeps a record only when char.IsUpper is false for its status, so digit and
            // lowercase codes pass; the sort places larger EntrustNo first.
            InitializeComponent();

            // 设置GridViewName
            gvInsEntrust.GridViewName = "com.alnonex.amfront." + this.Name;

            // 解决设计模式下的问题
            if (FormHelper.IsDesignMode()) return;

            // 取得客户端缓存读取器
            IClientCacheReader clientCacheReader = GContext.Get<IClientCacheReader>();


            // 初始化视图表格数据源
            this.gcInsEntrust.DataSource = new List<InsEntrustViewModel>();

            // 取得各种缓存表
            IRzrqEntrustCacheTable cacheEntrust = clientCacheReader.RzrqEntrust;

            // 初始化历史委托缓存视图
            this.cacheView =
                new OCacheViewController<InsEntrustViewModel, IRzrqEntrustCache>(
                    gcInsEntrust,                                            // 表格控件
                    cacheEntrust,                                      // 缓存表
                    paramIn => localMarketNo == -1 && localReportCode == "" ?
                         paramIn.CacheItem.InsId == insId && !char.IsUpper(paramIn.CacheItem.EntrustStatus) :
                        paramIn.CacheItem.InsId == insId &&
                        paramIn.MarketNo == localMarketNo &&
                        paramIn.CacheItem.ReportCode == localReportCode &&
                        !char.IsUpper(paramIn.CacheItem.EntrustStatus),        // 数据过滤函数(可选)
                    (data1, data2) => data1.EntrustNo >= data2.EntrustNo ? SortResult.Before : SortResult.After,
                    1000, false, true);  // 刷新毫秒数(可选,默认1000毫秒)

            // 载入视图
            cacheView.CacheViewLoad();
        }

        private void gvInsEntrust_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e == null)
                return;
            // Only the status name column is styled; other cells keep their default appearance.
            if (e.Column.FieldName != "entrustStatusName")
                return;
            // GetRow may yield something other than an InsEntrustViewModel for this handle, in
            // which case styling is skipped.
            InsEntrustViewModel item = gvInsEntrust.GetRow(e.RowHandle) as InsEntrustViewModel;
            if (item == null)
                return;

            // The font is set before the switch, so it applies to every status, including ones
            // with no color case.
            e.Appearance.Font = OSkinManager.FontPools.MicrosoftYaHei10;
            switch (item.EntrustStatus)
            {
                case '0':                   //'0' 未申报 
                case '1':                   //'1' 正报 
                case '2':                   //'2' 已申报 
                case '3':                   //'3' 已申报待撤 
                case '6':                   //'6' 已成交待撤 
                case '8':                   //'8' 撤单已成交待报 
                case 'a':                   //'a' 申报已成交待报
                    e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_正在进行中;
                    break;
                case '4':                   //'4' 已成交 
                case '7':                   //'7' 全部成交 
                    e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_完成;
                    break;
                case '5':                   //'5' 部撤 
                case '9':                   //'9' 已撤单 
                case 'c':                   //'c' 废单
                    e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                    break;
                // Status 'b', like any code not listed, keeps the default text color.
                case 'b':                   //'b' 未报已成交待撤
                    break;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Base call first so VisibleChanged subscribers are still raised.
            base.OnVisibleChanged(e);
            // In design mode the controller was never created.
            if (FormHelper.IsDesignMode()) return;
            // Refreshing on show brings in cache changes made while the control was hidden.
            if (Visible) cacheView.RefreshFromCache();
        }

        private void gcInsEntrust_RefreshData(object sender, EventArgs e)
        {
            if (RefreshData != null) RefreshData(sender, e);
        }

        /// <summary>
        /// 手工关闭
        /// </summary>
        public void Close()
        {
            // Releases the controller built in the constructor; the owner calls this explicitly.
            cacheView.Dispose();
        }
    }
}
