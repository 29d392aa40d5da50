// Stand-in for the terminal's client cache (BRITEREX.Cache, BRITEREX.Cache.EquityCache): one table
// per property the menu reads, filled from the stand-in server by RefreshFromServer.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEREX.Cache.Service;
using Newtonsoft.Json;

namespace BRITEREX.Cache
{
    public interface ICacheRow
    {
        bool IsNull();
    }

    /// <summary>Base of every row; a missing row is an empty one whose IsNull() is true.</summary>
    public class CacheRow : ICacheRow
    {
        [JsonIgnore]
        public bool Missing { get; set; }

        public bool IsNull() => Missing;
    }

    public interface ICacheInfo
    {
        void RefreshFromServer();
    }

    public interface ICacheTable<T>
    {
        List<T> Rows { get; }
    }

    /// <summary>Counts the refreshes of all tables, so views can tell that the cache changed.</summary>
    public static class CacheVersion
    {
        static int value;
        public static int Value => value;
        internal static void Next() => System.Threading.Interlocked.Increment(ref value);
    }

    public class CacheTable<T> : ICacheInfo, ICacheTable<T> where T : class, ICacheRow
    {
        readonly TradingServer server;
        readonly string name;
        readonly Type rowType;
        readonly Func<T, object[]> keyOf;
        readonly int keyCount;
        List<T> rows = new List<T>();
        Dictionary<string, T> index = new Dictionary<string, T>();

        public CacheTable(TradingServer server, string name, Type rowType, Func<T, object[]> keyOf)
        {
            this.server = server;
            this.name = name;
            this.rowType = rowType;
            this.keyOf = keyOf;
            keyCount = keyOf((T)Activator.CreateInstance(rowType)).Length;
        }

        public List<T> Rows => rows;

        /// <summary>Copies the server's current rows into the table.</summary>
        public void RefreshFromServer()
        {
            var fresh = server.Snapshot(name).Select(j => (T)j.ToObject(rowType)).ToList();
            var freshIndex = new Dictionary<string, T>();
            foreach (var row in fresh)
                freshIndex[keyText(keyOf(row), int.MaxValue)] = row;
            index = freshIndex;
            rows = fresh;
            CacheVersion.Next();
        }

        /// <summary>The row with these keys (extra arguments are ignored), or an empty row.</summary>
        public T GetPK(params object[] keys)
        {
            if (index.TryGetValue(keyText(keys, keyCount), out var row))
                return row;
            var empty = (T)Activator.CreateInstance(rowType);
            ((CacheRow)(object)empty).Missing = true;
            return empty;
        }

        /// <summary>The rows whose first key equals key.</summary>
        public List<T> Get1(object key) => rows.Where(r => Equals(Convert.ToString(keyOf(r)[0]), Convert.ToString(key))).ToList();

        public T Find(Predicate<T> match) => rows.Find(match);

        static string keyText(object[] keys, int n) => string.Join("\u0001", keys.Take(n).Select(Convert.ToString));
    }

    #region rows
    public interface IFundCache : ICacheRow { int FundId { get; } string FundName { get; } }
    public interface IAssetCache : ICacheRow { int AssetId { get; } int FundId { get; } string AssetName { get; } }
    public interface ICombiCache : ICacheRow { int CombiId { get; } int AssetId { get; } int FundId { get; } string CombiName { get; } }
    public interface IOperatorCache : ICacheRow { int OperatorNo { get; } string OperatorName { get; } }
    public interface IMarketCache : ICacheRow { int MarketNo { get; } string MarketName { get; } }
    public interface IStockCache : ICacheRow { string ReportCode { get; } int MarketNo { get; } string StockName { get; } int StockType { get; } }
    public interface IEntrustDirectionDefineCache : ICacheRow { int EntrustDirection { get; } string EntrustDirectionName { get; } }
    public interface IDictionaryCache : ICacheRow { int DicNo { get; } string SubDicNo { get; } string SubDicName { get; } }
    public interface IEtfBaseInfoCache : ICacheRow { int MarketNo { get; } string ReportCode { get; } string EtfCode1 { get; } }
    public interface IEtfBaseInfoQueryCache : ICacheRow { int MarketNo { get; } string ReportCode { get; } double EtfReportUnit { get; } void RefreshAccessTime(); }
    public interface IInsApproveResultCache : ICacheRow
    {
        int InsId { get; } int IndexDailyModify { get; } int SerialNo { get; } int WfInstanceId { get; } int OperatorNo { get; }
        string ApproveStatus { get; } DateTime ApproveDate { get; } TimeSpan ApproveTime { get; } string Remark { get; }
    }

