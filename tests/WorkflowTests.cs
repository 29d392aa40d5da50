/*
 * Checks the link from an instruction's status cell to its workflow page. Hovering over that cell
 * of instruction 12 sets a hand cursor, while on instruction 11 it stays Default. A click leads to
 * a file named after the workflow id in the pages folder. Asking the presenter for an instruction
 * with no workflow leads to a file ending in -1.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using DevExpress.XtraTreeList;
using Xunit;

namespace RzrqPackageIns.Tests
{
    public class WorkflowTests
    {
        const string pages = "/tmp/rzrq-tests";

        /// <summary>
        /// Calls the tree's protected mouse handler by reflection, at a point 5 pixels inside the
        /// 指令状态 cell of the given row. It finds the row's index in the flattened node list shown by
        /// the grid.
        /// </summary>
        static void mouse(TreeList tree, object row, string method)
        {
            var grid = Ui.Cells(tree);
            var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "指令状态").Index, Ui.Flat(tree.Nodes).FindIndex(n => n.Data == row), false);
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
        }

        [Fact]
        public void TheStatusCellOpensTheInstructionsWorkflowPage() => Ui.Run(() =>
        {
            // The folder is cleared first, so a file from an earlier run cannot satisfy the wait
            // below.
            if (Directory.Exists(pages)) Directory.Delete(pages, true);
            Directory.CreateDirectory(pages);
            var tree = InsTreeTests.Open(out var view);
            var panel = Ui.Find<PackageInsQueryPanel>(view).First();

            mouse(tree, InsTreeTests.Ins(tree, 12), "OnMouseMove");
            Assert.Equal(Cursors.Hand, panel.Cursor);
            mouse(tree, InsTreeTests.Ins(tree, 11), "OnMouseMove");
            Assert.Equal(Cursors.Default, panel.Cursor);

            mouse(tree, InsTreeTests.Ins(tree, 12), "OnMouseClick");
            Ui.WaitFor(() => File.Exists(pages + "/workflow-9001"), "the workflow page of instruction 12");
        });

        [Fact]
        public void AnInstructionWithoutWorkflowGivesMinusOne() => Ui.Run(() =>
        {
            if (Directory.Exists(pages)) Directory.Delete(pages, true);
            Directory.CreateDirectory(pages);
            InsTreeTests.Open(out var view);
            var presenter = Ui.Field<IRzrqPackageInsPanelPresenter>(Ui.Find<PackageInsQueryPanel>(view).First(), "localPres");

            // The presenter is read from the panel's private localPres field. Instruction 19 has
            // no workflow, so the callback is expected to pass -1.
            presenter.GetWfInstanceId(19, 0);

            Ui.WaitFor(() => File.Exists(pages + "/workflow--1"), "the callback with -1");
        });
    }
}
