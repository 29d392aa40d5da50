/*
 * Works the 篮子指令 tab. The preview expands a basket by a number of copies into lines with amounts
 * and balances. Placing the order writes an instruction and its lines to the server and clears the
 * preview. An order above the available deposit is refused with a message. The risk trial shows
 * the server's verdict on each line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.Common;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class PackageInsTests
    {
        /// <summary>
        /// Sets the copies and clicks preview, then returns the rows the preview grid is bound to.
        /// The grid must already exist, since Rows takes the first DataGridView under the panel.
        /// </summary>
        static List<PackageInsPreviewModel> preview(PackageInsOrderPanel order, PackageInsPreviewPanel lines, int copies)
        {
            Ui.Named<NumericUpDown>(order, "numCopies").Value = copies;
            Ui.Named<Button>(order, "btnPreview").PerformClick();
            return Ui.Rows(lines).Cast<PackageInsPreviewModel>().ToList();
        }

        [Fact]
        public void ABasketIsPlacedWithinTheAvailableDepositAndRefusedBeyondIt() => Ui.Run(() =>
        {
            var server = Ui.Server();
            var menu = Ui.Open(server);
            var tree = Ui.Tree(Ui.Select<InsManageView>(menu, "指令管理"));
            var view = Ui.Select<PackageInsView>(menu, "篮子指令");
            var order = Ui.Find<PackageInsOrderPanel>(view).First();
            var lines = Ui.Find<PackageInsPreviewPanel>(view).First();
            var orderButton = Ui.Named<Button>(order, "btnOrder");
            Assert.Equal(100000, Ui.Find<ComMoneyBarPanel>(view).First().AvailableDeposit);

            var shown = preview(order, lines, 10);
            // At 10 copies the lines come to 1000 and 2000 shares, with balances of 20000 and
            // 10000. Their total of 30000 is below the 100000 deposit, so ordering is enabled.
            Assert.Equal(new double[] { 1000, 2000 }, shown.Select(l => l.Amount));
            Assert.Equal(new double[] { 20000, 10000 }, shown.Select(l => l.Balance));
            Assert.Contains("30,000.00", Ui.Named<Label>(order, "lblBasketBalance").Text);
            Assert.True(orderButton.Enabled);

            orderButton.PerformClick();
            // The placed instruction is the next InsId after the test data's highest, 19. Its
            // lines carry the previewed amounts.
            var placed = server.Snapshot("EquityIns").Single(r => (int)r["InsId"] == 20);
            Assert.Equal(3, (int)placed["InsDisplayType"]);
            Assert.Equal("2", (string)placed["InsType"]);
            Assert.Equal("1|2", (string)placed["MarketNoList"]);
            Assert.Equal(new double[] { 1000, 2000 }, server.Snapshot("EquityInsStock").Where(r => (int)r["InsId"] == 20).Select(r => (double)r["InsAmount"]));
            // A placed order empties the preview and disables ordering until the next preview.
            Assert.Empty(Ui.Rows(lines));
            Assert.False(orderButton.Enabled);
            Ui.WaitFor(() => Ui.Roots(tree).Contains(20), "the new instruction on 指令管理");
            Ui.WaitFor(() => Ui.Named<Label>(lines, "lblFinanceEnableBalance").Text.Contains("80,000.00"), "the financing balance");

            string tip = null;
            // The refusal is a modal dialog, which would block PerformClick. The timer set up here
            // runs inside the dialog's message loop, reads its text, and closes it with OK.
            Ui.OnModal<MessageBoxForm>(d => { tip = d.Text; d.DialogResult = DialogResult.OK; });
            preview(order, lines, 40);
            orderButton.PerformClick();
            Assert.Equal("超过可用保证金", tip);
            Assert.DoesNotContain(server.Snapshot("EquityIns"), r => (int)r["InsId"] == 21);

            var funds = Ui.Named<ComboBox>(order, "cmbFund");
            // The available deposit follows the selected fund: index 2 shows 100000 and index 1
            // shows 5000.
            funds.SelectedIndex = 2;
            Assert.Equal(100000, Ui.Find<ComMoneyBarPanel>(view).First().AvailableDeposit);
            funds.SelectedIndex = 1;
            Assert.Equal(5000, Ui.Find<ComMoneyBarPanel>(view).First().AvailableDeposit);
        });

        [Fact]
        public void RiskTrialShowsTheServersOutcomePerLine() => Ui.Run(() =>
        {
            var view = Ui.Find<PackageInsView>(Ui.Open(Ui.Server())).First();
            var order = Ui.Find<PackageInsOrderPanel>(view).First();
            var lines = Ui.Find<PackageInsPreviewPanel>(view).First();
            preview(order, lines, 30);

            Ui.Named<Button>(order, "btnRisk").PerformClick();

            Assert.Equal(new[] { "超过单票限额", "通过" }, Ui.Rows(lines).Cast<PackageInsPreviewModel>().Select(l => l.RiskResult));
        });
    }
}
