// Stand-in for the DevExpress tree list (DevExpress.XtraTreeList) and the terminal's OTreeList, built
// on a WinForms DataGridView: the rows of DataSource shown as a tree by KeyFieldName/ParentFieldName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRITEREX.BizControlWF.GridControls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(object data)
        {
            Data = data;
        }

        public object Data { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();

        /// <summary>The value of the row's property of that name.</summary>
        public object GetValue(string propertyName) => TreeList.PropertiesOf(Data.GetType()).FirstOrDefault(p => p.Name == propertyName)?.GetValue(Data);
    }

    public class TreeListNodes : List<TreeListNode>
    {
        public TreeListNode FirstNode => Count == 0 ? null : this[0];
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        /// <summary>
        /// SortOrder is stored but never applied in this stub: nodes keep the order of DataSource
        /// and the grid's columns are made not sortable, whereas the library's tree list sorts
        /// nodes by a column's SortOrder.
        /// </summary>
        public SortOrder SortOrder { get; set; }
        public ColumnOptions OptionsColumn { get; } = new ColumnOptions();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public class ColumnOptions
    {
        /// <summary>
        /// AllowEdit has no effect in this stub, whose grid is read-only throughout; the library's
        /// tree list lets such cells be edited.
        /// </summary>
        public bool AllowEdit { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraTreeList
{
    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, string cellText, AppearanceObject appearance)
        {
            Node = node;
            Column = column;
            CellText = cellText;
            Appearance = appearance;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public string CellText { get; set; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public enum HitInfoType { None, Empty, Column, Cell }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    /// <summary>The designer's option switches; kept as plain properties.</summary>
    public class TreeListOptions
    {
        public bool AutoNodeHeight { get; set; }
        public bool Editable { get; set; }
        public bool EnableFiltering { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool AutoRowHeight { get; set; }
        public bool AutoWidth { get; set; }
        public bool PrintHorzLines { get; set; }
        public bool PrintVertLines { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        readonly DataGridView grid;
        readonly List<TreeListNode> rowNodes = new List<TreeListNode>();
        static readonly Dictionary<string, PropertyInfo> bindings = new Dictionary<string, PropertyInfo>();
        object dataSource;
        TreeListNode focused;
        bool syncing;

        public TreeList()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true,
                // The terminal's dark skin, which the designer's cell colours are made for.
                BackgroundColor = Color.FromArgb(34, 34, 34), DefaultCellStyle = { BackColor = Color.FromArgb(34, 34, 34), ForeColor = Color.Gainsboro }
            };
            Controls.Add(grid);
            grid.CellFormatting += onCellFormatting;
            grid.CurrentCellChanged += (s, e) =>
            {
                if (!syncing && grid.CurrentCell != null) FocusedNode = rowNodes[grid.CurrentCell.RowIndex];
            };
            grid.MouseClick += (s, e) => OnMouseClick(e);
            grid.MouseMove += (s, e) => OnMouseMove(e);
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public TreeListOptions OptionsBehavior { get; } = new TreeListOptions();
        public TreeListOptions OptionsPrint { get; } = new TreeListOptions();
        public TreeListOptions OptionsSelection { get; } = new TreeListOptions();
        public TreeListOptions OptionsView { get; } = new TreeListOptions();

        /// <summary>The root nodes.</summary>
        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        /// <summary>A list of rows; setting it rebuilds the tree and keeps focus and selection by key.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                rebuild();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set
            {
                if (value == focused) return;
                var old = focused;
                focused = value;
                showFocus();
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        /// <summary>The selected nodes.</summary>
        public List<TreeListNode> Selection => grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => rowNodes[r.Index]).ToList();

        public object GetDataRecordByNode(TreeListNode node) => node?.Data;

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var hit = grid.HitTest(point.X, point.Y);
            var info = new TreeListHitInfo { HitInfoType = HitInfoType.Empty };
            if (hit.ColumnIndex >= 0) info.Column = (TreeListColumn)grid.Columns[hit.ColumnIndex].Tag;
            if (hit.Type == DataGridViewHitTestType.ColumnHeader) info.HitInfoType = HitInfoType.Column;
            else if (hit.Type == DataGridViewHitTestType.Cell)
            {
                info.HitInfoType = HitInfoType.Cell;
                info.Node = rowNodes[hit.RowIndex];
            }
            return info;
        }

        /// <summary>The text a cell shows for a property marked [TreeCellCustomImage].</summary>
        protected virtual string CustomImageText(TreeListNode node, TreeListColumn column, string text) => text;

        /// <summary>
        /// Both calls do nothing in this stub, while the library's tree list holds back its layout
        /// and updates from BeginInit until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        #region binding
        internal static IEnumerable<PropertyInfo> PropertiesOf(Type type) => type.GetProperties().Concat(type.GetInterfaces().SelectMany(i => i.GetProperties()));

        static string upperSnake(string name) => Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "_$1").ToUpperInvariant();

        static bool browsable(PropertyInfo p) =>
            p.GetCustomAttribute<TreeBrowsableAttribute>()?.Browsable != false && p.GetCustomAttribute<BrowsableAttribute>()?.Browsable != false;

        /// <summary>The row property a column shows: by caption, else by field name, else by "YB_" field name.</summary>
        internal static PropertyInfo Bind(Type type, TreeListColumn column)
        {
            var key = type.FullName + "|" + column.Caption + "|" + column.FieldName;
            lock (bindings)
            {
                if (bindings.TryGetValue(key, out var bound)) return bound;
                var props = PropertiesOf(type).ToList();
                var byCaption = props.Where(p => p.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName == column.Caption).ToList();
                bound = byCaption.FirstOrDefault(browsable) ?? byCaption.FirstOrDefault()
                        ?? props.FirstOrDefault(p => p.Name == column.FieldName)
                        ?? props.FirstOrDefault(p => "YB_" + upperSnake(p.Name) == column.FieldName);
                return bindings[key] = bound;
            }
        }

        /// <summary>The columns a dialog shows for a row type: its browsable properties.</summary>
        public static IEnumerable<TreeListColumn> ColumnsOf(Type type) =>
            type.GetProperties().Where(p => p.GetCustomAttribute<TreeBrowsableAttribute>()?.Browsable == true)
                .Select((p, i) => new TreeListColumn
                {
                    Caption = p.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? p.Name,
                    FieldName = "YB_" + upperSnake(p.Name), Visible = true, VisibleIndex = i
                });

        static string keyOf(object row, string field) => field == null ? null : Convert.ToString(PropertiesOf(row.GetType()).FirstOrDefault(p => p.Name == field)?.GetValue(row));
        #endregion

        void rebuild()
        {
            var focusedKey = focused == null ? null : keyOf(focused.Data, KeyFieldName);
            var selectedKeys = new HashSet<string>(Selection.Select(n => keyOf(n.Data, KeyFieldName)));
            syncing = true;
            Nodes.Clear();
            rowNodes.Clear();
            grid.Rows.Clear();
            // Grid columns are made from Columns only on the first rebuild, so columns added or
            // changed later are not shown, whereas the library's tree list shows changes to its
            // columns at once.
            if (grid.Columns.Count == 0)
                foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Caption, Name = column.FieldName, Width = column.Width, Tag = column, SortMode = DataGridViewColumnSortMode.NotSortable });
            var nodes = ((dataSource as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>()).Select(d => new TreeListNode(d)).ToList();
            var byKey = new Dictionary<string, TreeListNode>();
            foreach (var node in nodes)
            {
                var key = keyOf(node.Data, KeyFieldName);
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
            }
            foreach (var node in nodes)
            {
                var parentKey = keyOf(node.Data, ParentFieldName);
                if (parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != node)
                {
                    node.ParentNode = parent;
                    parent.Nodes.Add(node);
                }
                else Nodes.Add(node);
            }
            // Every node becomes a row, with children directly under their parent, and depth shows
            // only as a 16-pixel indent per level in the first column; unlike the library there
            // are no expand buttons and nothing collapses.
            foreach (var root in Nodes) addRows(root);
            if (rowNodes.Count > 0) grid.Rows.Add(rowNodes.Count);
            var old = focused;
            focused = focusedKey != null && byKey.TryGetValue(focusedKey, out var same) ? same : null;
            showFocus();
            grid.ClearSelection();
            for (int i = 0; i < rowNodes.Count; i++)
                if (selectedKeys.Contains(keyOf(rowNodes[i].Data, KeyFieldName))) grid.Rows[i].Selected = true;
            syncing = false;
            if (focused == null && old != null && Nodes.Count > 0)
                FocusedNode = Nodes.FirstNode;
        }

        void addRows(TreeListNode node)
        {
            rowNodes.Add(node);
            foreach (var child in node.Nodes) addRows(child);
        }

        void showFocus()
        {
            var row = focused == null ? -1 : rowNodes.IndexOf(focused);
            // Setting the current cell selects its row alone: left as it is where the grid has put it (a Ctrl- or Shift-click).
            if (row == (grid.CurrentCell?.RowIndex ?? -1)) return;
            var wasSyncing = syncing;
            syncing = true;
            try
            {
                grid.CurrentCell = row < 0 || grid.Columns.Count == 0 ? null : grid.Rows[row].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            }
            catch (InvalidOperationException)
            {
                // The grid can't move its current cell before it is shown; focus is kept here all the same.
            }
            syncing = wasSyncing;
        }

        void onCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= rowNodes.Count) return;
            var node = rowNodes[e.RowIndex];
            var column = (TreeListColumn)grid.Columns[e.ColumnIndex].Tag;
            var property = Bind(node.Data.GetType(), column);
            var value = property?.GetValue(node.Data);
            var format = property?.GetCustomAttribute<TreeCellNumberDisplayFormatAttribute>()?.Format;
            var text = value == null ? "" : format == null ? Convert.ToString(value) : string.Format(format, value);
            if (property?.GetCustomAttribute<TreeCellCustomImageAttribute>() != null)
                text = CustomImageText(node, column, text);
            var appearance = new AppearanceObject { ForeColor = column.AppearanceCell.Options.UseForeColor ? column.AppearanceCell.ForeColor : e.CellStyle.ForeColor, Font = e.CellStyle.Font ?? Font };
            var args = new CustomDrawNodeCellEventArgs(node, column, text, appearance);
            CustomDrawNodeCell?.Invoke(this, args);
            e.Value = args.CellText;
            e.CellStyle.ForeColor = args.Appearance.ForeColor;
            e.CellStyle.Font = args.Appearance.Font;
            if (e.ColumnIndex == 0) e.CellStyle.Padding = new Padding(16 * depth(node), 0, 0, 0);
            e.FormattingApplied = true;
        }

        static int depth(TreeListNode node) => node.ParentNode == null ? 0 : 1 + depth(node.ParentNode);
    }
}

