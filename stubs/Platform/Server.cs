// Stand-in for the trading server and its LS call interface (BRITEREX.Service, BRITEREX.Service.EQ):
// holds the tables of a data file and answers the calls the menu and the stand-in panels make.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRITEREX.Service.EQ;
using Newtonsoft.Json.Linq;

namespace BRITEREX.Cache.Service
{
    public class TradingServer
    {
        /// <summary>The status a cancelled instruction takes.</summary>
        public const char CancelledStatus = '5';
        static readonly char[] cannotCancel = { '4', '5', '6', '7', '8' };

        readonly object sync = new object();
        readonly JObject data;

        /// <summary>Raised after every change the server makes.</summary>
        public event Action Changed;

        public TradingServer(JObject data)
        {
            this.data = data;
        }

        public static TradingServer Load(string path) => new TradingServer(JObject.Parse(File.ReadAllText(path)));

        public int SignedInOperator => (int)data["SignedInOperator"];

        public bool MenuAuthorized(int menuNo) => data["MenuRights"].Values<int>().Contains(menuNo);

        public string SysParam(string name) => (string)data["SysParams"]?[name];

        /// <summary>A text the stand-in panels show, from the data file.</summary>
        public string Text(string name) => (string)data["Texts"]?[name] ?? name;

        JArray table(string name)
        {
            var tables = (JObject)data["Tables"];
            if (tables[name] == null) tables[name] = new JArray();
            return (JArray)tables[name];
        }

        /// <summary>A copy of the table's current rows.</summary>
        public List<JObject> Snapshot(string name)
        {
            lock (sync) return table(name).Select(r => (JObject)r.DeepClone()).ToList();
        }

        /// <summary>Changes a table at the server, then reports the change.</summary>
        public void Update(string name, Action<JArray> change)
        {
            lock (sync) change(table(name));
            Changed?.Invoke();
        }

        #region instructions
        public List<hspub_opubinscancelreturn> CancelInstructions(IEnumerable<zlpub_oinscancelbatch> items)
        {
            var results = new List<hspub_opubinscancelreturn>();
            lock (sync)
            {
                foreach (var item in items)
                {
                    var result = new hspub_opubinscancelreturn { InsId = item.InsId };
                    var rows = table("EquityIns").Where(r => (int)r["InsId"] == item.InsId).ToList();
                    if (rows.Count == 0)
                    {
                        result.ErrorNo = 1;
                        result.ErrorInfo = Text("InsNotFound");
                    }
                    else if (rows.Any(r => cannotCancel.Contains(((string)r["InsStatus"])[0])))
                    {
                        result.ErrorNo = 2;
                        result.ErrorInfo = Text("InsCannotCancel");
                    }
                    else
                    {
                        rows.ForEach(r => r["InsStatus"] = CancelledStatus.ToString());
                        addOperation(item.InsId, '3', item.CancelReason);
                    }
                    results.Add(result);
                }
            }
            Changed?.Invoke();
            return results;
        }

        void addOperation(int insId, char type, string remark)
        {
            var log = table("EquityInsOperation");
            var now = DateTime.Now;
            log.Add(new JObject
            {
                ["InsId"] = insId,
                ["SerialNo"] = log.Count == 0 ? 1 : log.Max(r => (int)r["SerialNo"]) + 1,
                ["InsOpType"] = type.ToString(),
                ["OperatorNo"] = SignedInOperator,
                ["OperateDate"] = now.Date,
                ["OperateTime"] = now.TimeOfDay.ToString(@"hh\:mm\:ss"),
                ["Remark"] = remark
            });
        }

        /// <summary>The workflow instance the approval rows hold for the instruction, or null.</summary>
        public int? WorkflowInstance(int insId, int indexDailyModify)
        {
            lock (sync)
                return table("InsApproveResult")
                    .Where(r => (int)r["InsId"] == insId && (int)r["IndexDailyModify"] == indexDailyModify && (int)r["WfInstanceId"] > 0)
                    .Select(r => (int?)r["WfInstanceId"]).FirstOrDefault();
        }
        #endregion

        #region basket
        /// <summary>The money figures of an asset: AvailableDeposit, MoneyLimit, StockLimit, FinanceEnableBalance.</summary>
        public JObject AssetMoney(int fundId, int assetId)
        {
            lock (sync)
                return (JObject)table("AssetMoney").FirstOrDefault(r => (int)r["FundId"] == fundId && (int)r["AssetId"] == assetId)?.DeepClone();
        }

        /// <summary>Checks each line's balance against the asset's stock limit and the total against its money limit.</summary>
        public List<string> RiskCheck(int fundId, int assetId, IList<double> lineBalances)
        {
            var money = AssetMoney(fundId, assetId);
            if (money == null) return lineBalances.Select(_ => Text("RiskNoAsset")).ToList();
            var overMoney = lineBalances.Sum() > (double)money["MoneyLimit"];
            return lineBalances.Select(b => b > (double)money["StockLimit"] ? Text("RiskStockLimit")
                                          : overMoney ? Text("RiskMoneyLimit") : Text("RiskPass")).ToList();
        }

