// Stand-in for the terminal's equity helpers (BRITEREX.EquityCommon): the instruction tree models and
// their cache controller, and the small helpers the menu calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Cache.Service;
using BRITEREX.Common;
using BRITEREX.GlobalContext;
using DevExpress.XtraTreeList;

namespace BRITEREX.EquityCommon
{
    /// <summary>A tree row: KeyId and ParentId place it in the tree.</summary>
    public interface ITreeModelForEquity
    {
        string KeyId { get; }
        string ParentId { get; }
    }

    public abstract class TreeModelForEquity : ITreeModelForEquity
    {
        public abstract string PrimaryKey { get; }
        public abstract string ParentKey { get; }
        public string KeyId => PrimaryKey;
        public string ParentId => ParentKey;

        /// <summary>Computes the row's figures from its cache items.</summary>
        public abstract void SetValue();
    }

    /// <summary>One detail row: the parent cache item and this row's child cache item.</summary>
    public abstract class DetailCacheTreeModelForEquity<TChild, TParent> : TreeModelForEquity
    {
        public TParent CacheItem { get; internal set; }
        public TChild ChildCacheItem { get; internal set; }
    }

    /// <summary>One group row over its detail rows.</summary>
    public abstract class DetailCacheTreeGroupModelForEquity<TChild, TParent> : TreeModelForEquity
    {
        public List<DetailCacheTreeModelForEquity<TChild, TParent>> Detail { get; internal set; } = new List<DetailCacheTreeModelForEquity<TChild, TParent>>();
        public List<TChild> ChildCacheItemList { get; internal set; } = new List<TChild>();
    }

    public delegate bool PredicateForEquity<T1, T2>(T1 item, T2 children);

    public delegate SortResult SortFunc<T>(T first, T second);

    public class CacheViewRefreshedArgs : EventArgs { }

    /// <summary>
    /// Shows the instructions and their stock lines of the cache in a tree: one group per instruction
    /// that the current predicate accepts, its stock lines as details; reloads when the cache changes.
    /// </summary>
    public class OEquityInsStockCacheTreeController<TI, TDetail, TGroup> : IDisposable
        where TDetail : DetailCacheTreeModelForEquity<IEquityInsStockCache, IEquityInsCache>, TI, new()
        where TGroup : DetailCacheTreeGroupModelForEquity<IEquityInsStockCache, IEquityInsCache>, TI, new()
    {
        readonly TreeList tree;
        readonly Dictionary<string, PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>> predicates;
        readonly SortFunc<TI> sort;
        readonly Timer timer;
        Dictionary<string, TGroup> groups = new Dictionary<string, TGroup>();
        Dictionary<string, TDetail> details = new Dictionary<string, TDetail>();
        int loadedVersion = -1;

        public OEquityInsStockCacheTreeController(TreeList tree, Dictionary<string, PredicateForEquity<IEquityInsCache, List<IEquityInsStockCache>>> predicates, SortFunc<TI> sort, int ms, bool autoRefresh)
        {
            this.tree = tree;
            this.predicates = predicates;
            this.sort = sort;
            timer = new Timer { Interval = ms };
            timer.Tick += (s, e) => { if (loadedVersion != CacheVersion.Value) load(); };
        }

        /// <summary>The key of the predicate in use; the first one until it is set.</summary>
        public string DataMatchType { get; set; }
        public bool InsertDataReverse { get; set; }

        public event EventHandler<CacheViewRefreshedArgs> CacheViewRefreshed;

        /// <summary>Starts the view: the first load follows at once, after the caller has hooked its events.</summary>
        public void CacheViewLoad()
        {
            timer.Start();
            if (tree.IsHandleCreated) tree.BeginInvoke(new Action(load));
        }

        public void RefreshViewNow() => load();

        public void Dispose() => timer.Dispose();

        void load()
        {
            loadedVersion = CacheVersion.Value;
            var reader = GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>();
            var predicate = DataMatchType != null && predicates.ContainsKey(DataMatchType) ? predicates[DataMatchType] : predicates.Values.First();
            var lines = reader.EquityInsStock.Rows;
            var newGroups = new Dictionary<string, TGroup>();
            var newDetails = new Dictionary<string, TDetail>();
            var ordered = new List<TGroup>();
            foreach (var ins in reader.EquityIns.Rows)
            {
                var insLines = lines.Where(l => l.InsId == ins.InsId && l.IndexDailyModify == ins.IndexDailyModify).ToList();
                if (insLines.Count == 0 || !predicate(ins, insLines)) continue;
                var key = ins.InsId + "-" + ins.IndexDailyModify;
                var group = groups.TryGetValue(key, out var known) ? known : new TGroup();
                group.Detail = insLines.Select(line =>
                {
                    var detailKey = key + "|" + line.MarketNo + "|" + line.ReportCode;
                    var detail = details.TryGetValue(detailKey, out var old) ? old : new TDetail();
                    detail.CacheItem = ins;
                    detail.ChildCacheItem = line;
                    detail.SetValue();
                    newDetails[detailKey] = detail;
                    return (DetailCacheTreeModelForEquity<IEquityInsStockCache, IEquityInsCache>)detail;
                }).ToList();
                group.ChildCacheItemList = insLines;
                group.SetValue();
                newGroups[key] = group;
                int at = ordered.FindIndex(other => sort(group, other) == SortResult.Before);
                ordered.Insert(at < 0 ? ordered.Count : at, group);
            }
            groups = newGroups;
            details = newDetails;
            var source = new List<TI>();
            foreach (var group in ordered)
            {
                source.Add(group);
                source.AddRange(group.Detail.Cast<TI>());
            }
            tree.DataSource = source;
            CacheViewRefreshed?.Invoke(this, new CacheViewRefreshedArgs());
        }
    }

