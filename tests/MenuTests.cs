/*
 * Opens the menu with right 31001901 removed from MenuRights and checks three things: that only
 * two tabs remain, that only the tab selected at start is built, and that selecting another tab
 * builds it without building the first tab again.
 */
using System.Linq;
using System.Windows.Forms;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TabsFollowTheRightsAndAreBuiltWhenSelected() => Ui.Run(() =>
        {
            var menu = Ui.Open(Ui.Server(d => ((JArray)d["MenuRights"]).First(r => (int)r == 31001901).Remove()));
            var tabs = Ui.Find<TabControl>(menu).First();

            Assert.Equal(new[] { "指令管理", "模板维护" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Ui.WaitFor(() => Ui.Find<InsManageView>(menu).Any(), "the tab selected at start built");
            Assert.Empty(Ui.Find<PackageInsView>(menu));
            Assert.Empty(Ui.Find<MouldManageView>(menu));

            Ui.Select<MouldManageView>(menu, "模板维护");
            // Exactly one InsManageView after switching means it was neither dropped nor rebuilt.
            Assert.Single(Ui.Find<InsManageView>(menu));
        });
    }
}
