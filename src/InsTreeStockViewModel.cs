/*
 * Builds one display row of an instruction tree by pairing an instruction record with one of its
 * security lines, and exposes names, quantities, ratios and statuses computed from them. Reference
 * records (fund, asset, combination, market, security, direction, operators) are fetched from the
 * client cache reader by ids on those two records. Most of them are held in fields and fetched
 * again only while the held value is null or reports IsNull. The instruction's operation history
 * is read fresh from the equity cache reader on each access and filtered by operation type to find
 * the cancel and distribution entries. Today's figures come straight from the line, and cumulative
 * figures add the line's Total fields to them.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.EquityCommon;
using BRITEREX.GlobalContext;
using BRITEREX.Service;
using BRITEREX.Service.EQ;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// Row model for one security line under an instruction; the base class supplies CacheItem and
    /// ChildCacheItem, which every display property below reads through InsCache and InsStockCache.
    /// </summary>
    public class InsTreeStockViewModel : DetailCacheTreeModelForEquity<IEquityInsStockCache, IEquityInsCache>, IInsViewModel
    {
        #region 变量
        /// <summary>
        /// Both keys start empty, and empty marks them as not yet built; the formatted keys always
        /// contain a separator, so after the first read they are never rebuilt, even if the line's
        /// fields change.
        /// </summary>
        private string localPrimaryKey = string.Empty;
        private string localParentKey = string.Empty;

        /// <summary>
        /// 基金缓存
        /// </summary>
        private IFundCache localFundCache;
        /// <summary>
        /// 资产组合缓存
        /// </summary>
        private IAssetCache localAssetCache;
        /// <summary>
        /// 产品组缓存
        /// </summary>
        private ICombiCache localCombiCache;
        /// <summary>
        /// 市场缓存
        /// </summary>
        private IMarketCache localMarketCache;
        /// <summary>
        /// 股票缓存
        /// </summary>
        private IStockCache localStockCache;

        /// <summary>
        /// 委托方向缓存
        /// </summary>
        private IEntrustDirectionDefineCache localEntrustDirectionDefineCache;

        /// <summary>
        /// 撤单人缓存
        /// </summary>
        private IOperatorCache localCancelOperatorCache;
        /// <summary>
        /// 下单人缓存
        /// </summary>
        private IOperatorCache localDirectOperatorCache;
        /// <summary>
        /// 成交人缓存
        /// </summary>
        private IOperatorCache localTradeOperatorCache;

        /// <summary>
        /// 撤单操作缓存
        /// </summary>
        private IEquityInsOperationCache localCancelOperationCache;

        /// <summary>
        /// 缓存读取器
        /// </summary>
        private BRITEREX.Cache.IClientCacheReader localCacheReader;

        /// <summary>
        /// Equity-side reader; its only use here is reading the operation history of the
        /// instruction.
        /// </summary>
        private BRITEREX.Cache.EquityCache.IClientCacheReader localCacheReaderEQ;
        #endregion


        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public InsTreeStockViewModel()
            : base()
        {
            // Both readers are resolved once here; operator and status-name lookups use the stored
            // localCacheReader, while the fund, asset, combination, market, security and direction
            // properties resolve the reader from GContext again on each fetch.
            localCacheReader = GContext.Get<BRITEREX.Cache.IClientCacheReader>();
            localCacheReaderEQ = GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>();
        }
        #endregion


        #region 属性
        /// <summary>
        /// 指令缓存
        /// </summary>
        public IEquityInsCache InsCache
        {
            get
            {
                // The instruction-level record; fund, asset, combination, operators, dates,
                // priority, status and remark all come from here rather than from the security
                // line.
                return CacheItem;
            }
        }

        /// <summary>
        /// 亲缓存
        /// </summary>
        public IEquityInsStockCache InsStockCache
        {
            get
            {
                // The per-security line of the instruction; market, code, direction and all
                // quantities and balances come from here.
                return ChildCacheItem;
            }
        }

        /// <summary>
        /// 基金缓存
        /// </summary>
        public IFundCache FundCache
        {
            get
            {
                // Fetched by the instruction's FundId on first read and again whenever the held
                // value is null or reports IsNull, so a miss is retried on every access; once a
                // real record is held it is kept even if FundId later changes.
                if (localFundCache == null || localFundCache.IsNull())
                {
                    localFundCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Fund.GetPK(InsCache.FundId);
                }

                return localFundCache;
            }
        }


        /// <summary>
        /// 资产组合缓存
        /// </summary>
        public IAssetCache AssetCache
        {
            get
            {
                // Same lazy rule as FundCache, keyed by the instruction's AssetId.
                if (localAssetCache == null || localAssetCache.IsNull())
                {
                    localAssetCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Asset.GetPK(InsCache.AssetId);
                }

                return localAssetCache;
            }
        }

        /// <summary>
        /// 产品组缓存
        /// </summary>
        public ICombiCache CombiCache
        {
            get
            {
                // Same lazy rule, keyed by the instruction's CombiId.
                if (localCombiCache == null || localCombiCache.IsNull())
                {
                    localCombiCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Combi.GetPK(InsCache.CombiId);
                }

                return localCombiCache;
            }
        }

        /// <summary>
        /// 市场缓存
        /// </summary>
        public IMarketCache MarketCache
        {
            get
            {
                // Keyed by the security line's MarketNo rather than by the instruction record.
                if (localMarketCache == null || localMarketCache.IsNull())
                {
                    localMarketCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Market.GetPK(InsStockCache.MarketNo);
                }

                return localMarketCache;
            }
        }

        /// <summary>
        /// 股票缓存
        /// </summary>
        public IStockCache StockCache
        {
            get
            {
                if (localStockCache == null || localStockCache.IsNull())
                {
                    // The lookup takes both the line's ReportCode and its MarketNo as the key.
                    localStockCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().Stock.GetPK(InsStockCache.ReportCode, InsStockCache.MarketNo);
                }

                return localStockCache;
            }
        }

        /// <summary>
        /// 委托方向缓存
        /// </summary>
        public IEntrustDirectionDefineCache EntrustDirectionDefineCache
        {
            get
            {
                if (localEntrustDirectionDefineCache == null || localEntrustDirectionDefineCache.IsNull())
                {
                    // Keyed by the line's EntrustDirection number, the same value that Direction
                    // exposes raw.
                    localEntrustDirectionDefineCache = GContext.Get<BRITEREX.Cache.IClientCacheReader>().EntrustDirectionDefine.GetPK(InsStockCache.EntrustDirection);
                }

                return localEntrustDirectionDefineCache;
            }
        }

        /// <summary>
        /// 撤单人缓存
        /// </summary>
        public IOperatorCache CancelOperatorCache
        {
            get
            {
                // The cancel operation is looked up on every read, before the cache check; while
                // no cancel operation exists, the field stays null and both lookups repeat on the
                // next read.
                IEquityInsOperationCache insOperationCache = cancelOperationCacheGet();

                if (localCancelOperatorCache == null || localCancelOperatorCache.IsNull())
                {
                    if (insOperationCache != null)
                    {
                        // Only reached when a cancel operation exists; the operator shown is the
                        // one recorded on that operation.
                        localCancelOperatorCache = localCacheReader.Operator.GetPK(insOperationCache.OperatorNo);
                    }
                }

                return localCancelOperatorCache;
            }
        }

        /// <summary>
        /// 分拆人缓存
        /// </summary>
        public IOperatorCache DistributeOperatorCache
        {
            get
            {
                // Not cached: each read takes the latest distribution operation and looks up its
                // operator, so a redistribution shows the new operator on the next read.
                IEquityInsOperationCache insOperationCache = distributeOperationCacheGet();

                if (insOperationCache == null)
                {
                    // No distribution operation yet; DistributeOperator shows "--" and
                    // DistributeStatus shows the waiting-for-distribution text for this null.
                    return null;
                }

                return localCacheReader.Operator.GetPK(insOperationCache.OperatorNo);
            }
        }

        /// <summary>
        /// 下单人缓存
        /// </summary>
        public IOperatorCache DirectOperatorCache
        {
            get
            {
                if (localDirectOperatorCache == null || localDirectOperatorCache.IsNull())
                {
                    // Keyed by the instruction's DirectOperator; once a real record is held, it is
                    // not checked against the instruction's current id again.
                    localDirectOperatorCache = localCacheReader.Operator.GetPK(InsCache.DirectOperator);
                }

                return localDirectOperatorCache;
            }
        }

        /// <summary>
        /// 成交人缓存
        /// </summary>
        public IOperatorCache TradeOperatorCache
        {
            get
            {
                // Unlike the other operator caches, this one is also fetched again when the held
                // operator number no longer equals the instruction's TradeOperator, so a change of
                // trader shows on the next read.
                if (localTradeOperatorCache == null || localTradeOperatorCache.IsNull() || localTradeOperatorCache.OperatorNo != InsCache.TradeOperator)
                {
                    localTradeOperatorCache = localCacheReader.Operator.GetPK(InsCache.TradeOperator);
                }

                return localTradeOperatorCache;
            }
        }

        /// <summary>
        /// 操作历史列表集合
        /// </summary>
        private List<IEquityInsOperationCache> InsOperationList
        {
            get
            {
                // Returns the instruction's operation history fresh on each access, keyed by the
                // InsId of the instruction record; the two helper methods below filter it by
                // operation type.
                return localCacheReaderEQ.EquityInsOperation.Get1(InsCache.InsId);
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 撤单操作缓存
        /// </summary>
        /// <returns></returns>
        private IEquityInsOperationCache cancelOperationCacheGet()
        {
            if (localCancelOperationCache == null || localCancelOperationCache.IsNull())
            {
                // List.Find returns the first entry in list order whose type is '3', or null when
                // there is none; a null result is not remembered, so the search repeats on the
                // next call.
                localCancelOperationCache = InsOperationList.Find(temp => temp.InsOpType == '3');
            }

            return localCancelOperationCache;
        }

        /// <summary>
        /// 分拆操作缓存
        /// </summary>
        /// <returns></returns>
        private IEquityInsOperationCache distributeOperationCacheGet()
        {
            // Picks the type '4' operation with the highest SerialNo; e.g. serials 5, 2 and 9 sort
            // to 2, 5, 9, and the entry with 9 is returned. OrderBy is stable, so among equal
            // serials the one later in list order wins; no match gives null.
            return InsOperationList.Where(temp => temp.InsOpType == '4').OrderBy(temp => temp.SerialNo).LastOrDefault();
        }
        #endregion


        #region 显示属性
        public override string PrimaryKey
        {
            get
            {
                if (string.IsNullOrEmpty(localPrimaryKey))
                {
                    // The line is identified by instruction id, then '#', then market number and
                    // security code joined with no separator; e.g. InsId 12, MarketNo 1 and code
                    // "600000" give "12#1600000".
                    localPrimaryKey = string.Format("{0}#{1}", InsStockCache.InsId, InsStockCache.MarketNo + InsStockCache.ReportCode);
                }

                return localPrimaryKey;
            }
        }

        public override string ParentKey
        {
            get
            {
                if (string.IsNullOrEmpty(localParentKey))
                {
                    // The parent row is matched by instruction id plus IndexDailyModify, in the
                    // parent model's key format ("InsId-IndexDailyModify").
                    localParentKey = string.Format("{0}-{1}", InsStockCache.InsId, InsStockCache.IndexDailyModify);
                }

                return localParentKey;
            }
        }


        /// <summary>
        /// 融资融券指令编号
        /// </summary>
        public int InsId
        {
            get
            {
                // Read from the security line rather than from the instruction record.
                return InsStockCache.InsId;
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
        /// 是否信用指令
        /// </summary>
        public bool IsNewIns
        {
            get
            {
                // A missing instruction record counts as not a credit instruction; only the flag
                // value '1' counts as one.
                if (InsCache == null)
                {
                    return false;
                }

                return InsCache.NewinsFlag == '1';
            }
        }

        /// <summary>
        /// 是否信用指令名称
        /// </summary>
        public string IsNewInsText
        {
            get
            {
                // The text follows IsNewIns, so a missing instruction record also reads as
                // non-credit.
                if (IsNewIns == false)
                {
                    return "非信用指令";
                }

                return "信用指令";
            }
        }

        /// <summary>
        /// 指令状态
        /// </summary>
        public char InsStatus
        {
            get
            {
                return InsCache.InsStatus;
            }
        }

        /// <summary>
        /// 指令状态名
        /// </summary>
        public string InsStatusName
        {
            get
            {
                // The status character is turned into a string and used as the entry key inside
                // dictionary 310004; the entry's SubDicName is the text shown.
                return localCacheReader.Dictionary.GetPK(310004, InsCache.InsStatus.ToString()).SubDicName;
            }
        }

        /// <summary>
        /// 基金名称
        /// </summary>
        public string FundName
        {
            get
            {
                // Falls back to "--" only when FundCache returns a null reference; the asset,
                // combination, market, security and direction names below follow the same rule.
                if (FundCache == null)
                {
                    return "--";
                }

                return FundCache.FundName;
            }
        }


        /// <summary>
        /// 资产组合名称
        /// </summary>
        public string AssetName
        {
            get
            {
                if (AssetCache == null)
                {
                    return "--";
                }

                return AssetCache.AssetName;
            }
        }


        /// <summary>
        /// 产品组名称
        /// </summary>
        public string CombiName
        {
            get
            {
                if (CombiCache == null)
                {
                    return "--";
                }

                return CombiCache.CombiName;
            }
        }


        /// <summary>
        /// 交易市场
        /// </summary>
        public string Market
        {
            get
            {
                if (MarketCache == null)
                {
                    return "--";
                }

                return MarketCache.MarketName;
            }
        }


        /// <summary>
        /// 证券代码
        /// </summary>
        public string ReportCode
        {
            get
            {
                return InsStockCache.ReportCode;
            }
        }


        /// <summary>
        /// 证券名称
        /// </summary>
        public string StockName
        {
            get
            {
                if (StockCache == null)
                {
                    return "--";
                }

                return StockCache.StockName;
            }
        }

        /// <summary>
        /// 交易方向
        /// </summary>
        public string EntrustDirection
        {
            get
            {
                if (EntrustDirectionDefineCache == null)
                {
                    return "--";
                }

                return EntrustDirectionDefineCache.EntrustDirectionName;
            }
        }

        /// <summary>
        /// 买卖方向(枚举->BRITEREX.EquityCommon.EquityOrderTradeSide)
        /// </summary>
        public int Direction
        {
            get
            {
                // Raw direction number from the line; EntrustDirection above shows its name
                // instead.
                return InsStockCache.EntrustDirection;
            }
        }

        /// <summary>
        /// 计划数量
        /// </summary>
        public double InsAmount
        {
            get
            {
                return InsStockCache.InsAmount;
            }
        }


        /// <summary>
        /// 计划价格
        /// </summary>
        public double InsPrice
        {
            get
            {
                return InsStockCache.InsPrice;
            }
        }

        /// <summary>
        /// 计划金额
        /// </summary>
        public double InsBalance
        {
            get
            {
                return InsStockCache.InsBalance;
            }
        }

        /// <summary>
        /// 今日委托数量
        /// </summary>
        public double TodayEntrustAmount
        {
            get
            {
                // Today's ordered quantity only; EntrustAmount below adds the carried total from
                // earlier days.
                return InsStockCache.EntrustAmount;
            }
        }

        /// <summary>
        /// 已委托数量
        /// </summary>
        public double EntrustAmount
        {
            get
            {
                // Cumulative ordered quantity is today's plus the earlier total; e.g. 300 today
                // and 200 before give 500.
                return InsStockCache.EntrustAmount + InsStockCache.TotalEntrustAmount;
            }
        }

        /// <summary>
        /// 未委托数量
        /// </summary>
        public double UnEntrustAmount
        {
            get
            {
                // Plan minus cumulative ordered quantity; e.g. a plan of 1000 with 500 ordered
                // leaves 500. Nothing clamps the result, so ordering beyond the plan gives a
                // negative figure.
                return InsAmount - EntrustAmount;
            }
        }


        /// <summary>
        /// 今日委托金额
        /// </summary>
        public double TodayEntrustBalance
        {
            get
            {
                // Today's ordered value only, without the earlier total.
                return InsStockCache.EntrustBalance;
            }
        }


        /// <summary>
        /// 已委托金额
        /// </summary>
        public double EntrustBalance
        {
            get
            {
                // Cumulative ordered value, today's balance plus the earlier total, following the
                // same pattern as EntrustAmount.
                return InsStockCache.EntrustBalance + InsStockCache.TotalEntrustBalance;
            }
        }


        /// <summary>
        /// 今日成交数量
        /// </summary>
        public double TodayDealAmount
        {
            get
            {
                // Today's filled quantity only.
                return InsStockCache.DealAmount;
            }
        }


        /// <summary>
        /// 成交数量
        /// </summary>
        public double DealAmount
        {
            get
            {
                // Cumulative filled quantity, earlier total plus today's; UnDealAmount,
                // DealAvgPrice, DealRatio and DealStatus all read this sum.
                return InsStockCache.TotalDealAmount + InsStockCache.DealAmount;
            }
        }


        /// <summary>
        /// 未成交数量
        /// </summary>
        public double UnDealAmount
        {
            get
            {
                // Plan minus cumulative filled quantity; the result is negative if fills exceed
                // the plan.
                return InsAmount - DealAmount;
            }
        }


        /// <summary>
        /// 今日成交金额
        /// </summary>
        public double TodayDealBalance
        {
            get
            {
                return InsStockCache.DealBalance;
            }
        }


        /// <summary>
        /// 成交金额
        /// </summary>
        public double DealBalance
        {
            get
            {
                // Cumulative filled value, used as the numerator of DealAvgPrice.
                return InsStockCache.DealBalance + InsStockCache.TotalDealBalance;
            }
        }

        /// <summary>
        /// 成交均价
        /// </summary>
        public double DealAvgPrice
        {
            get
            {
                // A filled quantity judged zero by DoubleEqualZero returns 0 rather than dividing.
                if (DealAmount.DoubleEqualZero())
                {
                    return 0;
                }

                // Cumulative value over cumulative quantity; e.g. a filled value of 10000 over
                // 1000 filled gives 10.
                return DealBalance / DealAmount;
            }
        }


        /// <summary>
        /// 成交比例
        /// </summary>
        public int DealRatio
        {
            get
            {
                // Integer truncation drops the fraction, so any fill under 1% gives 0; e.g. 5
                // filled of 1000 planned is 0.5, cast to 0, then bumped to 1. A line with no
                // planned amount, such as a value-based line, shows 0 instead of dividing by zero.
                if (InsStockCache.InsAmount.DoubleEqualZero())
                {
                    return 0;
                }
                // The ratio is also truncated in the normal range; e.g. 333 filled of 1000 is
                // 33.3, truncated to 33. Fills past the plan give values above 100, such as 120
                // for 1200 filled of 1000.
                int valueInt = (int)(DealAmount / InsStockCache.InsAmount * 100);
                if (valueInt == 0 && DealAmount > 0)
                {
                    return 1;
                }

                return valueInt;
            }
        }


        /// <summary>
        /// 委托比例
        /// </summary>
        public int EntrustRatio
        {
            get
            {
                // Same rounding as the fill ratio: 3 ordered of 1000 planned truncates to 0 and is
                // then raised to 1, so an ordered line never reads 0%. No planned amount shows 0.
                if (InsStockCache.InsAmount.DoubleEqualZero())
                {
                    return 0;
                }
                // Uses the cumulative ordered quantity, so orders from earlier days count; e.g.
                // 500 ordered of 1000 gives 50.
                int valueInt = (int)(EntrustAmount / InsStockCache.InsAmount * 100);
                if (valueInt == 0 && EntrustAmount > 0)
                {
                    return 1;
                }

                return valueInt;
            }
        }

        /// <summary>
        /// 撤单人
        /// </summary>
        public string CancelOperator
        {
            get
            {
                // CancelOperatorCache is null when no cancel operation exists; that case and a
                // record that reports IsNull both show "--".
                IOperatorCache operatorCache = CancelOperatorCache;
                if (operatorCache == null || operatorCache.IsNull())
                {
                    return "--";
                }

                return operatorCache.OperatorName;
            }
        }


        /// <summary>
        /// 下单人
        /// </summary>
        public string DirectOperator
        {
            get
            {
                IOperatorCache operatorCache = DirectOperatorCache;
                if (operatorCache == null || operatorCache.IsNull())
                {
                    return "--";
                }

                return operatorCache.OperatorName;
            }
        }

        /// <summary>
        /// 成交人
        /// </summary>
        public string TradeOperator
        {
            get
            {
                IOperatorCache operatorCache = TradeOperatorCache;
                if (operatorCache == null || operatorCache.IsNull())
                {
                    return "--";
                }

                return operatorCache.OperatorName;
            }
        }


        /// <summary>
        /// 分拆人
        /// </summary>
        public string DistributeOperator
        {
            get
            {
                IOperatorCache operatorCache = DistributeOperatorCache;
                if (operatorCache == null)
                {
                    return "--";
                }

                // A distribution operator number above 0 shows that operator's name.
                if (operatorCache.OperatorNo > 0)
                {
                    return operatorCache.OperatorName;
                }
                else if (operatorCache.OperatorNo == 0 && InsCache.TradeOperator > 0)
                {
                    // An operator number of 0 on the distribution, with a trader set on the
                    // instruction, shows the "(代)" marker instead of a name.
                    return "(代)";
                }
                else
                {
                    return "--";
                }
            }
        }

        /// <summary>
        /// 生效日期
        /// </summary>
        public string InsBeginDate
        {
            get
            {
                // Formatted as year.month.day with dots, the same pattern used for the end date
                // and the operation dates.
                return InsCache.InsBeginDate.ToString("yyyy.MM.dd");
            }
        }

        /// <summary>
        /// 分派状态
        /// </summary>
        public string DistributeStatus
        {
            get
            {
                // The status depends on two facts: whether the latest distribution operation has
                // an operator number above 0, and whether the instruction has a TradeOperator
                // above 0.
                IOperatorCache operatorCache = DistributeOperatorCache;
                if (operatorCache == null)
                {
                    return "待分派";
                }
                else
                {
                    // Both set gives the distributed-and-traded text; only the distributor gives
                    // waiting-for-trade; only the trader gives the trading-for-others text;
                    // neither, like having no distribution operation, gives
                    // waiting-for-distribution.
                    if (operatorCache.OperatorNo > 0 && InsCache.TradeOperator > 0)
                    {
                        return "分派成交";
                    }
                    else if (operatorCache.OperatorNo > 0 && InsCache.TradeOperator <= 0)
                    {
                        return "待成交";
                    }
                    else if (operatorCache.OperatorNo <= 0 && InsCache.TradeOperator > 0)
                    {
                        return "代他人成交";
                    }
                    else
                    {
                        return "待分派";
                    }
                }
            }
        }

        /// <summary>
        /// 终止日期
        /// </summary>
        public string InsEndDate
        {
            get
            {
                return InsCache.InsEndDate.ToString("yyyy.MM.dd");
            }
        }

        /// <summary>
        /// 成交状态
        /// </summary>
        public string DealStatus
        {
            get
            {
                // Codes for dictionary 310008 are "0" for no fills, "1" for partial fills and "3"
                // for fills up to or beyond the plan; e.g. 400 filled of 1000 gives "1". A
                // negative DealAmount matches no branch and keeps "0".
                string dealStatus = "0";
                if (DealAmount.DoubleEqualZero())
                {
                    dealStatus = "0";
                }
                else if (DealAmount > 0 && DealAmount < InsAmount)
                {
                    // When InsAmount is 0, any positive fill skips this branch and lands on "3".
                    dealStatus = "1";
                }
                else if (DealAmount >= InsAmount)
                {
                    dealStatus = "3";
                }

                return GContext.Get<BRITEREX.Cache.IClientCacheReader>().Dictionary.GetPK(310008, dealStatus).SubDicName;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return InsCache.Remark;
            }
        }

        /// <summary>
        /// 分派时间
        /// </summary>
        public string DistributeTime
        {
            get
            {
                // Time of the latest distribution, taken from the same operation that
                // DistributeOperatorCache reads.
                IEquityInsOperationCache insOperationCache = distributeOperationCacheGet();
                if (insOperationCache == null || insOperationCache.IsNull())
                {
                    return "--";
                }

                // Shows the date as year.month.day, a space, then hours:minutes:seconds; the
                // backslashes make the colons literal in the time format.
                return string.Format("{0} {1}", insOperationCache.OperateDate.ToString("yyyy.MM.dd"), insOperationCache.OperateTime.ToString(@"hh\:mm\:ss"));
            }
        }


        /// <summary>
        /// 委托状态
        /// </summary>
        public int EntrustStatus
        {
            get
            {
                // Numeric code: 1 for nothing ordered, 2 for partly ordered, 3 for ordered up to
                // or beyond the plan; a negative amount keeps the default of 1.
                int entrustStatus = 1;
                if (EntrustAmount.DoubleEqualZero())
                {
                    entrustStatus = 1;
                }
                else if (EntrustAmount > 0 && EntrustAmount < InsAmount)
                {
                    entrustStatus = 2;
                }
                else if (EntrustAmount >= InsAmount)
                {
                    entrustStatus = 3;
                }

                return entrustStatus;
            }
        }

        /// <summary>
        /// 委托状态名称
        /// </summary>
        public string EntrustStatusName
        {

            get
            {
                // Uses the reverse numbering of EntrustStatus, "2" for nothing ordered, "1" for
                // partial and "0" for full, as keys into dictionary 710050.
                string entrustStatus = "2";
                if (EntrustAmount.DoubleEqualZero())
                {
                    entrustStatus = "2";
                }
                else if (EntrustAmount > 0 && EntrustAmount < InsAmount)
                {
                    entrustStatus = "1";
                }
                else if (EntrustAmount >= InsAmount)
                {
                    entrustStatus = "0";
                }

                return GContext.Get<BRITEREX.Cache.IClientCacheReader>().Dictionary.GetPK(710050, entrustStatus).SubDicName;
            }
        }

        /// <summary>
        /// 撤单时间
        /// </summary>
        public string CancelDateTime
        {
            get
            {
                // Uses the cached first cancel operation, the same one that CancelOperatorCache
                // reads.
                IEquityInsOperationCache insOperationCache = cancelOperationCacheGet();
                if (insOperationCache == null || insOperationCache.IsNull())
                {
                    return "--";
                }

                return string.Format("{0} {1}", insOperationCache.OperateDate.ToString("yyyy.MM.dd"), insOperationCache.OperateTime.ToString(@"hh\:mm\:ss"));
            }
        }


        /// <summary>
        /// 板块类型
        /// </summary>
        public string BoardBlockType
        {
            get
            {
                // Without a resolved security record, the board type falls back to the name of
                // BoardBlock.Other.
                if (StockCache == null || StockCache.IsNull())
                {
                    return BoardBlock.Other.ToString();
                }

                return CommFunc.GetBoardBlockTypeStr(StockCache);
            }
        }


        #endregion


        public override void SetValue()
        {

        }

    }
}
