/*
 * Drives the 指令管理 tab against the test data and checks the instruction tree: the order of root
 * rows, the lines under each instruction, the sums and ratios an instruction takes from its lines,
 * the status filters, and how a server update reaches the tree. Each test opens the menu through
 * Open, which waits until the tree has rows. Rows are then looked up by InsId with Ins, which
 * searches root nodes only.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using DevExpress.XtraTreeList;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class InsTreeTests
    {
        /// <summary>
        /// Builds a server from the test data, with the optional change made to its JSON first, so
        /// a test can alter one table or parameter before the menu reads it.
        /// </summary>
        internal static TreeList Open(out InsManageView view, Action<JObject> change = null) => Open(Ui.Server(change), out view);

        internal static TreeList Open(BRITEREX.Cache.Service.TradingServer server, out InsManageView view)
        {
            view = Ui.Select<InsManageView>(Ui.Open(server), "指令管理");
            var tree = Ui.Tree(view);
            // The tree fills only after the tab is built, so reading Nodes before this wait could
            // find it empty.
            Ui.WaitFor(() => tree.Nodes.Count > 0, "the instruction tree");
            return tree;
        }

        /// <summary>
        /// Only top-level nodes are searched, so a line's view model is never returned, and First
        /// throws if no instruction has that InsId.
        /// </summary>
        internal static IInsViewModel Ins(TreeList tree, int insId) => (IInsViewModel)tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == insId).Data;

        [Fact]
        public void TreeShowsEachInstructionOverItsLinesInPriorityOrder() => Ui.Run(() =>
        {
            var tree = Open(out var view);

            // With the priority parameter as the test data sets it, 19 (插单) and 12 (优先) lead, and
            // the rest follow with the higher InsId first. Compare this with the order seen when
            // the parameter is "0".
            Assert.Equal(new[] { 19, 12, 14, 13, 11 }, Ui.Roots(tree));
            var lines = tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == 12).Nodes.Select(n => (InsTreeStockViewModel)n.Data).ToList();
            Assert.Equal(new[] { "600036", "600000" }, lines.Select(l => l.ReportCode));
            Assert.Equal("5", Ui.Named<Label>(view, "lblRowCount").Text);
            Assert.Equal("插单", Ui.CellText(tree, Ins(tree, 19), "优先级"));
            Assert.Equal("优先", Ui.CellText(tree, Ins(tree, 12), "优先级"));
            Assert.Equal("普通", Ui.CellText(tree, Ins(tree, 11), "优先级"));
            Assert.Equal("操作中", Ui.CellText(tree, Ins(tree, 12), "指令状态"));
            Assert.Equal("", Ui.CellText(tree, lines[0], "指令状态"));
            Assert.Equal("", Ui.CellText(tree, lines[0], "指令序号"));
        });

        [Fact]
        public void AnInstructionSumsItsLines() => Ui.Run(() =>
        {
            var tree = Open(out _);
            var ins = Ins(tree, 12);

            Assert.Equal(2000, ins.InsAmount);
            Assert.Equal(40000, ins.InsBalance);
            // Ratios are percentages of the planned amount: 500 entrusted of 2000 gives 25, and
            // 300 dealt of 2000 gives 15.
            Assert.Equal(500, ins.EntrustAmount);
            Assert.Equal(25, ins.EntrustRatio);
            Assert.Equal(300, ins.DealAmount);
            Assert.Equal(15, ins.DealRatio);
            Assert.Equal(20, ins.DealAvgPrice);
            Assert.Equal("上交所", ins.Market);
            Assert.Equal("-", ins.EntrustDirection);
            Assert.Equal(20, ins.InsPrice);

            var mixed = Ins(tree, 11);
            // For instruction 11 InsPrice is -1, and the price cell formats that as "--" rather
            // than as the number.
            Assert.Equal(-1, mixed.InsPrice);
            Assert.Equal("-", mixed.Market);
            Assert.Equal("融资买入", mixed.EntrustDirection);
            Assert.Equal("--", Ui.CellText(tree, mixed, "指令价格"));
        });

        [Fact]
        public void ALineWithNoPlannedAmountShowsRatiosOfZero() => Ui.Run(() =>
        {
            // Gives one line of instruction 12 a planned amount of zero, so the ratio columns must
            // cope with a zero divisor.
            var tree = Open(out _, d => Ui.Table(d, "EquityInsStock").First(r => (int)r["InsId"] == 12 && (string)r["ReportCode"] == "600036")["InsAmount"] = 0);
            var line = tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == 12).Nodes.Select(n => n.Data).First(l => ((IInsViewModel)l).ReportCode == "600036");

            Assert.Equal("0", Ui.CellText(tree, line, "成交比例"));
            Assert.Equal("0", Ui.CellText(tree, line, "委托比例"));
        });

        [Fact]
        public void WithoutThePriorityParameterTheNewestComesFirst() => Ui.Run(() =>
        {
            var tree = Open(out _, d => d["SysParams"]["InsPriority"] = "0");

            // Without priority the roots run by InsId, highest first, so 12 drops back between 13
            // and 11.
            Assert.Equal(new[] { 19, 14, 13, 12, 11 }, Ui.Roots(tree));
        });

        [Fact]
        public void FiltersSplitByStatusAndEntrustedAmount() => Ui.Run(() =>
        {
            var tree = Open(out var view);
            void filter(string name) => Ui.Named<RadioButton>(view, name).PerformClick();

            filter("rbtnUnDeal");
            Assert.Equal(new[] { 19, 11 }, Ui.Roots(tree));
            filter("rbtnDealing");
            Assert.Equal(new[] { 12 }, Ui.Roots(tree));
            // The row count label follows the filter and counts root rows, here the single
            // instruction 12.
            Assert.Equal("1", Ui.Named<Label>(view, "lblRowCount").Text);
            filter("rbtnCon");
            Assert.Equal(new[] { 13 }, Ui.Roots(tree));
            filter("rbtnRejectCancel");
            Assert.Equal(new[] { 14 }, Ui.Roots(tree));
            filter("rbtnAll");
            Assert.Equal(new[] { 19, 12, 14, 13, 11 }, Ui.Roots(tree));
        });

        [Fact]
        public void AServerChangeShowsAfterRefreshData() => Ui.Run(() =>
        {
            var server = Ui.Server();
            var tree = Open(server, out _);
            tree.FocusedNode = tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == 12);

            // Sets InsStatus of instruction 11 to "3" on the server. The open tree is expected to
            // show it as 已分发 without being reopened.
            server.Update("EquityIns", rows => rows.First(r => (int)r["InsId"] == 11)["InsStatus"] = "3");

            Ui.WaitFor(() => Ui.CellText(tree, Ins(tree, 11), "指令状态") == "已分发", "the new status");
            // The refresh must keep focus on the row that had it before.
            Assert.Equal(12, ((IInsViewModel)tree.FocusedNode.Data).InsId);
            Ui.WaitFor(() => tree.Cursor == Cursors.Default, "the normal cursor");
        });
    }
}
