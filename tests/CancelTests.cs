/*
 * Drives the instruction tree's cancel command end to end against a test trading server. Each test
 * opens the menu, registers handlers for the modal confirm, result or message dialogs before
 * acting, and then checks the dialog lists, the server's instruction and log rows, or the tree's
 * cells. Rows are chosen by selecting grid rows and the first query panel's btnCancel is clicked,
 * or the panel's presenter is called directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Common;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using DevExpress.XtraTreeList;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class CancelTests
    {
        /// <summary>
        /// Reads InsStatus for one instruction from a snapshot of the server's EquityIns table;
        /// First throws if the id is absent.
        /// </summary>
        static string status(BRITEREX.Cache.Service.TradingServer server, int insId) =>
            (string)server.Snapshot("EquityIns").First(r => (int)r["InsId"] == insId)["InsStatus"];

        static void select(TreeList tree, params int[] insIds)
        {
            var grid = Ui.Cells(tree);
            // With no ids the grid is left with nothing selected, which the last test relies on.
            grid.ClearSelection();
            var flat = Ui.Flat(tree.Nodes);
            foreach (var insId in insIds)
                grid.Rows[flat.FindIndex(n => n.ParentNode == null && ((IInsViewModel)n.Data).InsId == insId)].Selected = true;
        }

        static void cancel(InsManageView view) => Ui.Named<Button>(Ui.Find<PackageInsQueryPanel>(view).First(), "btnCancel").PerformClick();

        [Fact]
        public void ThePresenterCancelsThroughTheServer() => Ui.Run(() =>
        {
            // A fresh RzrqPackageInsParam is saved before the menu opens, so the success prompt
            // the second test turns off starts from its default.
            RzrqPackageInsParam.Save(new RzrqPackageInsParam());
            var server = Ui.Server();
            var tree = InsTreeTests.Open(server, out var view);
            var presenter = Ui.Field<IRzrqPackageInsPanelPresenter>(Ui.Find<PackageInsQueryPanel>(view).First(), "localPres");
            List<InsCancelOut> results = null;
            // The handler is registered before the call because the result dialog is modal; it
            // keeps the dialog's list and closes the dialog with OK.
            Ui.OnModal<TreeResultDialog<InsCancelOut>>(d => { results = (List<InsCancelOut>)Ui.Tree(d).DataSource; d.DialogResult = DialogResult.OK; });

            presenter.InsCancel(new List<IInsViewModel> { InsTreeTests.Ins(tree, 11), InsTreeTests.Ins(tree, 13) }, "测试撤消");

            Ui.WaitFor(() => results != null, "the result dialog");
            Assert.Equal(new[] { 11, 13 }, results.Select(r => r.InsId));
            Assert.Equal(0, results[0].ErrorNo);
            // One call yields one result per instruction in the order given, success and failure
            // mixed: 11 goes through while 13 is refused.
            Assert.NotEqual(0, results[1].ErrorNo);
            Assert.Equal("不允许撤消", results[1].ErrorInfo);
            Assert.Equal("5", status(server, 11));
            Assert.Equal("7", status(server, 13));
            // Only the cancel of 11 is logged with InsOpType "3", with operator 1 and the remark
            // passed in; Single fails if 13 was logged too.
            var log = server.Snapshot("EquityInsOperation").Single(r => (string)r["InsOpType"] == "3");
            Assert.Equal(11, (int)log["InsId"]);
            Assert.Equal(1, (int)log["OperatorNo"]);
            Assert.Equal("测试撤消", (string)log["Remark"]);
            Ui.WaitFor(() => Ui.CellText(tree, InsTreeTests.Ins(tree, 11), "指令状态") == "已撤消", "the cancelled status");
            Ui.WaitFor(() => Ui.CellText(tree, InsTreeTests.Ins(tree, 11), "撤消人") == "甲", "the canceller");
        });

        [Fact]
        public void TheConfirmListMarksWhatCannotBeCancelledAndOnlyTheRestIsSent() => Ui.Run(() =>
        {
            RzrqPackageInsParam.Save(new RzrqPackageInsParam());
            var server = Ui.Server();
            var tree = InsTreeTests.Open(server, out var view);
            List<InsCancelConfirmViewModel> confirm = null;
            List<InsCancelOut> results = null;
            Ui.OnModal<TreeConfirmDialog<InsCancelConfirmViewModel>>(d =>
            {
                confirm = (List<InsCancelConfirmViewModel>)Ui.Tree(d).DataSource;
                d.RemarkStr = "不要了";
                d.DialogResult = DialogResult.OK;
            });
            Ui.OnModal<TreeResultDialog<InsCancelOut>>(d =>
            {
                results = (List<InsCancelOut>)Ui.Tree(d).DataSource;
                d.NeedTip = false;
                d.DialogResult = DialogResult.OK;
            });

            select(tree, 11, 13);
            cancel(view);

            // The confirm list holds one group row per selected instruction, with child rows whose
            // ParentId is the group's KeyId. 11's group and its two children carry
            // TheEntrustsIsErroring, while 13's group is InsErro with a tip, and so is its one
            // child.
            var group11 = confirm.Single(c => c.InsId == 11 && c.IsGroupRow());
            var group13 = confirm.Single(c => c.InsId == 13 && c.IsGroupRow());
            Assert.Equal(ConfirmType.TheEntrustsIsErroring, group11.ConfirmResult);
            Assert.Equal(ConfirmType.InsErro, group13.ConfirmResult);
            Assert.Equal("指令无法撤消", group13.TipStr);
            Assert.Equal(2, confirm.Count(c => c.ParentId == group11.KeyId && c.ConfirmResult == ConfirmType.TheEntrustsIsErroring));
            Assert.Equal(1, confirm.Count(c => c.ParentId == group13.KeyId && c.TipStr == "指令无法撤消"));
            Ui.WaitFor(() => results != null, "the result dialog");
            // Among the root result rows (ParentId "0") only 11 appears, so 13, marked InsErro,
            // was not sent.
            Assert.Equal(new[] { 11 }, results.Where(r => r.ParentId == "0").Select(r => r.InsId));
            Assert.Equal(2, results.Count(r => r.ParentId == group11.KeyId && r.ErrorNo == 0));
            Assert.Equal("5", status(server, 11));
            Assert.Equal("7", status(server, 13));
            // Setting NeedTip to false turns the success prompt off. After the private static
            // localParam is cleared, Get() must still give false, so the setting lasts beyond that
            // field.
            Assert.False(RzrqPackageInsParam.Get().指令撤消成功提示);
            typeof(RzrqPackageInsParam).GetField("localParam", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.False(RzrqPackageInsParam.Get().指令撤消成功提示);

            // With the prompt turned off, a later success shows no result dialog.
            var shown = false;
            Ui.OnModal<TreeResultDialog<InsCancelOut>>(d => { shown = true; d.DialogResult = DialogResult.OK; });
            Ui.OnModal<TreeConfirmDialog<InsCancelConfirmViewModel>>(d => d.DialogResult = DialogResult.OK);
            select(tree, 12);
            cancel(view);
            Ui.WaitFor(() => status(server, 12) == "5", "the second cancel");
            // The status can change before a late dialog opens, so messages keep being pumped for
            // a second before checking that no dialog was shown.
            Ui.Pump(1000);
            Assert.False(shown);
        });

        [Fact]
        public void CtrlClickAddsASecondInstructionAndBothAreCancelled() => Ui.Run(() =>
        {
            RzrqPackageInsParam.Save(new RzrqPackageInsParam());
            var server = Ui.Server();
            var tree = InsTreeTests.Open(server, out var view);
            var grid = Ui.Cells(tree);
            // This is a point 5 pixels inside the top-left of the instruction's first cell, with
            // its row found by the same flat index as in select.
            System.Drawing.Point row(int insId) => grid.GetCellDisplayRectangle(0, Ui.Flat(tree.Nodes).FindIndex(n => n.Data == InsTreeTests.Ins(tree, insId)), false).Location + new System.Drawing.Size(5, 5);
            List<InsCancelConfirmViewModel> confirm = null;
            Ui.OnModal<TreeConfirmDialog<InsCancelConfirmViewModel>>(d => { confirm = (List<InsCancelConfirmViewModel>)Ui.Tree(d).DataSource; d.DialogResult = DialogResult.OK; });
            Ui.OnModal<TreeResultDialog<InsCancelOut>>(d => d.DialogResult = DialogResult.OK);

            Ui.Click(grid, row(11));
            // The stub leaves the current cell where a Ctrl-click put it, so 11 stays selected
            // while focus moves to 12.
            Ui.Click(grid, row(12), ctrl: true);

            // Selection is ordered by grid row rather than by click order, so 12 comes before 11;
            // the confirm list keeps the same order.
            Assert.Equal(new[] { 12, 11 }, tree.Selection.Select(n => ((IInsViewModel)n.Data).InsId));
            Assert.Equal(12, ((IInsViewModel)tree.FocusedNode.Data).InsId);
            cancel(view);
            Ui.WaitFor(() => status(server, 11) == "5" && status(server, 12) == "5", "both cancelled");
            Assert.Equal(new[] { 12, 11 }, confirm.Where(c => c.IsGroupRow()).Select(c => c.InsId));
        });

        [Fact]
        public void AFailedCallReachesTheUserWithTheTextsOfResources() => Ui.Run(() =>
        {
            var tree = InsTreeTests.Open(out var view);
            var presenter = Ui.Field<IRzrqPackageInsPanelPresenter>(Ui.Find<PackageInsQueryPanel>(view).First(), "localPres");
            string message = null;
            Ui.OnModal<MessageBoxForm>(d => { message = d.Text; d.DialogResult = DialogResult.OK; });
            // The controller is registered over a trading server built from an empty JObject. The
            // call below is expected to fail against it, and the user sees both texts joined by a
            // newline.
            BRITEREX.GlobalContext.GContext.Register(new BRITEREX.Service.EQ.LSControllerEQ(new BRITEREX.Cache.Service.TradingServer(new Newtonsoft.Json.Linq.JObject())));

            presenter.InsCancel(new List<IInsViewModel> { InsTreeTests.Ins(tree, 11) }, "");

            Ui.WaitFor(() => message != null, "the failure");
            Assert.Equal("两融篮子指令撤销失败,指令请求子程序失败" + System.Environment.NewLine + "两融篮子指令撤销失败", message);
        });

        [Fact]
        public void OnlyATipWhenNothingCanBeCancelled() => Ui.Run(() =>
        {
            var tree = InsTreeTests.Open(out var view);
            var tips = new List<string>();
            Ui.OnModal<MessageBoxForm>(d => { tips.Add(d.Text); d.DialogResult = DialogResult.OK; });

            // The command runs first with nothing selected, then with 13 alone, which cannot be
            // cancelled; each run is expected to end in exactly one message box.
            select(tree);
            cancel(view);
            Ui.OnModal<MessageBoxForm>(d => { tips.Add(d.Text); d.DialogResult = DialogResult.OK; });
            select(tree, 13);
            cancel(view);

            Assert.Equal(new[] { "您还没有选择任何指令!", "指令无法撤消" }, tips);
        });
    }
}
