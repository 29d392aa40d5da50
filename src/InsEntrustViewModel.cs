/*
 * Turns one instruction entrust record from the client cache into a grid row. Each column is a
 * read-only property, and its attributes set the header, width, colour, number format and
 * visibility. Numeric and code fields are read from CacheItem on every access. Display names for
 * status, direction, price type, fund, asset and combination are looked up through the shared
 * IClientCacheReader and stored in fields. Quantity columns use StockCache and EtfCache, so some
 * rows show the amount divided by an ETF report unit instead of the raw amount.
 */
using System;
using System.Collections.Generic;
using BRITEREX.Menu.Ins.Common;
using BRITEREX.EquityCommon;
using BRITEREX.GlobalContext;
using BRITEREX.Cache;
using BRITEREX.Common.Log;
using System.ComponentModel;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.ThemeWF.Skin;
using BRITEREX.Common;
using BRITEREX.Cache.EquityCache;
using IClientCacheReader = BRITEREX.Cache.IClientCacheReader;


namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// The generic argument makes CacheItem an IRzrqEntrustCache, and every column below is derived
    /// from that item or from lookups keyed by its fields.
    /// </summary>
    public class InsEntrustViewModel : CacheViewModel<IRzrqEntrustCache>
    {
        #region 变量定义
        /// <summary>
        /// 证券名称
        /// </summary>
        private string stockName;
        /// <summary>
        /// 委托方向
        /// </summary>
        private string directStr;
        /// <summary>
        /// 价格类型
        /// </summary>
        private string priceTypeStr;
        /// <summary>
        /// 产品名称
        /// </summary>
        private string fundName;
        /// <summary>
        /// 单元名称
        /// </summary>
        private string assetName;
        /// <summary>
        /// 组合名称
        /// </summary>
        private string combiName;
        /// <summary>
        /// 旧的委托状态
        /// </summary>
        private char _oldEntrustStatus;
        /// <summary>
        /// 委托状态名称
        /// </summary>
        private string _entrustStatusName;
     
        /// <summary>
        /// 本地ETF缓存对象
        /// </summary>
        private IEtfBaseInfoQueryCache _etfCache;
        /// <summary>
        /// 证券缓存对象
        /// </summary>
        private IStockCache localStockCache;
        #endregion

        #region 表格显示属性及方法
        
        #region 隐藏属性
        /// <summary>
        /// 指令委托缓存实体
        /// </summary>
        [DisplayName("指令委托缓存实体对象")]
        [Browsable(false)]
        public IRzrqEntrustCache InsEntrustModel
        {
            get
            {
                // Column getters read through this property, so each value reflects the cache item
                // at the moment the grid reads it and nothing is copied.
                return CacheItem;
            }
        }

        #endregion

        #region 显示行属性
        /// <summary>
        /// 指令序号
        /// </summary>
        [ColumnWidth(70), DisplayName("指令序号")]
        [ColumnFont(true)]
        [Browsable(true)]
        public int InsID
        {
            get
            {
                return InsEntrustModel.InsId;
            }
        }

        /// <summary>
        /// 母单编号
        /// </summary>
        [ColumnFont(true)]
        [DisplayName("母单编号")]
        [ColumnWidth(70)]
        [Browsable(true)]
        public int BasketNo
        {
            get
            {
                return InsEntrustModel.BatchSerialNo;
            }
        }


        /// <summary>
        /// 委托序号
        /// </summary>
        [ColumnWidth(70)]
        [Browsable(true)]
        [ColumnFont(true)]
        [DisplayName("委托序号")]
        public int EntrustNo
        {
            get
            {
                return InsEntrustModel.EntrustSerialNo;
            }
        }

        /// <summary>
        /// 委托状态
        /// </summary>
        [Browsable(false)]
        public Char EntrustStatus
        {
            get
            {
                return InsEntrustModel.EntrustStatus;
            }
        }

        /// <summary>
        /// 委托状态
        /// </summary>
        [DisplayName("委托状态")]
        [ColumnWidth(70)]
        [Browsable(true)]
        public string EntrustStatusName
        {
            get
            {
                // The name is fetched again whenever the current status differs from
                // _oldEntrustStatus or no name is stored yet. Otherwise the stored text is
                // returned without a dictionary call.
                if (_oldEntrustStatus != InsEntrustModel.EntrustStatus 
                || string.IsNullOrEmpty(_entrustStatusName))
                {
                    // The status char is turned into a one-character string key for dictionary
                    // 40102, and SubDicName is read straight off the GetPK result.
                    _entrustStatusName = GContext.Get<IClientCacheReader>().Dictionary.GetPK(40102,
                                                                                             InsEntrustModel.EntrustStatus.ToString(), false).SubDicName;
                }
                return _entrustStatusName;
            }
        }


        
        /// <summary>
        /// 市场代码
        /// </summary>
        [DisplayName("交易市场编号")]
        [Browsable(false)]
        public int MarketNo
        {
            get
            {
                return InsEntrustModel.MarketNo;
            }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        [ColumnColor(OSkinManager.ColorSetEnum.NO4)]
        [ColumnFont(true)]
        [DisplayName("证券代码")]
        [ColumnWidth(80)]
        public string StockCode
        {
            get
            {
                return InsEntrustModel.ReportCode;
            }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        [ColumnColor(OSkinManager.ColorSetEnum.NO3)]
        [ColumnWidth(80)]
        [DisplayName("证券名称")]
        public string StockName
        {
            get
            {
                // Loaded once from StockCache. Because the test is IsNullOrWhiteSpace, a blank
                // name coming back from the cache is looked up again on the next read.
                if (string.IsNullOrWhiteSpace(stockName))
                {
                    stockName = StockCache.StockName;
                }
                return stockName;
            }
        }

        /// <summary>
        /// 委托方向
        /// </summary>
        [ColumnWidth(70)]
        [Browsable(false)]
        [DisplayName("委托方向")]
        public int EntrustDirect
        {
            get
            {
                return InsEntrustModel.EntrustDirection;
            }
        }

        /// <summary>
        /// 委托方向
        /// </summary>
        [ColumnWidth(80)]
        [EntrustDirectionCellColor("EntrustDirect")]
        [Browsable(true)]
        [DisplayName("委托方向")]
        public string DirectStr
        {
            get
            {
                if (string.IsNullOrWhiteSpace(directStr))
                {
                    // EntrustDirect is converted to its decimal string as the key into dictionary
                    // 610403. After a non-blank name is stored, it is returned as is, even if the
                    // direction on the cache item later changes.
                    directStr = GContext.Get<IClientCacheReader>().Dictionary.GetPK(610403, EntrustDirect.ToString(), false).SubDicName;
                }
                return directStr;
            }
        }

        /// <summary>
        /// 委托数量
        /// </summary>
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.NO9)]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:N0}")]
        [DisplayName("委托数量")]
        [Browsable(true)]
        public double EntrustValue
        {
            get
            {
                //ETF申购赎回用份额
                if (CommFunc.NeedEntrustByCombo(StockCache.StockType, InsEntrustModel.EntrustDirection))
                {
                    // This branch is taken when CommFunc.NeedEntrustByCombo accepts the stock type
                    // and direction. If the ETF record is missing, null-like, or has a zero
                    // EtfReportUnit, the result is 0 and no division is done. For example, an
                    // EntrustAmount of 1,000,000 with a report unit of 500,000 shows as 2.
                    if (null == EtfCache || EtfCache.IsNull() || EtfCache.EtfReportUnit == 0)
                        return 0;
                    else
                        return InsEntrustModel.EntrustAmount / EtfCache.EtfReportUnit;
                }
                else
                    return InsEntrustModel.EntrustAmount;
            }
        }

        /// <summary>
        /// 价格类型
        /// </summary>
        [ColumnWidth(70)]
        [Browsable(false)]
        [DisplayName("价格类型")]
        public char PriceType
        {
            get
            {
                return InsEntrustModel.EntrustPriceType;
            }
        }

        /// <summary>
        /// 价格类型
        /// </summary>
        [DisplayName("价格类型")]
        [Browsable(true)]
        [ColumnWidth(80)]
        public string PriceTypeStr
        {
            get
            {
                if (string.IsNullOrWhiteSpace(priceTypeStr))
                {
                    priceTypeStr = GContext.Get<IClientCacheReader>().Dictionary.GetPK(610088, PriceType.ToString(), false).SubDicName;
                }
                return priceTypeStr;
            }
        }

        /// <summary>
        /// 委托价格
        /// </summary>
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.NO5)]
        [DisplayName("委托价格")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:N3}")]
        public double EntrustPrice
        {
            get
            {
                return InsEntrustModel.EntrustPrice;
            }
        }

        /// <summary>
        /// 成交数量
        /// </summary>
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [Browsable(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.NO9)]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:N0}")]
        [DisplayName("成交数量")]
        public double ConValue
        {
            get
            {
                //ETF申购赎回用份额
                if (CommFunc.NeedEntrustByCombo(StockCache.StockType, InsEntrustModel.EntrustDirection))
                {
                    // The unit rule here matches EntrustValue, but it divides the dealt amount.
                    // For example, a TotalDealAmount of 500,000 with a report unit of 500,000
                    // shows as 1. Without the branch, the raw dealt amount is shown.
                    if (null == EtfCache || EtfCache.IsNull() || EtfCache.EtfReportUnit == 0)
                        return 0;
                    else
                        return InsEntrustModel.TotalDealAmount / EtfCache.EtfReportUnit;
                }
                else
                    return InsEntrustModel.TotalDealAmount;
                
            }
        }

        /// <summary>
        /// 成交进度小数型
        /// </summary>
        [ColumnWidth(85)]
        [ColumnFont(true)]
        [Browsable(false)]
        [DisplayName("成交进度")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:P2}")]
        public double ConProgress
        {
            get
            {
                // The fraction of the entrust amount that has been dealt. For example, 300 dealt
                // of 1,000 gives 0.3, which the P2 format shows as 30.00%. DealProgress turns this
                // into the visible progress bar.
                return InsEntrustModel.TotalDealAmount / InsEntrustModel.EntrustAmount;
            }
        }

        /// <summary>
        /// 成交进度整数型
        /// </summary>
        [ColumnProgressBar(true, 0, 100)]
        [ColumnWidth(85)]
        [DisplayName("成交进度")]
        [Browsable(true)]
        public int DealProgress
         {
            get
            {
                // The cast truncates toward zero, so 0.3 becomes 30 and 0.999 becomes 99. The
                // value feeds a progress bar with a range of 0 to 100.
                var temp = (int)(ConProgress * 100);
                // A tiny fill such as 3 of 1,000 gives 0.3, which truncates to 0. It is raised to
                // 1 so the bar shows that some dealing has happened.
                if (temp == 0 && InsEntrustModel.TotalDealAmount > 0)
                {
                    temp = 1;
                }
                return temp;
            }
        }


        /// <summary>
        /// 成交均价
        /// </summary>
        [ColumnWidth(80)]
        [ColumnFont(true)]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:N3}")]
        [ColumnColor(OSkinManager.ColorSetEnum.NO5)]
        [Browsable(true)]
        [DisplayName("成交均价")]
        public double ConAvgPrice
        {
            get
            {
                // When nothing has been dealt, the average price is 0, and the division below is
                // never reached with a zero divisor.
                if (InsComm.DoubleEqualZero(InsEntrustModel.TotalDealAmount))
                {
                    return 0;
                }
                // The dealt balance is divided by the dealt amount, with 3 passed to match the N3
                // column format. For example, 10,250 over 1,000 gives 10.25.
                return NumberHelper.DoubleDivision(InsEntrustModel.TotalDealBalance, InsEntrustModel.TotalDealAmount, 3);
            }
        }

        /// <summary>
        /// 成交金额
        /// </summary>
        [ColumnFont(true)]
        [ColumnWidth(80)]
        [DisplayName("成交金额")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Format, "{0:N2}")]
        [ColumnColor(OSkinManager.ColorSetEnum.NO8)]
        [Browsable(true)]
        public double ConAmount
        {
            get
            {
                return InsEntrustModel.TotalDealBalance;
            }
        }



        /// <summary>
        /// 委托时间
        /// </summary>
        [Browsable(true)]
        [ColumnWidth(140)]
        [DisplayName("委托时间")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Time, "{0:N2}")]
        public int EntrustTime
        {
            get
            {
                return InsEntrustModel.EntrustTime;
            }
        }

        /// <summary>
        /// 产品代码
        /// </summary>
        [DisplayName("产品编号")]
        [Browsable(false)]
        public int FundId
        {
            get
            {
                return InsEntrustModel.FundId;
            }
        }

        /// <summary>
        /// 单元代码
        /// </summary>
        [DisplayName("单元编号")]
        [Browsable(false)]
        public int AssetId
        {
            get
            {
                return InsEntrustModel.AssetId;
            }
        }

        /// <summary>
        /// 投资组合编号
        /// </summary>
        [Browsable(false)]
        [DisplayName("组合编号")]
        public int CombiId
        {
            get
            {
                return InsEntrustModel.CombiId;
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        [Browsable(true)]
        [DisplayName("产品名称")]
        [ColumnWidth(100)]
        public string FundName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(fundName))
                {
                    // Looks up the fund record by FundId. The stored name is reused until it is
                    // blank, as with the asset name below.
                    fundName = GContext.Get<IClientCacheReader>().Fund.GetPK(FundId, false).FundName;
                }
                return fundName;
            }
        }

        /// <summary>
        /// 单元名称
        /// </summary>
        [Browsable(true)]
        [DisplayName("单元名称")]
        [ColumnShowSupportComboFloor(false)]
        [ColumnWidth(130)]
        public string AssetName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(assetName))
                {
                    assetName = GContext.Get<IClientCacheReader>().Asset.GetPK(AssetId, false).AssetName;
                }
                return assetName;
            }
        }

        /// <summary>
        /// 组合名称
        /// </summary>
        [DisplayName("组合名称")]
        [ColumnWidth(130)]
        [Browsable(true)]
        [ColumnShowSupportComboFloor(true)]
        public string CombiName
        {
            get
            {
                // This check uses IsNullOrEmpty, while the other name properties use
                // IsNullOrWhiteSpace. A whitespace-only combination name is therefore kept and not
                // looked up again.
                if (string.IsNullOrEmpty(combiName))
                {
                    combiName = GContext.Get<IClientCacheReader>().Combi.GetPK(CombiId, false).CombiName;
                }
                return combiName;
            }
        }

        /// <summary>
        /// ETF缓存对象
        /// </summary>
        [DisplayName("缓存对象")]
        [Browsable(false)]
        public IEtfBaseInfoQueryCache EtfCache
        {
            get
            {
                string strETFCode = "";
                // Runs on every read. It searches the ETF base info for an entry in the same
                // market whose EtfCode1 equals this row's ReportCode.
                IEtfBaseInfoCache ent = GContext.Get<IClientCacheReader>().EtfBaseInfo.Find(cw => cw.MarketNo == this.CacheItem.MarketNo &&
                                                                                              cw.EtfCode1 == this.CacheItem.ReportCode);

                // With no match, the row's own ReportCode is the query key. With a match, the
                // entry's ReportCode is used instead, so a row carrying the EtfCode1 value is
                // mapped to that entry's ReportCode.
                if (ent == null || ent.IsNull())
                {
                    strETFCode = this.CacheItem.ReportCode;
                }
                else
                {
                    strETFCode = ent.ReportCode;
                }


                // The query record is fetched only when none is stored or the stored one reports
                // IsNull. The key found above is used only on that path.
                if (_etfCache == null || _etfCache.IsNull())
                {
                    _etfCache = GContext.Get<IClientCacheReader>().EtfBaseInfoQuery.GetPK(this.CacheItem.MarketNo,
                    strETFCode, false);
                }
                else
                {
                    // An already stored record is not fetched again; its access time is refreshed
                    // and it is returned as is.
                    _etfCache.RefreshAccessTime();
                }
                return _etfCache;
            }
        }

        /// <summary>
        /// 证券缓存对象
        /// </summary>
        [DisplayName("证券缓存对象")]
        [Browsable(false)]
        public IStockCache StockCache
        {
            get
            {
                // The stock record is keyed by the row's ReportCode and MarketNo. It is loaded
                // again whenever the stored one is null or reports IsNull. StockName, EntrustValue
                // and ConValue all depend on it.
                if (localStockCache == null || localStockCache.IsNull())
                {
                    localStockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(CacheItem.ReportCode, CacheItem.MarketNo, false);
                }
                return localStockCache;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置属性的值
        /// </summary>
        public override void SetValue()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public InsEntrustViewModel()
        {
            // Starting every stored name as empty makes the first read of each name property
            // perform its lookup.
            this.stockName = string.Empty;
            this.directStr = string.Empty;
            this.priceTypeStr = string.Empty;
            this.fundName = string.Empty;
            this.assetName = string.Empty;
            this.combiName = string.Empty;
            // With '/' as the starting value, EntrustStatusName does its lookup whenever the
            // record's status differs from '/' or no name is stored.
            this._oldEntrustStatus = '/';
            this._entrustStatusName = string.Empty;
        }
        #endregion
        #endregion
    }
}