    public class FundCache : CacheRow, IFundCache { public int FundId { get; set; } public string FundName { get; set; } }
    public class AssetCache : CacheRow, IAssetCache { public int AssetId { get; set; } public int FundId { get; set; } public string AssetName { get; set; } }
    public class CombiCache : CacheRow, ICombiCache { public int CombiId { get; set; } public int AssetId { get; set; } public int FundId { get; set; } public string CombiName { get; set; } }
    public class OperatorCache : CacheRow, IOperatorCache { public int OperatorNo { get; set; } public string OperatorName { get; set; } }
    public class MarketCache : CacheRow, IMarketCache { public int MarketNo { get; set; } public string MarketName { get; set; } }
    public class StockCache : CacheRow, IStockCache { public string ReportCode { get; set; } public int MarketNo { get; set; } public string StockName { get; set; } public int StockType { get; set; } }
    public class EntrustDirectionDefineCache : CacheRow, IEntrustDirectionDefineCache { public int EntrustDirection { get; set; } public string EntrustDirectionName { get; set; } }
    public class DictionaryCache : CacheRow, IDictionaryCache { public int DicNo { get; set; } public string SubDicNo { get; set; } public string SubDicName { get; set; } }
    public class EtfBaseInfoCache : CacheRow, IEtfBaseInfoCache { public int MarketNo { get; set; } public string ReportCode { get; set; } public string EtfCode1 { get; set; } }
    public class EtfBaseInfoQueryCache : CacheRow, IEtfBaseInfoQueryCache
    {
        public int MarketNo { get; set; } public string ReportCode { get; set; } public double EtfReportUnit { get; set; }
        public void RefreshAccessTime() { }
    }
    public class InsApproveResultCache : CacheRow, IInsApproveResultCache
    {
        public int InsId { get; set; } public int IndexDailyModify { get; set; } public int SerialNo { get; set; } public int WfInstanceId { get; set; } public int OperatorNo { get; set; }
        public string ApproveStatus { get; set; } public DateTime ApproveDate { get; set; } public TimeSpan ApproveTime { get; set; } public string Remark { get; set; }
    }
    #endregion

    public interface IClientCacheReader
    {
        CacheTable<IFundCache> Fund { get; }
        CacheTable<IAssetCache> Asset { get; }
        CacheTable<ICombiCache> Combi { get; }
        CacheTable<IOperatorCache> Operator { get; }
        CacheTable<IMarketCache> Market { get; }
        CacheTable<IStockCache> Stock { get; }
        CacheTable<IEntrustDirectionDefineCache> EntrustDirectionDefine { get; }
        CacheTable<IDictionaryCache> Dictionary { get; }
        CacheTable<IEtfBaseInfoCache> EtfBaseInfo { get; }
        CacheTable<IEtfBaseInfoQueryCache> EtfBaseInfoQuery { get; }
        CacheTable<IInsApproveResultCache> InsApproveResult { get; }
    }
}