namespace BRITEREX.BizControlWF.GridControls
{
    public class OTreeListColumn : TreeListColumn
    {
        public bool IsCustomImageColumn { get; set; }
    }

    public class TreeListImageCellCustomImageArgs : EventArgs
    {
        public TreeListImageCellCustomImageArgs(TreeListNode node, TreeListColumn column, string displayText)
        {
            Node = node;
            Column = column;
            DisplayText = displayText;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public string DisplayText { get; set; }
        public BRITEREX.ThemeWF.Skin.OSkinManager.ImageSetEnum ImageEnum { get; set; }
        public bool ImageIsNullShowDisPlay { get; set; } = true;
    }

    public class OTreeList : DevExpress.XtraTreeList.TreeList
    {
        public int FixedLineWidth { get; set; }
        public bool NodeDoubleClick { get; set; }
        public bool RestoreNodeData { get; set; }
        public bool SetFocusedNoded { get; set; }
        public string TreeListName { get; set; }
        public bool UseDisabledStatePainter { get; set; }

        public event EventHandler<TreeListImageCellCustomImageArgs> TreeListImageCellCustomImage;

        protected override string CustomImageText(TreeListNode node, TreeListColumn column, string text)
        {
            var args = new TreeListImageCellCustomImageArgs(node, column, text);
            TreeListImageCellCustomImage?.Invoke(this, args);
            return args.DisplayText;
        }
    }
}
