/*
 * Turns one instruction-stock cache item into a grid row for margin-trading instruction
 * monitoring. Each column property reads the wrapped item through Cache. It either returns a field
 * as is, adds today's figure to the accumulated total, or works out a progress ratio or average
 * price. Fund, asset, combi, market and stock names come from lookup caches fetched lazily through
 * the IClientCacheReader in GContext, keyed by ids on the item. Attributes set which columns are
 * shown (Browsable) and how they look (width, color, font, number format), and SetValue does
 * nothing, so every value is recomputed on each read.
 */
using System.ComponentModel;

using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.ThemeWF.Skin;
using BRITEREX.GlobalContext;
using BRITEREX.Common;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.EquityCommon;
using IClientCacheReader = BRITEREX.Cache.IClientCacheReader;


namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// Wraps a single IEquityInsStockCache supplied by the CacheViewModel base; the row has no data
    /// of its own beyond the lookup fields below.
    /// </summary>
    public class InsStockViewModel : CacheViewModel<IEquityInsStockCache>
    {
        /// <summary>
        /// Lazily loaded lookups shared by the name columns; each getter refetches its entry while
        /// it is null or reports IsNull(), so a miss is retried on the next read instead of being
        /// remembered.
        /// </summary>
        private IFundCache localFundCache;
        private IAssetCache localAssetCache;
        private ICombiCache localCombiCache;
        private IStockCache localStockCache;
        private IMarketCache localMarketCache;

        #region 缓存

        [DisplayName("指令证券缓存")]
        [Browsable(false)]
        public IEquityInsStockCache Cache
        {
            get
            {
                // Every other property goes through this getter, so the base CacheItem must be set
                // before any column of the row is read.
                return base.CacheItem;
            }

        }


        [DisplayName("指令序号")]
        [Browsable(true)]
        [ColumnWidth(60, -1)]
        [ColumnFont(true)]
        public int InsId
        { 
            // Shown as a bold column; the id columns below are hidden but feed the lookup caches.
            get { return this.Cache.InsId; } 
        }


        [Browsable(false)]
        [DisplayName("产品编号")]
        public int FundId
        {
            get { return this.Cache.FundId; }  
        }


        [DisplayName("单元编号")]
        [Browsable(false)]
        public int AssetId
        { 
            get { return this.Cache.AssetId; } 
        }

        [Browsable(false)]
        [DisplayName("组合编号")]
        public int CombiId
        {
            get { return this.Cache.CombiId; } 
        }

        [DisplayName("产品名称")]
        [ColumnWidth(95, -1)]
        [Browsable(true)]
        public string FundName
        {
            // Reading this column triggers the FundCache lookup by FundId the first time it is
            // needed.
            get { return InsComm.GetDisplayText(this.FundCache.FundName, StringHelper.Empty); } 
        }


        [DisplayName("单元名称")]
        [Browsable(true)]
        [ColumnWidth(150, -1)]
        [ColumnShowSupportComboFloor(false)]
        public string AssetName
        { 
            get { return InsComm.GetDisplayText(this.AssetCache.AssetName, StringHelper.Empty); }
        }

        [DisplayName("组合名称")]
        [Browsable(true)]
        [ColumnShowSupportComboFloor(true)]
        [ColumnWidth(150, -1)]
        public string CombiName
        { 
            get { return InsComm.GetDisplayText(this.CombiCache.CombiName, StringHelper.Empty); } 
        }


        [DisplayName("交易市场")]
        [ColumnWidth(60, -1)]
        [Browsable(true)]
        public string Market
        {
            get { return InsComm.GetDisplayText(this.MarketCache.MarketName, StringHelper.Empty); }
        }

        [DisplayName("证券代码")]
        [Browsable(true)]
        [ColumnFont(true)]
        [ColumnWidth(60, -1)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong1)]
        public string StockCode
        { 
            // ReportCode together with MarketNo is the key used by StockCache, so the code shown
            // here and the looked-up stock name refer to the same pair.
            get { return this.Cache.ReportCode; } 
        }

        [DisplayName("证券名称")]
        [Browsable(true)]
        [ColumnWidth(80, -1)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong)]
        public string StockName
        {
            get { return InsComm.GetDisplayText(this.StockCache.StockName, StringHelper.Empty); } 
        }

        [DisplayName("委托方向")]
        [Browsable(true)]
        [ColumnWidth(90, -1)]
        [CellDictionary((int)DM.EEntrustDirection.DEP8B, new string[0], new string[0])]
        [EntrustDirectionCellColor]
        public int EntrustDirection
        { 
            get { return this.Cache.EntrustDirection; } 
        }

        [DisplayName("指令数量")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [ColumnWidth(90, -1)]
        [Browsable(true)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator,"{0:N0}")]
        public double InsNumber
        { 
            // Same value as Cache.InsAmount; the quantity branches of both progress columns divide
            // by it.
            get { return this.Cache.InsAmount; } 
        }

        [DisplayName("指令价格")]
        [Browsable(false)]
        public string InsPriceText
        { 
            get
            {
                // Deposit and repayment directions return StringHelper.EmptyZero instead of a
                // converted price; every other direction passes market, stock type, direction and
                // raw price to InsComm.RzrqConvertInsPrice.
                if (ConstParam.DepositAllDirectionsLst.Contains(this.Cache.EntrustDirection)
                    || ConstParam.RepayAllDirectionsLst.Contains(this.Cache.EntrustDirection))
                {
                    return StringHelper.EmptyZero;
                }

                return InsComm.RzrqConvertInsPrice(this.Cache.MarketNo, this.Cache.StockType, this.Cache.EntrustDirection, this.Cache.InsPrice, false);
            } 
        }

        [DisplayName("指令价格")]
        [Browsable(true)]
        [ColumnWidth(70, -1)]
        [ColumnColor(OSkinManager.ColorSetEnum.HisChartMainLine2)]
        public double InsPrice
        { 
            // The raw price from the item, shown while the converted InsPriceText column stays
            // hidden.
            get { return this.Cache.InsPrice; } 
        }

        [DisplayName("指令金额")]
        [Browsable(true)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N2}")]
        [ColumnWidth(90, -1)]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.WarnningAmount)]
        public double InsBalance
        { 
            get { return this.Cache.InsBalance; } 
        }

        [DisplayName("委托进度")]
        [Browsable(true)]
        [ColumnWidth(85, -1)]
        [ColumnProgressBar(true, 0, 100)]
        public int EntrustRatio
        {
            get
            {
                // For direction code 69 progress is measured by amount, not quantity:
                // EntrustBalance over InsBalance. Example: 3,000 over 10,000 gives 0.30, shown as
                // 30.
                if (69 == EntrustDirection)
                {
                    // A zero instruction amount returns 0 rather than dividing by zero.
                    if (InsComm.DoubleEqualZero(InsBalance))
                    {
                        return 0;
                    }
                    return (int)System.Math.Round(NumberHelper.DoubleDivision(EntrustBalance, InsBalance, 2, RoundMode.Round) * 100);
                }

                // Other directions use quantity. Example: EntrustNum 600 over InsAmount 1,000
                // gives 0.60, shown as 60. The quotient is rounded to two decimals before scaling,
                // so the result is a whole percent.
                if (InsComm.DoubleEqualZero(this.Cache.InsAmount))
                {
                    return 0;
                }
                return (int)System.Math.Round(NumberHelper.DoubleDivision(EntrustNum, this.Cache.InsAmount, 2, RoundMode.Round) * 100);
            }
        }

        [DisplayName("成交进度")]
        [Browsable(true)]
        [ColumnWidth(85, -1)]
        [ColumnProgressBar(true, 0, 100)]
        public double DealRatio
        {
            get
            {
                // Same split as EntrustRatio: code 69 compares dealt amount with instruction
                // amount, other directions compare dealt quantity with instruction quantity.
                if (69 == EntrustDirection)
                {
                    if (InsComm.DoubleEqualZero(InsBalance))
                    {
                        return 0;
                    }
                    // Although the property is a double, the value is kept to a whole percent so
                    // it matches EntrustRatio. Example: 1,250 / 5,000 gives 0.25 and shows 25.
                    return (int)System.Math.Round(NumberHelper.DoubleDivision(DealBalance, InsBalance, 2, RoundMode.Round) * 100);
                }


                // Guarded on InsNumber, which is the same InsAmount used by EntrustRatio, so both
                // columns fall back to 0 together.
                if (InsComm.DoubleEqualZero(InsNumber))
                {
                    return 0;
                }
                return (int)System.Math.Round(NumberHelper.DoubleDivision(DealNum, InsNumber, 2, RoundMode.Round) * 100);
            }
        }

        [DisplayName("当日委托数量")]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N0}")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [ColumnWidth(90, -1)]
        [Browsable(true)]
        public double TodayEntrustNum
        { 
            // Today's part only; EntrustNum adds the accumulated total on top of it.
            get { return this.Cache.EntrustAmount; } 
        }

        [DisplayName("委托数量")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N0}")]
        [ColumnWidth(60, -1)] 
        [Browsable(true)]
        public double EntrustNum
        {
            // Total entrusted quantity is today's plus the accumulated amount. Example: 200 today
            // and 400 before gives 600.
            get { return this.Cache.EntrustAmount + this.Cache.TotalEntrustAmount; } 
        }

        [DisplayName("未委托数量")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N0}")]
        [ColumnWidth(75, -1)]
        [Browsable(true)]
        public double UnEntrustNum
        {
            // Not clamped: if today's plus accumulated entrusted quantity exceeds the instruction
            // quantity, the column goes negative. Example: 1,000 minus 200 minus 400 leaves 400.
            get { return this.Cache.InsAmount - this.Cache.EntrustAmount - this.Cache.TotalEntrustAmount; } 
        }

        [DisplayName("委托金额")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.WarnningAmount)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N2}")]
        [ColumnWidth(90, -1)] 
        [Browsable(true)]
        public double EntrustBalance
        {
            // Adds today's and accumulated balances the same way EntrustNum adds quantities, so
            // the average below divides matching totals.
            get { return this.Cache.EntrustBalance + this.Cache.TotalEntrustBalance; } 
        }

        [DisplayName("委托均价")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.HisChartMainLine)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N3}")]
        [ColumnWidth(60, -1)] 
        [Browsable(true)]
        public double EntrustAvgPrice
        {
            get 
            {
                // No entrusted quantity yields 0 instead of a division by zero.
                if (InsComm.DoubleEqualZero(EntrustNum))
                {
                    return 0;
                }
                // Rounded to three decimals, matching the N3 column format. Example: 6,150 over
                // 600 gives 10.25.
                return NumberHelper.DoubleDivision(EntrustBalance, EntrustNum, 3, RoundMode.Round); 
            } 
        }

        [DisplayName("当日成交数量")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N0}")]
        [ColumnWidth(90, -1)]
        [Browsable(true)]
        public double TodayDealNum
        { 
            // Today's dealt quantity only; DealNum adds the accumulated total.
            get { return this.Cache.DealAmount; } 
        }

        [DisplayName("成交数量")]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.FlagStrong7)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N0}")]
        [ColumnWidth(60, -1)]
        [Browsable(true)]
        public double DealNum
        { 
            // Dealt quantity summed in the same way as EntrustNum; DealRatio divides it by the
            // instruction quantity.
            get { return this.Cache.DealAmount + this.Cache.TotalDealAmount; } 
        }

        [DisplayName("成交金额")]
        [Browsable(true)]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.WarnningAmount)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N2}")]
        [ColumnWidth(90, -1)]
        public double DealBalance
        { 
            // Today's plus accumulated dealt balance; it is the numerator of DealRatio for
            // direction 69 and of DealAvgPrice.
            get { return this.Cache.DealBalance + this.Cache.TotalDealBalance; } 
        }

        [DisplayName("成交均价")]
        [Browsable(true)]
        [ColumnFont(true)]
        [ColumnColor(OSkinManager.ColorSetEnum.HisChartMainLine)]
        [CellNumberDisplayFormat(NumberDisplayFormat.NoThousandsSeparator, "{0:N2}")]
        [ColumnWidth(60, -1)]
        public double DealAvgPrice
        {
            get 
            {
                // No dealt quantity yields 0 rather than dividing by zero.
                if (InsComm.DoubleEqualZero(DealNum))
                {
                    return 0;
                }
                // Rounded to two decimals, one fewer than EntrustAvgPrice, matching this column's
                // N2 format. Example: 2,050 over 200 gives 10.25.
                return NumberHelper.DoubleDivision(DealBalance, DealNum, 2, RoundMode.Round); 
            } 
        }


        [DisplayName("产品缓存")]
        [Browsable(false)]
        public IFundCache FundCache
        {
            get 
            {
                // FundId is read from the item only when fetching, so a fund already held here is
                // kept even if the item's FundId later differs.
                if (this.localFundCache == null || this.localFundCache.IsNull())
                {
                    this.localFundCache = GContext.Get<IClientCacheReader>().Fund.GetPK(this.Cache.FundId);
                }
                return this.localFundCache;
            }

        }

        [DisplayName("单元缓存")]
        [Browsable(false)]
        public IAssetCache AssetCache
        {
            get
            {
                if (this.localAssetCache == null || this.localAssetCache.IsNull())
                {
                    // Same lazy, retry-on-IsNull pattern as FundCache, keyed by AssetId.
                    this.localAssetCache = GContext.Get<IClientCacheReader>().Asset.GetPK(this.Cache.AssetId);
                }
                return this.localAssetCache;
            }

        }

        [DisplayName("组合缓存")]
        [Browsable(false)]
        public ICombiCache CombiCache
        { 
            get
            {
                if (this.localCombiCache == null || this.localCombiCache.IsNull())
                {
                    // Same lazy pattern, keyed by CombiId.
                    this.localCombiCache = GContext.Get<IClientCacheReader>().Combi.GetPK(this.Cache.CombiId);
                }
                return this.localCombiCache;
            }

        }

        [DisplayName("证券缓存")]
        [Browsable(false)]
        public IStockCache StockCache
        { 
            get
            {
                if (this.localStockCache == null || this.localStockCache.IsNull())
                {
                    // The stock lookup needs both ReportCode and MarketNo, unlike the other
                    // lookups, which take a single id.
                    this.localStockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(this.Cache.ReportCode, this.Cache.MarketNo);
                }
                return this.localStockCache;
            }

        }

        [Browsable(false)]
        [DisplayName("交易市场缓存")]
        public IMarketCache MarketCache
        { 
            get
            {
                if (this.localMarketCache == null || this.localMarketCache.IsNull())
                {
                    // Same lazy pattern, keyed by MarketNo; the Market column shows this entry's
                    // MarketName.
                    this.localMarketCache = GContext.Get<IClientCacheReader>().Market.GetPK(this.Cache.MarketNo);
                }
                return this.localMarketCache;
            }

        }

        #endregion


        #region 公用方法
        /// <summary>
        /// Intentionally empty: there are no stored values to refresh, because each column is
        /// computed from the cache item whenever it is read.
        /// </summary>
        public override void SetValue()
        {
          
        }

        #endregion
        
    }

}