namespace BRITEREX.Cache.EquityCache
{
    public interface IEquityInsCache : ICacheRow
    {
        int InsId { get; } int IndexDailyModify { get; } int FundId { get; } int AssetId { get; } int CombiId { get; }
        int DirectOperator { get; } int TradeOperator { get; } int InsPriority { get; } char NewinsFlag { get; } char InsStatus { get; }
        string Remark { get; } DateTime InsBeginDate { get; } DateTime InsEndDate { get; } int InsDisplayType { get; } char InsType { get; } string MarketNoList { get; }
    }
    public interface IEquityInsStockCache : ICacheRow
    {
        int InsId { get; } int IndexDailyModify { get; } int FundId { get; } int AssetId { get; } int CombiId { get; }
        int MarketNo { get; } string ReportCode { get; } int StockType { get; } int EntrustDirection { get; }
        double InsAmount { get; } double InsPrice { get; } double InsBalance { get; }
        double EntrustAmount { get; } double TotalEntrustAmount { get; } double EntrustBalance { get; } double TotalEntrustBalance { get; }
        double DealAmount { get; } double TotalDealAmount { get; } double DealBalance { get; } double TotalDealBalance { get; }
    }
    public interface IEquityInsOperationCache : ICacheRow
    {
        int InsId { get; } int SerialNo { get; } char InsOpType { get; } int OperatorNo { get; } DateTime OperateDate { get; } TimeSpan OperateTime { get; } string Remark { get; }
    }
    public interface IEquityInsRiskCache : ICacheRow { int InsId { get; } int SerialNo { get; } int MarketNo { get; } string ReportCode { get; } string RiskName { get; } string RiskInfo { get; } }
    public interface IRzrqEntrustCache : ICacheRow
    {
        int InsId { get; } int EntrustSerialNo { get; } int BatchSerialNo { get; } char EntrustStatus { get; } int MarketNo { get; } string ReportCode { get; }
        int EntrustDirection { get; } double EntrustAmount { get; } char EntrustPriceType { get; } double EntrustPrice { get; }
        double TotalDealAmount { get; } double TotalDealBalance { get; } int EntrustTime { get; } int FundId { get; } int AssetId { get; } int CombiId { get; }
    }
    public interface IRzrqRealdealCache : ICacheRow
    {
        int InsId { get; } int RealdealSerialNo { get; } int BatchSerialNo { get; } int EntrustSerialNo { get; } int MarketNo { get; } string ReportCode { get; }
        int EntrustDirection { get; } double DealAmount { get; } double DealBalance { get; } double DealPrice { get; } int DealTime { get; }
        int FundId { get; } int AssetId { get; } int CombiId { get; }
    }
    public interface IRzrqEntrustCacheTable : ICacheTable<IRzrqEntrustCache> { }
    public interface IRzrqRealdealCacheTable : ICacheTable<IRzrqRealdealCache> { }

