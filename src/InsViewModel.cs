/*
 * Builds one instruction row of a tree grid. The instruction record comes from the first detail
 * row, and related fund, asset, combi, operator, dictionary and market entries are looked up
 * through client cache readers. Amounts and balances are rolled up from the child stock rows.
 * SetValue fills the backing fields for the totals, market, direction, price and board block type,
 * so those properties and the status, ratio and average-price properties built on them hold their
 * defaults until it has run. Most lookup properties keep their result in a field and fetch again
 * only while that field is null or reports IsNull(). A value that differs across child rows
 * collapses to "-" or -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEREX.Cache;
using BRITEREX.EquityCommon;
using BRITEREX.GlobalContext;
using BRITEREX.TaskWF;
using BRITEREX.Service.EQ;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public class InsViewModel : DetailCacheTreeGroupModelForEquity<IEquityInsStockCache, IEquityInsCache>, IInsViewModel
    {
        /// <summary>
        /// Placeholder text returned wherever a value is missing, differs across child rows, or has
        /// no operator behind it.
        /// </summary>
        private const string cnsDefaultStr = "-";
        string localPrimaryKey;
        string localParentKey;
        IFundCache localFundCache;
        IAssetCache localAssetCache;
        ICombiCache localCombiCache;
        DetailCacheTreeModelForEquity<IEquityInsStockCache, IEquityInsCache> localFirstDetail;
        BRITEREX.Cache.IClientCacheReader localCacheReader;
        BRITEREX.Cache.EquityCache.IClientCacheReader localCacheReaderEQ;
        IOperatorCache localCancelOperatorCache;
        IOperatorCache localDirectOperatorCache;
        IOperatorCache localTradeOperatorCache;
        /// <summary>
        /// Holds the first operation record of type '3' once it has been found, so later reads skip
        /// the search.
        /// </summary>
        IEquityInsOperationCache localCancelOperationCache;
        /// <summary>
        /// 委托方向
        /// </summary>
        IEntrustDirectionDefineCache localEntrustDirectionDefineCache;
        #region 操作初始化
        /// <summary>
        /// The two readers are fetched once here and reused by the operator, dictionary and
        /// operation lookups. The fund, asset, combi, market and entrust direction lookups fetch
        /// the reader from GContext on each miss instead. _direction starts at -1, so
        /// EntrustDirection shows "-" until SetValue sets a real direction.
        /// </summary>
        public InsViewModel()
        {
            localPrimaryKey = string.Empty;
            localParentKey = string.Empty;
            _market = "";
            _direction = -1;
            localCacheReader = BRITEREX.GlobalContext.GContext.Get<BRITEREX.Cache.IClientCacheReader>();
            localCacheReaderEQ = BRITEREX.GlobalContext.GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>();
        }
        #endregion
        #region 外部使用的基础数据
        /// <summary>
        /// Takes the first entry of base.Detail and keeps it. While Detail is empty, the field
        /// stays null and the query runs again on every read. InsCache and every instruction-level
        /// value below come from this first detail.
        /// </summary>
        public DetailCacheTreeModelForEquity<IEquityInsStockCache, IEquityInsCache> FirstDetail
        {
            get
            {
                if (localFirstDetail == null)
                {
                    localFirstDetail = base.Detail.FirstOrDefault();
                }
                return localFirstDetail;
            }
        }
        /// <summary>
        /// 基础数据
        /// </summary>
        public IEquityInsCache InsCache
        {
            get
            {
                return FirstDetail.CacheItem;
            }
        }
        /// <summary>
        /// 证券组
        /// </summary>
        public List<IEquityInsStockCache> InsStockCacheList
        {
            get
            {
                return base.ChildCacheItemList;
            }
        }
        /// <summary>
        /// 基金
        /// </summary>
        public IFundCache FundCache
        {
            get
            {
                // The lookup runs again when the field is null or the cached item reports
                // IsNull(), so a placeholder result is replaced once the cache can supply the
                // fund. AssetCache and CombiCache below follow the same rule with their own keys.
                if ((localFundCache == null) || (localFundCache.IsNull()))
                {
                    localFundCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Fund.GetPK(InsCache.FundId);
                }
                return localFundCache;
            }
        }
        public IAssetCache AssetCache
        {
            get
            {
                if ((localAssetCache == null) || (localAssetCache.IsNull()))
                {
                    localAssetCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Asset.GetPK(InsCache.AssetId);
                }
                return localAssetCache;
            }
        }
        /// <summary>
        /// 组合
        /// </summary>
        public ICombiCache CombiCache
        {
            get
            {
                if ((localCombiCache == null) || (localCombiCache.IsNull()))
                {
                    localCombiCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Combi.GetPK(InsCache.CombiId);
                }
                return localCombiCache;
            }
        }
        /// <summary>
        /// 撤销操作，
        /// </summary>
        public IOperatorCache CancelOperatorCache
        {
            get
            {
                // The operation record is fetched on every read but only used when no operator is
                // cached yet. Once an operator is stored, it stays even if the cancel record
                // changes. With no cancel record, the property returns null.
                IEquityInsOperationCache temp = cancelOperationCacheGet();
                if ((localCancelOperatorCache == null) || (localCancelOperatorCache.IsNull()))
                {
                    if (temp != null)
                    {
                        localCancelOperatorCache = localCacheReader.Operator.GetPK(temp.OperatorNo);
                    }
                }
                return localCancelOperatorCache;
            }
        }
        public IOperatorCache DistributeOperatorCache
        {
            get
            {
                // Not cached. Each read takes the newest distribute record, type '4' with the
                // highest SerialNo, and looks up its operator, or returns null when no such record
                // exists.
                IEquityInsOperationCache temp = distributeOperationCacheGet();
                if (temp == null)
                {
                    return null;
                }
                return localCacheReader.Operator.GetPK(temp.OperatorNo);
            }
        }
        /// <summary>
        /// 指令下达操作员
        /// </summary>
        public IOperatorCache DirectOperatorCache
        {
            get
            {
                if ((localDirectOperatorCache == null) || (localDirectOperatorCache.IsNull()))
                {
                    localDirectOperatorCache = localCacheReader.Operator.GetPK(InsCache.DirectOperator);
                }
                return localDirectOperatorCache;
            }
        }
        /// <summary>
        /// 交易员操作缓存
        /// </summary>
        public IOperatorCache TradeOperatorCache
        {
            get
            {
                // Unlike the other operator lookups, this one also refreshes when the cached
                // operator's number no longer matches InsCache.TradeOperator, so reassigning the
                // trader is picked up without rebuilding the row.
                if ((localTradeOperatorCache == null) || (localTradeOperatorCache.IsNull()) || (localTradeOperatorCache.OperatorNo != InsCache.TradeOperator))
                {
                    localTradeOperatorCache = localCacheReader.Operator.GetPK(InsCache.TradeOperator);
                }
                return localTradeOperatorCache;
            }
        }
        /// <summary>
        /// 委托方向
        /// </summary>
        public IEntrustDirectionDefineCache EntrustDirectionDefineCache
        {
            get
            {
                // Keyed on Direction, which SetValue fills. A read before SetValue uses the
                // initial -1 key.
                if ((localEntrustDirectionDefineCache == null) || (localEntrustDirectionDefineCache.IsNull()))
                {
                    localEntrustDirectionDefineCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().EntrustDirectionDefine.GetPK(this.Direction);
                }
                return localEntrustDirectionDefineCache;
            }
        }
        #endregion
        private List<IEquityInsOperationCache> InsOperationList
        {
            get
            {
                // Not cached. Each read asks the equity cache reader for every operation record of
                // this instruction. Both operation lookups below search this list.
                return localCacheReaderEQ.EquityInsOperation.Get1(InsCache.InsId);
            }
        }
        /// <summary>
        /// 取得撤销操作员的日志记录，包含报盘撤销，交易员撤销
        /// </summary>
        /// <returns></returns>
        private IEquityInsOperationCache cancelOperationCacheGet()
        {
            if ((localCancelOperationCache == null) || (localCancelOperationCache.IsNull()))
            {
                // List.Find returns the first record in list order with type '3', or null when
                // there is none. The search repeats until a non-null record is found.
                localCancelOperationCache = this.InsOperationList.Find(temp => temp.InsOpType == '3' );
            }
            return localCancelOperationCache;
        }
        /// <summary>
        /// 取得交易员操作员的日志记录
        /// </summary>
        /// <returns></returns>
        private IEquityInsOperationCache distributeOperationCacheGet()
        {
            // Picks the distribute record with the highest SerialNo. For example, serials 5, 9 and
            // 7 of type '4' give the record with serial 9. It returns null when no record has type
            // '4'.
            return this.InsOperationList.Where(temp => temp.InsOpType == '4').OrderBy(temp => temp.SerialNo).LastOrDefault();
        }
        /// <summary>
        /// 主键
        /// </summary>
        public override string PrimaryKey
        {
            get
            {
                // The key joins InsId and IndexDailyModify with a dash. InsId 1024 with
                // IndexDailyModify 3 gives "1024-3". It is built once and then reused, so later
                // changes to IndexDailyModify do not alter the key of an existing row.
                if (string.IsNullOrEmpty(localPrimaryKey))
                {
                    localPrimaryKey = string.Format("{0}-{1}", this.InsCache.InsId,this.InsCache.IndexDailyModify);
                }
                return localPrimaryKey;
            }
        }
        /// <summary>
        /// 父键
        /// </summary>
        public override string ParentKey
        {
            get
            {
                if (string.IsNullOrEmpty(localParentKey))
                {
                    // Every row uses "0" as its parent, the mark of a top-level row, so instruction
                    // rows sit at the top level of the tree.
                    localParentKey = "0";
                }
                return localParentKey;
            }
        }
        /// <summary>
        /// 指令编号-作为界面粒度取得依据
        /// </summary>
        public int InsId
        {
            get { return this.InsCache.InsId; }
        }
        /// <summary>
        /// 指令金额
        /// </summary>
        double _insBalance;
        public double InsBalance
        {
            get { return _insBalance; }
        }
        private double SetInsBalance()
        {
            // Sums InsBalance over every child stock row of the details. It runs only from
            // SetValue, and InsBalance returns the stored result.
            return this.Detail.Sum(temp => temp.ChildCacheItem.InsBalance);
        }
        /// <summary>
        /// 撤销操作员
        /// </summary>
        public string CancelOperator
        {
            get
            {
                IOperatorCache temp = this.CancelOperatorCache;
                if ((temp == null) || (temp.IsNull()))
                {
                    return cnsDefaultStr;
                }
                return temp.OperatorName;
            }
        }
        /// <summary>
        /// 委托状态
        /// </summary>
        public int EntrustStatus
        {
            get
            {
                // Three bands on EntrustAmount against InsAmount. Take InsAmount 1000. An
                // EntrustAmount that DoubleEqualZero treats as zero gives 1. 400 gives 2. 1000 or
                // 1200 gives 3. A negative amount matches no band and keeps the starting 1. Both
                // amounts are SetValue fields.
                int intStatus = 1;
                if (InsComm.DoubleEqualZero(this.EntrustAmount))
                {
                    intStatus = 1;
                }
                else if ((this.EntrustAmount > 0) && (this.EntrustAmount < this.InsAmount))
                {
                    intStatus = 2;
                }
                else if (this.EntrustAmount >= this.InsAmount)
                {
                    intStatus = 3;
                }
                return intStatus;
            }
        }
        public string EntrustStatusName
        {
            get
            {
                // Uses the same bands as EntrustStatus, but as text sub-keys, and reads the
                // display name from dictionary 710050.
                string strDicSubID = "1";
                if (InsComm.DoubleEqualZero(this.EntrustAmount))
                {
                    strDicSubID = "1";
                }
                else if ((this.EntrustAmount > 0) && (this.EntrustAmount < this.InsAmount))
                {
                    strDicSubID = "2";
                }
                else if (this.EntrustAmount >= this.InsAmount)
                {
                    strDicSubID = "3";
                }
                return localCacheReader.Dictionary.GetPK(710050, strDicSubID).SubDicName;
            }
        }
        /// <summary>
        /// 指令优先级
        /// </summary>
        public int InsPriority
        {
            get
            {
                return InsCache.InsPriority;
            }
        }
        /// <summary>
        /// 是否发行
        /// </summary>
        public bool IsNewIns
        {
            get
            {
                // A null InsCache gives false. Otherwise only NewinsFlag '1' counts as true.
                if (this.InsCache == null)
                {
                    return false;
                }
                return this.InsCache.NewinsFlag == '1';
            }
        }
        public string IsNewInsText
        {
            get
            {
                // Shows "1" for a flagged instruction and the placeholder otherwise.
                if (this.IsNewIns == false)
                {
                    return cnsDefaultStr;
                }
                return "1";
            }
        }
        /// <summary>
        /// 指令状态
        /// </summary>
        public char InsStatus
        {
            get
            {
                return this.InsCache.InsStatus;
            }
        }
        public string InsStatusName
        {
            get
            {
                // The status char is turned into a string and used as the sub-key into dictionary
                // 310004. Status '2', for example, looks up sub-key "2".
                return localCacheReader.Dictionary.GetPK(310004, this.InsCache.InsStatus.ToString()).SubDicName;
            }
        }
        /// <summary>
        /// 操作员,指令产生操作员
        /// </summary>
        public string DirectOperator
        {
            get
            {
                // Falls back to the placeholder when the operator lookup finds nothing or only a
                // null item.
                IOperatorCache temp = this.DirectOperatorCache;
                if ((temp == null) || (temp.IsNull()))
                {
                    return cnsDefaultStr;
                }
                return temp.OperatorName;
            }
        }

        /// <summary>
        /// 撤销时间
        /// </summary>
        public string CancelDateTime
        {
            get
            {
                // Uses the same cached cancel record as CancelOperatorCache. The date, formatted
                // as year-month-day, and the time, formatted as hours:minutes:seconds, are joined
                // by one space.
                IEquityInsOperationCache temp = this.cancelOperationCacheGet();
                if ((temp == null) || (temp.IsNull()))
                {
                    return cnsDefaultStr;
                }
                return string.Format("{0} {1}",
                        temp.OperateDate.ToString("yyyy-MM-dd"),
                        temp.OperateTime.ToString(@"hh\:mm\:ss"));
            }
        }
        /// <summary>
        /// 交易员
        /// </summary>
        public string TradeOperator
        {
            get
            {
                IOperatorCache temp = this.TradeOperatorCache;
                if ((temp == null) || (temp.IsNull()))
                {
                    return cnsDefaultStr;
                }
                return temp.OperatorName;
            }
        }
        /// <summary>
        /// 基金名称
        /// </summary>
        public string FundName
        {
            get
            {
                // FundCache itself performs the lookup. The null check does not cover an item that
                // reports IsNull(); such an item still supplies FundName.
                if (FundCache == null)
                {
                    return cnsDefaultStr;
                }
                return FundCache.FundName;
            }
        }
        /// <summary>
        /// 委托日期
        /// </summary>
        public string InsBeginDate
        {
            get
            {
                // Formats the begin date as year-month-day. InsEndDate below uses the same
                // pattern.
                return InsCache.InsBeginDate.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// 分配状态
        /// </summary>
        public string DistributeStatus
        {
            get
            {
                // The outcome depends on the newest distribute record's operator and the
                // instruction's TradeOperator. No record gives "未分配". A record operator above 0
                // gives "已分配" when TradeOperator is above 0, and "已撤销" when it is 0 or below. A
                // record operator of 0 or below gives "-" when TradeOperator is above 0, and "未分配"
                // otherwise.
                IOperatorCache tempOperator = this.DistributeOperatorCache;
                if (tempOperator == null)
                {
                    return "未分配";
                }
                if ((tempOperator.OperatorNo > 0) && (InsCache.TradeOperator > 0))
                {
                    return "已分配";
                }
                if ((tempOperator.OperatorNo > 0) && (InsCache.TradeOperator <= 0))
                {
                    return "已撤销";
                }
                if ((tempOperator.OperatorNo <= 0) && (InsCache.TradeOperator > 0))
                {
                    return cnsDefaultStr;
                }
                return "未分配";
            }
        }
        /// <summary>
        /// 成交状态
        /// </summary>
        public string DealStatus
        {
            get
            {
                // Same three bands as EntrustStatus, applied to DealAmount against InsAmount, with
                // the name read from dictionary 310008.
                string strDicSubID = "1";
                if (InsComm.DoubleEqualZero(this.DealAmount))
                {
                    strDicSubID = "1";
                }
                else if ((this.DealAmount > 0) && (this.DealAmount < this.InsAmount))
                {
                    strDicSubID = "2";
                }
                else if (this.DealAmount >= this.InsAmount)
                {
                    strDicSubID = "3";
                }

                return localCacheReader.Dictionary.GetPK(310008, strDicSubID).SubDicName;
            }
        }
        /// <summary>
        /// 资产单元
        /// </summary>
        public string AssetName
        {
            get
            {
                if (AssetCache == null)
                {
                    return cnsDefaultStr;
                }
                return AssetCache.AssetName;
            }
        }
        /// <summary>
        /// 组合
        /// </summary>
        public string CombiName
        {
            get
            {
                if (CombiCache == null)
                {
                    return cnsDefaultStr;
                }
                return CombiCache.CombiName;
            }
        }
        /// <summary>
        /// 截止日期
        /// </summary>
        public string InsEndDate
        {
            get
            {
                return InsCache.InsEndDate.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// 交易员
        /// </summary>
        public string DistributeOperator
        {
            get
            {
                // A record operator above 0 shows that operator's name. An operator of exactly 0
                // with a positive TradeOperator shows "未分配". A negative operator, or 0 with no
                // trade operator, shows the placeholder.
                IOperatorCache temp = this.DistributeOperatorCache;
                if (temp == null)
                {
                    return cnsDefaultStr;
                }
                if (temp.OperatorNo > 0)//<=0的情况下视为没有交易员
                {
                    return temp.OperatorName;
                }
                if ((temp.OperatorNo == 0) && (InsCache.TradeOperator > 0))
                {
                    return "未分配";
                }
                return cnsDefaultStr;
            }
        }
        /// <summary>
        /// 成交数
        /// </summary>
        double _dealAmount;
        public double DealAmount
        {
            get { return _dealAmount; }
        }
        private double SetDealAmount()
        {
            // Each child adds today's DealAmount and its TotalDealAmount. Children with 100 and
            // 300, and 50 and 0, give 450. TodayDealAmount sums only the first field of each pair.
            return this.Detail.Sum(temp => temp.ChildCacheItem.DealAmount + temp.ChildCacheItem.TotalDealAmount);
        }
        /// <summary>
        /// 未成交数
        /// </summary>
        double _undealAmount;
        public double UnDealAmount
        {
            get { return _undealAmount; }
        }
        private double SetUnDealAmount()
        {
            // Reads the InsAmount and DealAmount fields, so SetValue must set both before this
            // runs.
            return this.InsAmount - this.DealAmount;
        }
        /// <summary>
        /// 指令数量
        /// </summary>
        double _insAmount;
        public double InsAmount
        {
            get { return _insAmount; }
        }
        private double SetInsAmount()
        {
            // Sums the child InsAmount values. This is the denominator for the status bands and
            // the ratios.
            return this.Detail.Sum(temp => temp.ChildCacheItem.InsAmount);
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return this.InsCache.Remark;
            }
        }
        /// <summary>
        /// 分配时间
        /// </summary>
        public string DistributeTime
        {
            get
            {
                IEquityInsOperationCache temp = this.distributeOperationCacheGet();
                if ((temp == null) || (temp.IsNull()))
                {
                    return cnsDefaultStr;
                }
                return string.Format("{0} {1}",
                        temp.OperateDate.ToString("yyyy-MM-dd"),
                        temp.OperateTime.ToString(@"hh\:mm\:ss"));
            }
        }
        /// <summary>
        /// 成交均价
        /// </summary>
        public double DealAvgPrice
        {
            get
            {
                // The zero check avoids dividing by zero and shows 0 instead. Otherwise the price
                // is DealBalance over DealAmount, so 5000 over 500 gives 10.
                if (InsComm.DoubleEqualZero(this.DealAmount))
                {
                    return 0;
                }
                return this.DealBalance / this.DealAmount;
            }
        }
        /// <summary>
        /// 市场
        /// </summary>
        string _market;
        public string Market
        {
            get { return _market; }
        }
        private string SetMarket()
        {
            // No child rows gives the placeholder. Children on more than one market also give the
            // placeholder. Otherwise the name of the first child's market is looked up.
            if (InsStockCacheList.Count == 0)
            {
                return cnsDefaultStr;
            }
            if (InsStockCacheList.Exists(temp => temp.MarketNo != InsStockCacheList[0].MarketNo))
            {
                return cnsDefaultStr;
            }
            return BRITEREX.GlobalContext.GContext.Get<BRITEREX.Cache.IClientCacheReader>().Market.GetPK(InsStockCacheList[0].MarketNo).MarketName;
        }
        /// <summary>
        /// 指令个数
        /// </summary>
        public string ReportCode
        {
            get
            {
                // Returns the number of child stock rows as text, so three children give "3".
                return string.Format("{0}", InsStockCacheList.Count);

            }
        }
        /// <summary>
        /// 证券名称
        /// </summary>
        public string StockName
        {
            get
            {
                // Always empty at the instruction level.
                return string.Empty;
            }
        }

        /// <summary>
        /// 委托方向
        /// </summary>
        public string EntrustDirection
        {
            get
            {
                // -1 is the value SetDirection uses for mixed directions, and the constructor's
                // starting value. Both show the placeholder instead of a lookup.
                if (this.Direction == -1)
                {
                    return cnsDefaultStr;
                }
                return EntrustDirectionDefineCache.EntrustDirectionName;
            }
        }
        /// <summary>
        /// 委托方向
        /// </summary>
        int _direction;
        public int Direction
        {
            get { return _direction; }
        }
        private int SetDirection()
        {
            // Indexes the first child directly, so the list must hold at least one row when
            // SetValue runs. Directions 1, 1, 1 give 1, while 1, 2 give -1 at the first mismatch.
            int direction = base.ChildCacheItemList[0].EntrustDirection;
            foreach (IEquityInsStockCache temp in base.ChildCacheItemList)
            {
                if (direction != temp.EntrustDirection)
                {
                    return -1;
                }
            }
            return direction;
        }

        /// <summary>
        /// 限价价格
        /// </summary>
        double _insprice;
        public double InsPrice
        {
            get { return _insprice; }
        }
        private double SetInsPrice()
        {
            // No children gives 0. Prices that differ give -1. Otherwise the shared price is
            // returned, so 10.5 and 10.5 give 10.5.
            if (this.InsStockCacheList.Count == 0)
            {
                return 0;
            }
            if (this.InsStockCacheList.Exists(temp => (temp.InsPrice != this.InsStockCacheList[0].InsPrice)))
            {
                return -1;
            }
            return this.InsStockCacheList[0].InsPrice;
        }
        /// <summary>
        /// 今日委托数量
        /// </summary>
        double _todayentrustamount;
        public double TodayEntrustAmount
        {
            get { return _todayentrustamount; }
        }
        private double SetTodayEntrustAmount()
        {
            // Today's entrusted amount only. EntrustAmount below also adds each child's
            // TotalEntrustAmount.
            return this.Detail.Sum(temp => temp.ChildCacheItem.EntrustAmount);
        }
        /// <summary>
        /// 委托数量
        /// </summary>
        double _entrustamount;
        public double EntrustAmount
        {
            get { return _entrustamount; }
        }
        private double SetEntrustAmount()
        {
            // Children with 200 and 300, and 0 and 100, give 600. This total feeds EntrustStatus,
            // EntrustRatio and UnEntrustAmount.
            return this.Detail.Sum(temp => temp.ChildCacheItem.EntrustAmount + temp.ChildCacheItem.TotalEntrustAmount);
        }
        /// <summary>
        /// 未委托数量
        /// </summary>
        double _unentrustamount;
        public double UnEntrustAmount
        {
            get { return _unentrustamount; }
        }
        private double SetUnEntrustAmount()
        {
            // Depends on InsAmount and EntrustAmount already being set, which the order in
            // SetValue ensures.
            return this.InsAmount - this.EntrustAmount;
        }
        /// <summary>
        /// 今日委托金额
        /// </summary>
        double _todayEntrustBalance;
        public double TodayEntrustBalance
        {
            get { return _todayEntrustBalance; }
        }
        private double SetTodayEntrustBalance()
        {
            // Today's entrusted balance. EntrustBalance below also adds each child's
            // TotalEntrustBalance.
            return this.Detail.Sum(temp => temp.ChildCacheItem.EntrustBalance);
        }
        /// <summary>
        /// 委托金额
        /// </summary>
        double _entrustbalance;
        public double EntrustBalance
        {
            get { return _entrustbalance; }
        }
        private double SetEntrustBalance()
        {
            return this.Detail.Sum(temp => temp.ChildCacheItem.EntrustBalance + temp.ChildCacheItem.TotalEntrustBalance);
        }
        /// <summary>
        /// 今日成交数量
        /// </summary>
        double _todaydealAmount;
        public double TodayDealAmount
        {
            get { return _todaydealAmount; }
        }
        private double SetTodayDealAmount()
        {
            // Today's part of the deal amount only, without TotalDealAmount.
            return this.Detail.Sum(temp => temp.ChildCacheItem.DealAmount);
        }
        /// <summary>
        /// 今日成交金额
        /// </summary>
        double _todaydealBalance;
        public double TodayDealBalance
        {
            get { return _todaydealBalance; }
        }
        private double SetTodayDealBalance()
        {
            // Today's part of the deal balance only, without TotalDealBalance.
            return this.Detail.Sum(temp => temp.ChildCacheItem.DealBalance);
        }

        /// <summary>
        /// 成交金额
        /// </summary>
        double _dealbalance;
        public double DealBalance
        {
            get { return _dealbalance; }
        }
        private double SetDealBalance()
        {
            // The sum of both balance fields. DealAvgPrice divides this by DealAmount.
            return this.Detail.Sum(temp => temp.ChildCacheItem.DealBalance + temp.ChildCacheItem.TotalDealBalance);
        }

        /// <summary>
        /// 成交占比
        /// </summary>
        public int DealRatio
        {
            get
            {
                // The cast truncates toward zero. For example, 999 of 1000 gives 99, and 5 of 1000
                // gives 0.5, which becomes 0. The next step lifts a non-zero deal that rounds to 0
                // up to 1, so any progress shows at least 1. A total amount of 0 shows 0.
                if (InsComm.DoubleEqualZero(this.InsAmount))
                {
                    return 0;
                }
                int temp = (int)((this.DealAmount / this.InsAmount) * 100);
                if (temp == 0 && this.DealAmount > 0)
                {
                    temp = 1;
                }
                return temp;
            }
        }
        /// <summary>
        /// 委托占比
        /// </summary>
        public int EntrustRatio
        {
            get
            {
                // Same truncation, minimum-of-1 and zero-total rules as DealRatio, applied to the
                // entrusted amount.
                if (InsComm.DoubleEqualZero(this.InsAmount))
                {
                    return 0;
                }
                int temp = (int)((this.EntrustAmount / this.InsAmount) * 100);
                if (temp == 0 && this.EntrustAmount > 0)
                {
                    temp = 1;
                }
                return temp;
            }
        }

        /// <summary>
        /// 板块类型
        /// </summary>
        string _boardBlockType;

        /// <summary>
        /// Counts how many distinct key values appear, stopping at 2. An empty list gives 0, and
        /// firstValue keeps its default. All-equal keys give 1, with firstValue set to the shared
        /// key. Keys "A", "A", "B" give 2 and stop at "B", with firstValue "A". Comparison uses
        /// Equals on each later key.
        /// </summary>
        int isMixing<TEntity, TValue>(IList<TEntity> list, Func<TEntity, TValue> key, ref TValue firstValue)
        {
            firstValue = default(TValue);
            TValue currentValue = default(TValue);

            int enterTimes = 0;
            for (int i = 0; i < list.Count; i++)
            {
                TEntity entity = list[i];
                currentValue = key(entity);
                if (i == 0)
                {
                    firstValue = currentValue;
                    enterTimes++;
                }
                else
                {
                    if (!currentValue.Equals(firstValue))
                    {
                        enterTimes++;
                        break;
                    }
                }
            }
            return enterTimes;
        }


        public string BoardBlockType
        {
            get { return _boardBlockType;}
        }

        string setBoardBlockType() {
            string firstBoardBlockType = "";
            // Each detail row is cast to InsTreeStockViewModel, so every entry in Detail is
            // expected to be of that type, or the cast throws.
            int cnt = isMixing(base.Detail, entity => ((InsTreeStockViewModel)entity).BoardBlockType, ref firstBoardBlockType);
            // Both 0 (no details) and 2 (mixed types) show the placeholder. Only a single shared
            // board block type is shown as is.
            if (cnt == 0)
            {
                return cnsDefaultStr;
            }
            else if (cnt == 1)
            {
                return firstBoardBlockType;
            }
            else
            {
                return cnsDefaultStr;
            }

        }
        /// <summary>
        /// Order matters. InsAmount and DealAmount must be stored before UnDealAmount, and
        /// EntrustAmount before UnEntrustAmount, because those subtractions read the fields.
        /// Direction is set here before any EntrustDirection lookup can use it. Run this again
        /// after the child rows change, or the totals keep their old values.
        /// </summary>
        public override void SetValue()
        {
            _insBalance = SetInsBalance();


            _insAmount = SetInsAmount();
            _dealAmount = SetDealAmount();
            _undealAmount = SetUnDealAmount();
            _market = SetMarket();
            _direction = SetDirection();
            _insprice = SetInsPrice();



            _todayentrustamount = SetTodayEntrustAmount();
            _entrustamount = SetEntrustAmount();
            _unentrustamount = SetUnEntrustAmount();
            _todayEntrustBalance = SetTodayEntrustBalance();
            _entrustbalance = SetEntrustBalance();

            _todaydealAmount = SetTodayDealAmount();
            _dealbalance = SetDealBalance();
            _todaydealBalance = SetTodayDealBalance();
            _boardBlockType = setBoardBlockType();
        }
    }
}
