// Stand-in for the DevExpress grid (DevExpress.XtraGrid) and the terminal's cache grid
// (BRITEREX.BizControlWF.GridControls), built on a WinForms DataGridView: one view model per cache row
// that the filter accepts, sorted, with columns from the view model's browsable properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRITEREX.Cache;
using BRITEREX.Common;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class ViewOptions
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public BRITEREX.BizControlWF.GridControls.OGridControl GridControl { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Both ISupportInitialize methods are empty in this stub, unlike DevExpress views, whose
        /// BeginInit and EndInit hold back the view's updates until initialization ends.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// This stub has only ForeColor and Font, and the grid copies just those two back to the cell,
    /// whereas the DevExpress AppearanceObject also carries back colours and other settings.
    /// </summary>
    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GridView : BaseView
    {
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>The row object shown at that handle.</summary>
        public object GetRow(int rowHandle)
        {
            // Here the row handle is the index into the grid control's DataSource list, whereas
            // DevExpress handles follow the view's sorted and grouped order.
            var rows = GridControl?.DataSource as IList;
            return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        internal void OnRowCellStyle(RowCellStyleEventArgs e) => RowCellStyle?.Invoke(this, e);
    }
}

namespace BRITEREX.BizControlWF.GridControls
{
    public class ImageCellCustomImageArgs : EventArgs { }

    public class NavigatorOptions
    {
        public Padding Margin { get; set; }
    }

    public class OGridView : GridView
    {
        public string GridViewName { get; set; }
        public Action RefreshDataAction { get; set; }
        public event EventHandler<ImageCellCustomImageArgs> ImageCellCustomImage;
    }

    /// <summary>A grid over a list of rows: columns from the rows' browsable properties.</summary>
    public class OGridControl : DataGridView
    {
        BaseView mainView;

        public OGridControl()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The terminal's dark skin, which the row cell colours are made for.
            BackgroundColor = DefaultCellStyle.BackColor = Color.FromArgb(34, 34, 34);
            DefaultCellStyle.ForeColor = Color.Gainsboro;
            CellFormatting += onCellFormatting;
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public NavigatorOptions EmbeddedNavigator { get; } = new NavigatorOptions();
        public bool IsDrawBottomLine { get; set; }
        public bool UseDisabledStatePainter { get; set; }

        public event EventHandler<EventArgs> RefreshData;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // Each column as wide as its values, and no narrower than it was: the styled cells' larger fonts are not measured.
            foreach (DataGridViewColumn column in Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.MinimumWidth = column.Width;
            }
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        void onCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var rows = DataSource as IList;
            if (e.RowIndex < 0 || rows == null || e.RowIndex >= rows.Count) return;
            var name = Columns[e.ColumnIndex].DataPropertyName;
            var format = rows[e.RowIndex].GetType().GetProperty(name)?.GetCustomAttribute<CellNumberDisplayFormatAttribute>()?.DisplayFormatString;
            if (format != null && e.Value != null && !(e.Value is string))
            {
                e.Value = string.Format(format, e.Value);
                e.FormattingApplied = true;
            }
            if (mainView is GridView view)
            {
                // Each cell gets a new column object here rather than one of the view's own
                // columns as in DevExpress, so handlers can match it only by FieldName or Caption;
                // FieldName is the property name with its first letter lower-cased, so ReportCode
                // gives reportCode.
                var column = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = char.ToLowerInvariant(name[0]) + name.Substring(1), Caption = Columns[e.ColumnIndex].HeaderText };
                var appearance = new AppearanceObject { ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
                view.OnRowCellStyle(new RowCellStyleEventArgs(e.RowIndex, column, appearance));
                e.CellStyle.ForeColor = appearance.ForeColor;
                e.CellStyle.Font = appearance.Font;
            }
        }
    }

    /// <summary>A grid row over one cache row.</summary>
    public abstract class CacheViewModel<T>
    {
        [Browsable(false)]
        public T CacheItem { get; internal set; }

        public abstract void SetValue();
    }

    /// <summary>Shows one view model per cache row that the filter accepts, sorted; reloads when the cache changes.</summary>
    public class OCacheViewController<TVM, TCache> : IDisposable where TVM : CacheViewModel<TCache>, new()
    {
        readonly OGridControl grid;
        readonly ICacheTable<TCache> table;
        readonly Func<TVM, bool> filter;
        readonly Func<TVM, TVM, SortResult> sort;
        readonly Timer timer;
        int loadedVersion = -1;

        public OCacheViewController(OGridControl grid, ICacheTable<TCache> table, Func<TVM, bool> filter, Func<TVM, TVM, SortResult> sort, int ms, bool loadAtOnce, bool autoRefresh)
        {
            this.grid = grid;
            this.table = table;
            this.filter = filter;
            this.sort = sort;
            timer = new Timer { Interval = ms };
            timer.Tick += (s, e) => { if (loadedVersion != CacheVersion.Value) RefreshFromCache(); };
        }

        public void CacheViewLoad()
        {
            RefreshFromCache();
            timer.Start();
        }

        public void RefreshFromCache()
        {
            loadedVersion = CacheVersion.Value;
            var rows = new List<TVM>();
            foreach (var item in table.Rows)
            {
                var row = new TVM { CacheItem = item };
                row.SetValue();
                if (filter != null && !filter(row)) continue;
                int at = rows.FindIndex(other => sort(row, other) == SortResult.Before);
                rows.Insert(at < 0 ? rows.Count : at, row);
            }
            grid.DataSource = rows;
        }

        public void Dispose() => timer.Dispose();
    }
}