    public class EquityInsCache : CacheRow, IEquityInsCache
    {
        public int InsId { get; set; } public int IndexDailyModify { get; set; } public int FundId { get; set; } public int AssetId { get; set; } public int CombiId { get; set; }
        public int DirectOperator { get; set; } public int TradeOperator { get; set; } public int InsPriority { get; set; } public char NewinsFlag { get; set; } public char InsStatus { get; set; }
        public string Remark { get; set; } public DateTime InsBeginDate { get; set; } public DateTime InsEndDate { get; set; } public int InsDisplayType { get; set; } public char InsType { get; set; } public string MarketNoList { get; set; }
    }
    public class EquityInsStockCache : CacheRow, IEquityInsStockCache
    {
        public int InsId { get; set; } public int IndexDailyModify { get; set; } public int FundId { get; set; } public int AssetId { get; set; } public int CombiId { get; set; }
        public int MarketNo { get; set; } public string ReportCode { get; set; } public int StockType { get; set; } public int EntrustDirection { get; set; }
        public double InsAmount { get; set; } public double InsPrice { get; set; } public double InsBalance { get; set; }
        public double EntrustAmount { get; set; } public double TotalEntrustAmount { get; set; } public double EntrustBalance { get; set; } public double TotalEntrustBalance { get; set; }
        public double DealAmount { get; set; } public double TotalDealAmount { get; set; } public double DealBalance { get; set; } public double TotalDealBalance { get; set; }
    }
    public class EquityInsOperationCache : CacheRow, IEquityInsOperationCache
    {
        public int InsId { get; set; } public int SerialNo { get; set; } public char InsOpType { get; set; } public int OperatorNo { get; set; } public DateTime OperateDate { get; set; } public TimeSpan OperateTime { get; set; } public string Remark { get; set; }
    }
    public class EquityInsRiskCache : CacheRow, IEquityInsRiskCache
    {
        public int InsId { get; set; } public int SerialNo { get; set; } public int MarketNo { get; set; } public string ReportCode { get; set; } public string RiskName { get; set; } public string RiskInfo { get; set; }
    }
    public class RzrqEntrustCache : CacheRow, IRzrqEntrustCache
    {
        public int InsId { get; set; } public int EntrustSerialNo { get; set; } public int BatchSerialNo { get; set; } public char EntrustStatus { get; set; } public int MarketNo { get; set; } public string ReportCode { get; set; }
        public int EntrustDirection { get; set; } public double EntrustAmount { get; set; } public char EntrustPriceType { get; set; } public double EntrustPrice { get; set; }
        public double TotalDealAmount { get; set; } public double TotalDealBalance { get; set; } public int EntrustTime { get; set; } public int FundId { get; set; } public int AssetId { get; set; } public int CombiId { get; set; }
    }
    public class RzrqRealdealCache : CacheRow, IRzrqRealdealCache
    {
        public int InsId { get; set; } public int RealdealSerialNo { get; set; } public int BatchSerialNo { get; set; } public int EntrustSerialNo { get; set; } public int MarketNo { get; set; } public string ReportCode { get; set; }
        public int EntrustDirection { get; set; } public double DealAmount { get; set; } public double DealBalance { get; set; } public double DealPrice { get; set; } public int DealTime { get; set; }
        public int FundId { get; set; } public int AssetId { get; set; } public int CombiId { get; set; }
    }
    public class RzrqEntrustCacheTable : CacheTable<IRzrqEntrustCache>, IRzrqEntrustCacheTable
    {
        public RzrqEntrustCacheTable(TradingServer server) : base(server, "RzrqEntrust", typeof(RzrqEntrustCache), r => new object[] { r.EntrustSerialNo }) { }
    }
    public class RzrqRealdealCacheTable : CacheTable<IRzrqRealdealCache>, IRzrqRealdealCacheTable
    {
        public RzrqRealdealCacheTable(TradingServer server) : base(server, "RzrqRealdeal", typeof(RzrqRealdealCache), r => new object[] { r.RealdealSerialNo }) { }
    }

    public interface IClientCacheReader : BRITEREX.Cache.IClientCacheReader
    {
        CacheTable<IEquityInsCache> EquityIns { get; }
        CacheTable<IEquityInsStockCache> EquityInsStock { get; }
        CacheTable<IEquityInsOperationCache> EquityInsOperation { get; }
        CacheTable<IEquityInsRiskCache> EquityInsRisk { get; }
        RzrqEntrustCacheTable RzrqEntrust { get; }
        RzrqRealdealCacheTable RzrqRealdeal { get; }
        CacheTable<ICacheRow> SpotEntrust { get; }
        CacheTable<ICacheRow> SpotRealdeal { get; }
    }

