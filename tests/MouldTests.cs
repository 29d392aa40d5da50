/*
 * Checks the 模板维护 tab: the detail grid lists the stocks of the template selected in grdModel. It
 * changes when another template row becomes current. When the server adds a stock to
 * BasketTemplateStock, the grid picks it up without any user action.
 */
using System.Linq;
using System.Windows.Forms;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class MouldTests
    {
        [Fact]
        public void TemplatesShowTheirStocksWithinTheLimitsAndFollowTheServer() => Ui.Run(() =>
        {
            var server = Ui.Server();
            var view = Ui.Select<MouldManageView>(Ui.Open(server), "模板维护");
            var models = Ui.Named<DataGridView>(view, "grdModel");
            string[] stocks() => ((System.Collections.IList)Ui.Named<DataGridView>(view, "grdDetail").DataSource).Cast<PackageMouldPanel.TemplateStockRow>().Select(s => s.ReportCode).ToArray();

            Assert.Equal(new[] { "600036", "000001" }, stocks());
            // Making row 1 current switches the detail grid to that template's stocks.
            models.CurrentCell = models.Rows[1].Cells[0];
            Assert.Equal(new[] { "300750" }, stocks());

            server.Update("BasketTemplateStock", rows => rows.Add(new JObject
            {
                ["ModelId"] = 2, ["MarketNo"] = 1, ["ReportCode"] = "600000", ["StockType"] = 1, ["EntrustDirection"] = 61, ["Amount"] = 10, ["Price"] = 10
            }));

            // The new row has ModelId 2 and shows under the selected template. The wait allows up
            // to 3000 ms for the server change to arrive.
            Ui.WaitFor(() => stocks().Length == 2, "the template's new stock", 3000);
            Assert.Equal(new[] { "300750", "600000" }, stocks());
        });
    }
}
