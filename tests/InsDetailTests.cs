/*
 * Checks that the panels under the instruction tree follow focus. The detail, entrust, deal, risk,
 * approval and log grids show the focused instruction, a stock child narrows them to that stock,
 * and clicking rbtnCon clears them. A second test checks that a closed menu gets no more refreshes
 * while a reopened one does.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRITEREX.Menu.Ins.Common;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class InsDetailTests
    {
        [Fact]
        public void DetailTabsFollowTheFocusedRow() => Ui.Run(() =>
        {
            // Instruction 13 is removed from EquityIns before the server is built, so it never
            // appears in the tree.
            var server = Ui.Server(d => Ui.Table(d, "EquityIns").First(r => (int)r["InsId"] == 13).Remove());
            var tree = InsTreeTests.Open(server, out var view);
            Dictionary<string, string> details() => Ui.Find<DataGridView>(Ui.Find<InsDetailPanel>(view).First()).First().Rows.Cast<DataGridViewRow>()
                .ToDictionary(r => (string)r.Cells[0].Value, r => (string)r.Cells[1].Value);
            int[] entrusts() => Ui.Rows(Ui.Find<InsEntrustGrid>(view).First()).Cast<InsEntrustViewModel>().Select(r => r.EntrustNo).ToArray();
            int[] deals() => Ui.Rows(Ui.Find<InsDealGrid>(view).First()).Cast<InsDealViewModel>().Select(r => r.ConID).ToArray();
            int rows<T>() where T : Control => Ui.Rows(Ui.Find<T>(view).First()).Count;
            var node = tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == 12);

            // Setting FocusedNode raises FocusedNodeChanged on the tree, and that event is what
            // the panels are expected to follow.
            tree.FocusedNode = node;
            Assert.Equal("12", details()["指令序号"]);
            Assert.Equal("20.000", details()["指令价格"]);
            Assert.Equal("2,000", details()["指令数量"]);
            Assert.Equal(new[] { 33, 32, 31 }, entrusts());
            Assert.Equal(new[] { "已撤单", "已申报", "部分成交" }, Ui.Rows(Ui.Find<InsEntrustGrid>(view).First()).Cast<InsEntrustViewModel>().Select(r => r.EntrustStatusName));
            Assert.Equal(new[] { 42, 41 }, deals());
            Assert.Equal(2, rows<InsRiskGrid>());
            Assert.Equal(1, rows<InsApproveFlowGrid>());
            Assert.Equal(1, rows<InsOperationLogGrid>());

            // Focusing the child stock row 600036 under 12 narrows entrusts, deals and risks to
            // that stock, so entrust 33 and deal 42 drop out.
            tree.FocusedNode = node.Nodes.First(n => ((InsTreeStockViewModel)n.Data).ReportCode == "600036");
            Assert.Equal(new[] { 32, 31 }, entrusts());
            Assert.Equal(new[] { 41 }, deals());
            Assert.Equal(1, rows<InsRiskGrid>());

            tree.FocusedNode = tree.Nodes.First(n => ((IInsViewModel)n.Data).InsId == 11);
            Assert.Equal("--", details()["指令价格"]);
            Assert.Empty(entrusts());

            Ui.Named<RadioButton>(view, "rbtnCon").PerformClick();
            Assert.Empty(details());
            Assert.Empty(entrusts());
            Assert.Empty(deals());
            Assert.Equal(0, rows<InsApproveFlowGrid>());
            Assert.Equal(0, rows<InsOperationLogGrid>());
        });

        [Fact]
        public void ClosingTheMenuStopsItsRefresh() => Ui.Run(() =>
        {
            var server = Ui.Server();
            var closed = InsTreeTests.Open(server, out var view);
            var shown = closed.DataSource;
            view.FindForm().Close();
            var tree = InsTreeTests.Open(server, out _);

            server.Update("EquityIns", rows => rows.First(r => (int)r["InsId"] == 11)["InsStatus"] = "3");
            Ui.WaitFor(() => Ui.CellText(tree, InsTreeTests.Ins(tree, 11), "指令状态") == "已分发", "the reopened menu's refresh");
            Ui.Pump(1500);

            // The DataSource setter rebuilds the tree, so any refresh of the closed tree that
            // assigned a new list would fail Assert.Same; the extra 1.5 seconds of pumping gives
            // such a refresh time to happen.
            Assert.Same(shown, closed.DataSource);
        });
    }
}