    /// <summary>The client cache: every table over the one server.</summary>
    public class ClientCacheReader : IClientCacheReader
    {
        public ClientCacheReader(TradingServer server)
        {
            Fund = new CacheTable<IFundCache>(server, "Fund", typeof(FundCache), r => new object[] { r.FundId });
            Asset = new CacheTable<IAssetCache>(server, "Asset", typeof(AssetCache), r => new object[] { r.AssetId });
            Combi = new CacheTable<ICombiCache>(server, "Combi", typeof(CombiCache), r => new object[] { r.CombiId });
            Operator = new CacheTable<IOperatorCache>(server, "Operator", typeof(OperatorCache), r => new object[] { r.OperatorNo });
            Market = new CacheTable<IMarketCache>(server, "Market", typeof(MarketCache), r => new object[] { r.MarketNo });
            Stock = new CacheTable<IStockCache>(server, "Stock", typeof(StockCache), r => new object[] { r.ReportCode, r.MarketNo });
            EntrustDirectionDefine = new CacheTable<IEntrustDirectionDefineCache>(server, "EntrustDirectionDefine", typeof(EntrustDirectionDefineCache), r => new object[] { r.EntrustDirection });
            Dictionary = new CacheTable<IDictionaryCache>(server, "Dictionary", typeof(DictionaryCache), r => new object[] { r.DicNo, r.SubDicNo });
            EtfBaseInfo = new CacheTable<IEtfBaseInfoCache>(server, "EtfBaseInfo", typeof(EtfBaseInfoCache), r => new object[] { r.MarketNo, r.ReportCode });
            EtfBaseInfoQuery = new CacheTable<IEtfBaseInfoQueryCache>(server, "EtfBaseInfoQuery", typeof(EtfBaseInfoQueryCache), r => new object[] { r.MarketNo, r.ReportCode });
            InsApproveResult = new CacheTable<IInsApproveResultCache>(server, "InsApproveResult", typeof(InsApproveResultCache), r => new object[] { r.InsId, r.SerialNo });
            EquityIns = new CacheTable<IEquityInsCache>(server, "EquityIns", typeof(EquityInsCache), r => new object[] { r.InsId, r.IndexDailyModify });
            EquityInsStock = new CacheTable<IEquityInsStockCache>(server, "EquityInsStock", typeof(EquityInsStockCache), r => new object[] { r.InsId, r.IndexDailyModify, r.MarketNo, r.ReportCode });
            EquityInsOperation = new CacheTable<IEquityInsOperationCache>(server, "EquityInsOperation", typeof(EquityInsOperationCache), r => new object[] { r.InsId, r.SerialNo });
            EquityInsRisk = new CacheTable<IEquityInsRiskCache>(server, "EquityInsRisk", typeof(EquityInsRiskCache), r => new object[] { r.InsId, r.SerialNo });
            RzrqEntrust = new RzrqEntrustCacheTable(server);
            RzrqRealdeal = new RzrqRealdealCacheTable(server);
            SpotEntrust = new CacheTable<ICacheRow>(server, "SpotEntrust", typeof(CacheRow), r => new object[0]);
            SpotRealdeal = new CacheTable<ICacheRow>(server, "SpotRealdeal", typeof(CacheRow), r => new object[0]);
        }

        public CacheTable<IFundCache> Fund { get; }
        public CacheTable<IAssetCache> Asset { get; }
        public CacheTable<ICombiCache> Combi { get; }
        public CacheTable<IOperatorCache> Operator { get; }
        public CacheTable<IMarketCache> Market { get; }
        public CacheTable<IStockCache> Stock { get; }
        public CacheTable<IEntrustDirectionDefineCache> EntrustDirectionDefine { get; }
        public CacheTable<IDictionaryCache> Dictionary { get; }
        public CacheTable<IEtfBaseInfoCache> EtfBaseInfo { get; }
        public CacheTable<IEtfBaseInfoQueryCache> EtfBaseInfoQuery { get; }
        public CacheTable<IInsApproveResultCache> InsApproveResult { get; }
        public CacheTable<IEquityInsCache> EquityIns { get; }
        public CacheTable<IEquityInsStockCache> EquityInsStock { get; }
        public CacheTable<IEquityInsOperationCache> EquityInsOperation { get; }
        public CacheTable<IEquityInsRiskCache> EquityInsRisk { get; }
        public RzrqEntrustCacheTable RzrqEntrust { get; }
        public RzrqRealdealCacheTable RzrqRealdeal { get; }
        public CacheTable<ICacheRow> SpotEntrust { get; }
        public CacheTable<ICacheRow> SpotRealdeal { get; }

        /// <summary>Fills every table once, as the terminal does at sign-in.</summary>
        public void RefreshAll()
        {
            foreach (var p in typeof(ClientCacheReader).GetProperties())
                ((ICacheInfo)p.GetValue(this)).RefreshFromServer();
        }
    }
}