    public static class InsComm
    {
        public static bool DoubleEqualZero(this double value) => Math.Abs(value) < 1e-6;

        public static string GetDisplayText(string value, string defaultText) => string.IsNullOrEmpty(value) ? defaultText : value;

        public static string RzrqConvertInsPrice(int marketNo, int stockType, int entrustDirection, double price, bool showZero) =>
            DoubleEqualZero(price) && !showZero ? StringHelper.EmptyZero : price.ToString("0.000");
    }

    public enum BoardBlock { Other, 主板, 中小板, 创业板, 科创板 }

    public static class CommFunc
    {
        /// <summary>The board of a security, from its market and code.</summary>
        public static string GetBoardBlockTypeStr(IStockCache stock)
        {
            var code = stock.ReportCode ?? "";
            var board = stock.MarketNo == 1 ? (code.StartsWith("688") ? BoardBlock.科创板 : code.StartsWith("60") ? BoardBlock.主板 : BoardBlock.Other)
                      : stock.MarketNo == 2 ? (code.StartsWith("300") ? BoardBlock.创业板 : code.StartsWith("002") ? BoardBlock.中小板 : code.StartsWith("00") ? BoardBlock.主板 : BoardBlock.Other)
                      : BoardBlock.Other;
            return board.ToString();
        }

        /// <summary>True for ETF creation and redemption, whose amounts count in creation units.</summary>
        public static bool NeedEntrustByCombo(int stockType, int entrustDirection) =>
            stockType == ConstParam.StockTypeEtf && ConstParam.EtfComboDirectionsLst.Contains(entrustDirection);

        /// <summary>Opens the workflow page whose address pattern the host's config file gives.</summary>
        public static void OpenWebBrowser(int wfInstanceId)
        {
            var url = string.Format(ConfigurationManager.AppSettings["WorkflowPageUrl"], wfInstanceId);
            Process.Start(new ProcessStartInfo(ConfigurationManager.AppSettings["WorkflowBrowser"] ?? "xdg-open", url) { UseShellExecute = false });
        }
    }

    public static class ConstParam
    {
        public const int StockTypeEtf = 9;
        public static readonly List<int> EtfComboDirectionsLst = new List<int> { 28, 29 };
        public static readonly List<int> DepositAllDirectionsLst = new List<int> { 37, 38 };
        public static readonly List<int> RepayAllDirectionsLst = new List<int> { 65, 66 };
    }

    public static class DM
    {
        public enum EEntrustDirection { DEP8B = 8 }
    }

    public static class ComboComm
    {
        /// <summary>The stock types of the stock-type dictionary.</summary>
        public const int StockTypeDictionary = 610001;

        public static List<int> GetStockTypes() =>
            GContext.Get<BRITEREX.Cache.IClientCacheReader>().Dictionary.Rows.Where(d => d.DicNo == StockTypeDictionary).Select(d => int.Parse(d.SubDicNo)).ToList();
    }

    public static class PubSysParamHelper
    {
        /// <summary>True when the system parameter orders instructions by priority.</summary>
        public static bool InsPriorityEnabled => GContext.Get<TradingServer>().SysParam("InsPriority") == "1";
    }
}
