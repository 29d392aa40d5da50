// Stand-in for the terminal's tree confirm and result dialogs (BRITEREX.BizControlWF.GridControls):
// modal forms showing rows as a tree, built on the tree list stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace BRITEREX.BizControlWF.GridControls
{
    public enum ConfirmType { NotConfirm, IsConfirm, InsErro, TheEntrustsIsErroring }

    public enum SuccStatus { True, False }

    public interface ITreeConfirmModel
    {
        string KeyId { get; }
        string ParentId { get; }
        bool IsGroupRow();
    }

    public interface ITreeResultModel
    {
        string KeyId { get; }
        string ParentId { get; }
        SuccStatus SuccStatus { get; }
        bool IsGroupRow();
    }

    public class TreeDialogImageCellCustomImageEventArgs : EventArgs
    {
        public TreeDialogImageCellCustomImageEventArgs(TreeListImageCellCustomImageArgs cell)
        {
            Cell = cell;
        }

        public TreeListImageCellCustomImageArgs Cell { get; }
    }

    /// <summary>A modal form with the rows as a tree; the tree's cell events are handed on.</summary>
    public class TreeDialog<T> : Form
    {
        protected readonly OTreeList Tree = new OTreeList { Dock = DockStyle.Fill, KeyFieldName = "KeyId", ParentFieldName = "ParentId" };
        protected readonly Label Summary = new Label { Dock = DockStyle.Top, Height = 24 };
        protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64, FlowDirection = FlowDirection.RightToLeft };

        public TreeDialog(List<T> rows, string treeName)
        {
            Width = 900;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            Tree.TreeListName = treeName;
            Tree.Columns.AddRange(TreeList.ColumnsOf(typeof(T)));
            Tree.CustomDrawNodeCell += (s, e) => TreeListCustomDrawNodeCellEvent?.Invoke(s, e);
            Tree.TreeListImageCellCustomImage += (s, e) => TreeDialogImageCellCustomImage?.Invoke(s, new TreeDialogImageCellCustomImageEventArgs(e));
            Controls.Add(Tree);
            Controls.Add(Summary);
            Controls.Add(Buttons);
            Tree.DataSource = rows;
        }

        public string Active { get; set; }
        public string Noun { get; set; }
        public string Unit { get; set; }

        public event Action<object, CustomDrawNodeCellEventArgs> TreeListCustomDrawNodeCellEvent;
        public event EventHandler<TreeDialogImageCellCustomImageEventArgs> TreeDialogImageCellCustomImage;

        protected Button AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result };
            Buttons.Controls.Add(button);
            return button;
        }
    }

    /// <summary>Asks whether to go on with the rows; the remark box gives RemarkStr.</summary>
    public class TreeConfirmDialog<T> : TreeDialog<T> where T : ITreeConfirmModel
    {
        readonly TextBox remark = new TextBox { Width = 400 };

        public TreeConfirmDialog(List<T> rows, string treeName, string question, string okText, bool showRemark, bool showCount) : base(rows, treeName)
        {
            Summary.Text = question;
            AcceptButton = AddButton(okText, DialogResult.OK);
            CancelButton = AddButton("取消", DialogResult.Cancel);
            remark.Visible = showRemark;
            Buttons.Controls.Add(remark);
        }

        public string RemarkStr
        {
            get { return remark.Text; }
            set { remark.Text = value; }
        }
    }

    /// <summary>Shows the result of each row, the count of successes and failures, and the "prompt on success" box.</summary>
    public class TreeResultDialog<T> : TreeDialog<T> where T : ITreeResultModel
    {
        readonly CheckBox needTip = new CheckBox { Text = "成功时提示", Checked = true, AutoSize = true };

        public TreeResultDialog(List<T> rows, string treeName) : base(rows, treeName)
        {
            AcceptButton = AddButton("确认", DialogResult.OK);
            Buttons.Controls.Add(needTip);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var roots = Tree.Nodes.Select(n => (T)n.Data).ToList();
            Summary.Text = string.Format("{0}成功 {1} {2}，失败 {3} {2}", Active, roots.Count(r => r.SuccStatus == SuccStatus.True), Noun,
                roots.Count(r => r.SuccStatus == SuccStatus.False));
        }

        /// <summary>False once the user has unticked the prompt on success.</summary>
        public bool NeedTip
        {
            get { return needTip.Checked; }
            set { needTip.Checked = value; }
        }
    }
}
