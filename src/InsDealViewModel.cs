/*
 * Presents one margin-trading deal record from the client cache as a grid row, with column
 * attributes setting width, colour, font, visibility and number format. Plain columns read through
 * InsDealModel, which returns CacheItem, on every access. Name columns look up fund, asset,
 * combination, dictionary and stock records through the global client cache reader the first time
 * they are read, then keep the result in private string fields. ConValue uses StockCache and
 * EtfCache to turn the deal amount into ETF units when the security type and direction call for
 * it.
 */
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.EquityCommon;
using BRITEREX.GlobalContext;
using BRITEREX.ThemeWF.Skin;
using System.Collections.Generic;
using System.ComponentModel;
using IClientCacheReader = BRITEREX.Cache.IClientCacheReader;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 指令委托成交查询模型
    /// </summary>
    public class InsDealViewModel : CacheViewModel<IRzrqRealdealCache>
    {
        /// <summary>
        /// 指令委托成交缓存
        /// </summary>
        [DisplayName("指令委托成交缓存")]
        [Browsable(false)]
        public IRzrqRealdealCache InsDealModel
        {
            // Every pass-through column below reads through this alias, so the columns show
            // whatever record CacheItem holds at the time they are read.
            get { return CacheItem; }
        }

        /// <summary>
        /// 成交序号
        /// </summary>
        [ColumnWidth(70)]
        [ColumnFont(true)]
        [DisplayName("成交序号")]
        [Browsable(true)]
        public int ConID
        {
            get
            {
                // Read live each time with no local copy, unlike the name columns further down.
                return InsDealModel.RealdealSerialNo;
            }
        }

        /// <summary>
        /// 交易市场编码
        /// </summary>
        [DisplayName("交易市场编码")]
        [Browsable(false)]
        public int MarketNo
        {
            get { return InsDealModel.MarketNo; }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        [DisplayName("证券代码")]
        [ColumnWidth(80)]
        [ColumnColor(OSkinManager.ColorSetEnum.CriticalData,OSkinManager.ColorSetEnum.GCTX2R5Color,OSkinManager.ColorSetEnum.GCTX2R5Color,OSkinManager.ColorSetEnum.GCTX2R5Color)]
        [ColumnFont(true)]
        public string StockCode
        {
            // The grid shows the record's ReportCode as the security code, and StockCache looks
            // the stock up by that same code.
            get { return InsDealModel.ReportCode; }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        [ColumnColor(OSkinManager.ColorSetEnum.CriticalColumnColor, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color)]
        [DisplayName("证券名称")]
        [ColumnWidth(80)]
        public string StockName
        {
            get
            {
                // A blank name counts as not loaded yet, so if the stock record has no name, the
                // lookup runs again on every read.
                if (string.IsNullOrWhiteSpace(stockName))
                {
                    stockName = StockCache.StockName;
                }
                return stockName;
            }
        }

        /// <summary>
        /// 委托方向枚举值
        /// </summary>
        [Browsable(false)]
        [ColumnWidth(80)]
        [CellDictionary(610403)]
        [DisplayName("委托方向")]
        [EntrustDirectionCellColor]
        public int EntrustDirect
        {
            // This is the raw direction value that CellDictionary 610403 and the colour attribute
            // use; it stays hidden while DirectStr shows the text.
            get { return InsDealModel.EntrustDirection; }
        }

        /// <summary>
        /// 委托方向
        /// </summary>
        [ColumnWidth(80)]
        [DisplayName("委托方向")]
        [EntrustDirectionCellColor("EntrustDirect")]
        [Browsable(true)]
        public string DirectStr
        {
            get
            {
                if (string.IsNullOrWhiteSpace(directStr))
                {
                    // Looks up dictionary 610403 with the direction number as a string key, the
                    // same dictionary the hidden EntrustDirect column uses, and keeps the entry's
                    // SubDicName.
                    directStr = GContext.Get<IClientCacheReader>().Dictionary.GetPK(610403, InsDealModel.EntrustDirection.ToString(), false).SubDicName;
                }
                return directStr;
            }
        }

        /// <summary>
        /// 成交数量
        /// </summary>
        [ColumnWidth(80)]
        [Browsable(true)]
        [ColumnFont(true)]
        [DisplayName("成交数量")]
        [ColumnColor(OSkinManager.ColorSetEnum.PosiDaTa, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color)]
        [CellNumberDisplayFormat(DisplayFormat = NumberDisplayFormat.Number, DisplayFormatString = "{0:N0}", RoundMode = RoundMode.Normal)]
        public double ConValue
        {
            get
            {
                // When NeedEntrustByCombo is true for this stock type and direction, the amount is
                // shown in ETF report units; for example, a DealAmount of 900000 with
                // EtfReportUnit 300000 shows 3.
                if (CommFunc.NeedEntrustByCombo(StockCache.StockType, CacheItem.EntrustDirection))
                {
                    // A missing ETF record or a report unit of zero gives 0, which also prevents a
                    // division by zero.
                    if (EtfCache == null || EtfCache.IsNull() || EtfCache.EtfReportUnit == 0)
                    {
                        return 0;
                    }
                    return CacheItem.DealAmount / EtfCache.EtfReportUnit;
                }
                // In every other case, the raw deal amount is shown unchanged.
                return InsDealModel.DealAmount;
            }
        }

        /// <summary>
        /// 成交金额
        /// </summary>
        [Browsable(true)]
        [CellNumberDisplayFormat(DisplayFormat = NumberDisplayFormat.Number, DisplayFormatString = "{0:N2}", RoundMode = RoundMode.Normal)]
        [DisplayName("成交金额")]
        [ColumnColor(OSkinManager.ColorSetEnum.AlterdIconColor9, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color)]
        [ColumnWidth(80)]
        [ColumnFont(true)]
        public double ConAmount
        {
            get
            {
                return InsDealModel.DealBalance;
            }
        }

        /// <summary>
        /// 成交均价
        /// </summary>
        [CellNumberDisplayFormat(DisplayFormat = NumberDisplayFormat.Number, DisplayFormatString = "{0:N3}", RoundMode = RoundMode.Normal)]
        [ColumnFont(true)]
        [DisplayName("成交均价")]
        [ColumnWidth(80)]
        [ColumnColor(OSkinManager.ColorSetEnum.AlterdPrice, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color, OSkinManager.ColorSetEnum.GCTX2R5Color)]
        [Browsable(true)]
        public double ConAvgPrice
        {
            get
            {
                return InsDealModel.DealPrice;
            }
        }

        /// <summary>
        /// 成交时间
        /// </summary>
        [ColumnWidth(140)]
        [Browsable(true)]
        [CellNumberDisplayFormat(DisplayFormat = NumberDisplayFormat.TimeHHmmssff, DisplayFormatString = "{0:N2}", RoundMode = RoundMode.Normal)]
        [DisplayName("成交时间")]
        public int ConTime
        {
            get
            {
                // The time is a packed integer that the TimeHHmmssff display format turns into
                // readable time text.
                return InsDealModel.DealTime;
            }
        }

        /// <summary>
        /// 产品编号
        /// </summary>
        [DisplayName("产品编号")]
        [Browsable(false)]
        public int FundId
        {
            get
            {
                return InsDealModel.FundId;
            }
        }

        /// <summary>
        /// 单元编号
        /// </summary>
        [Browsable(false)]
        [DisplayName("单元编号")]
        public int AssetId
        {
            get
            {
                return InsDealModel.AssetId;
            }
        }

        /// <summary>
        /// 组合编号
        /// </summary>
        [DisplayName("组合编号")]
        [Browsable(false)]
        public int CombiId
        {
            get { return InsDealModel.CombiId; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        [ColumnWidth(80)]
        [DisplayName("产品名称")]
        [Browsable(true)]
        public string FundName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(fundName))
                {
                    // Looked up by FundId once; whitespace counts as empty, as it does for
                    // AssetName.
                    fundName = GContext.Get<IClientCacheReader>().Fund.GetPK(InsDealModel.FundId, false).FundName;
                }
                return fundName;
            }
        }

        /// <summary>
        /// 单元名称
        /// </summary>
        [ColumnWidth(130)]
        [Browsable(true)]
        [DisplayName("单元名称")]
        [ColumnShowSupportComboFloor(false)]
        public string AssetName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(assetName))
                {
                    // Looked up by AssetId once and memoized like FundName.
                    assetName = GContext.Get<IClientCacheReader>().Asset.GetPK(InsDealModel.AssetId, false).AssetName;
                }
                return assetName;
            }
        }

        /// <summary>
        /// 组合名称
        /// </summary>
        [ColumnWidth(130)]
        [Browsable(true)]
        [ColumnShowSupportComboFloor(true)]
        [DisplayName("组合名称")]
        public string CombiName
        {
            get
            {
                // Unlike the other names, this check uses IsNullOrEmpty, so a name made only of
                // whitespace is kept and not looked up again.
                if (string.IsNullOrEmpty(combiName))
                {
                    combiName = GContext.Get<IClientCacheReader>().Combi.GetPK(InsDealModel.CombiId, false).CombiName;
                }
                return combiName;
            }
        }

        /// <summary>
        /// 委托批号
        /// </summary>
        [ColumnWidth(70)]
        [DisplayName("委托批号")]
        [Browsable(true)]
        [ColumnFont(true)]
        public int EntrustID
        {
            get
            {
                return InsDealModel.BatchSerialNo;
            }
        }

        /// <summary>
        /// 委托序号
        /// </summary>
        [DisplayName("委托序号")]
        [ColumnFont(true)]
        [ColumnWidth(70)]
        [Browsable(true)]
        public int EntrustNo
        {
            get
            {
                return InsDealModel.EntrustSerialNo;
            }
        }

        /// <summary>
        /// Holds the ETF query record for ConValue; it is null until EtfCache is first read.
        /// </summary>
        IEtfBaseInfoQueryCache _etfCache = null;

        /// <summary>
        /// etf缓存对象
        /// </summary>
        [Browsable(false)]
        [DisplayName("etf缓存对象")]
        public IEtfBaseInfoQueryCache EtfCache
        {
            get
            {
                string etfCode = "";
                // Searches the ETF base info for a record on the same market whose EtfCode1 equals
                // the deal's code. If one is found, its ReportCode becomes the query key; if not,
                // the deal's own code is used.
                IEtfBaseInfoCache etfCacheBase = GContext.Get<IClientCacheReader>().EtfBaseInfo.Find(cv => (cv.MarketNo == CacheItem.MarketNo && cv.EtfCode1 == CacheItem.ReportCode));
                if (etfCacheBase == null || etfCacheBase.IsNull())
                {
                    etfCode = CacheItem.ReportCode;
                }
                else
                {
                    etfCode = etfCacheBase.ReportCode;
                }
                // The query runs only when no record is held or the held one reports IsNull.
                // Otherwise the held record is kept, even if etfCode above has changed, and only
                // its access time is refreshed.
                if (_etfCache == null || _etfCache.IsNull())
                {
                    _etfCache = GContext.Get<IClientCacheReader>().EtfBaseInfoQuery.GetPK(CacheItem.MarketNo, etfCode, false);
                }
                else
                {
                    _etfCache.RefreshAccessTime();
                }
                return _etfCache;
            }
        }


        /// <summary>
        /// Stock record for this deal, looked up by report code and market. StockName and ConValue
        /// both depend on it.
        /// </summary>
        [DisplayName("证券缓存对象")]
        [Browsable(false)]
        public IStockCache StockCache
        {
            get
            {
                // The lookup is repeated while the held record is null or reports IsNull, so a
                // stock that arrives in the cache later is picked up on a later read.
                if (localStockCache == null || localStockCache.IsNull())
                {
                    localStockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(InsDealModel.ReportCode, InsDealModel.MarketNo, false);
                }
                return localStockCache;
            }
        }

        /// <summary>
        /// Backing field for StockCache; it starts null, which forces the first lookup.
        /// </summary>
        IStockCache localStockCache = null;

        string combiName;
        string assetName;
        string fundName;
        string directStr;
        string stockName;

        /// <summary>
        /// The name fields start empty rather than null, and the getters treat empty as the signal
        /// to do their first lookup.
        /// </summary>
        public InsDealViewModel()
        {
            combiName = string.Empty;
            assetName = string.Empty;
            fundName = string.Empty;
            directStr = string.Empty;
            stockName = string.Empty;
        }


        /// <summary>
        /// Nothing is copied here, because every column computes its value from CacheItem or the
        /// cached lookups when the grid reads it.
        /// </summary>
        public override void SetValue()
        {
        }
    }    
}