        /// <summary>Places a new margin basket instruction with one stock line per given line; returns its InsId.</summary>
        public int PlaceBasket(int fundId, int assetId, int combiId, IList<JObject> lines)
        {
            int insId;
            lock (sync)
            {
                var ins = table("EquityIns");
                insId = ins.Count == 0 ? 1 : ins.Max(r => (int)r["InsId"]) + 1;
                var today = DateTime.Today;
                ins.Add(new JObject
                {
                    ["InsId"] = insId, ["IndexDailyModify"] = 0, ["FundId"] = fundId, ["AssetId"] = assetId, ["CombiId"] = combiId,
                    ["DirectOperator"] = SignedInOperator, ["TradeOperator"] = 0, ["InsPriority"] = 0, ["NewinsFlag"] = "1",
                    ["InsStatus"] = "0", ["Remark"] = "", ["InsBeginDate"] = today, ["InsEndDate"] = today,
                    ["InsDisplayType"] = 3, ["InsType"] = "2",
                    ["MarketNoList"] = string.Join("|", lines.Select(l => (int)l["MarketNo"]).Distinct())
                });
                foreach (var line in lines)
                {
                    var stock = (JObject)line.DeepClone();
                    stock["InsId"] = insId;
                    stock["IndexDailyModify"] = 0;
                    stock["FundId"] = fundId;
                    stock["AssetId"] = assetId;
                    stock["CombiId"] = combiId;
                    table("EquityInsStock").Add(stock);
                }
                addOperation(insId, '1', "");
            }
            Changed?.Invoke();
            return insId;
        }
        #endregion
    }
}

namespace BRITEREX.Service
{
    /// <summary>One LS function of the server.</summary>
    public class LSFunction<TIn, TOut>
    {
        readonly Func<TIn, TOut> call;

        public LSFunction(Func<TIn, TOut> call)
        {
            this.call = call;
        }

        public TOut Call(TIn input, int timeout) => call(input);
    }

    public class LSINPUT_审批管理_根据指令获取流程实例
    {
        public int InsId { get; set; }
        public int IndexDailyModify { get; set; }
    }

    public class LSOUTPUT_审批管理_根据指令获取流程实例
    {
        public int WfInstanceId { get; set; }
    }

    public class LSController
    {
        public LSController(BRITEREX.Cache.Service.TradingServer server)
        {
            LS_审批管理_根据指令获取流程实例 = new LSFunction<LSINPUT_审批管理_根据指令获取流程实例, LSOUTPUT_审批管理_根据指令获取流程实例>(input =>
            {
                var id = server.WorkflowInstance(input.InsId, input.IndexDailyModify);
                return id == null ? null : new LSOUTPUT_审批管理_根据指令获取流程实例 { WfInstanceId = id.Value };
            });
        }

        public LSFunction<LSINPUT_审批管理_根据指令获取流程实例, LSOUTPUT_审批管理_根据指令获取流程实例> LS_审批管理_根据指令获取流程实例 { get; }
    }
}

namespace BRITEREX.Service.EQ
{
    public class zlpub_oinscancelbatch
    {
        public int InsId { get; set; }
        public string CancelReason { get; set; }
    }

    public class hspub_opubinscancelreturn
    {
        public int InsId { get; set; }
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
    }

    public class LSINPUT_融资融券公共_融资融券指令批量撤销
    {
        public List<zlpub_oinscancelbatch> ZlpubOinscancelbatch { get; } = new List<zlpub_oinscancelbatch>();
    }

    public class LSOUTPUT_融资融券公共_融资融券指令批量撤销
    {
        public List<hspub_opubinscancelreturn> HspubOpubinscancelreturn { get; set; }
    }

    public class LSControllerEQ
    {
        public LSControllerEQ(BRITEREX.Cache.Service.TradingServer server)
        {
            LS_融资融券公共_融资融券指令批量撤销 = new BRITEREX.Service.LSFunction<LSINPUT_融资融券公共_融资融券指令批量撤销, LSOUTPUT_融资融券公共_融资融券指令批量撤销>(input =>
                new LSOUTPUT_融资融券公共_融资融券指令批量撤销 { HspubOpubinscancelreturn = server.CancelInstructions(input.ZlpubOinscancelbatch) });
        }

        public BRITEREX.Service.LSFunction<LSINPUT_融资融券公共_融资融券指令批量撤销, LSOUTPUT_融资融券公共_融资融券指令批量撤销> LS_融资融券公共_融资融券指令批量撤销 { get; }
    }
}
