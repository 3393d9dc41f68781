// Stand-in for the DevExpress WinForms library (DevExpress.XtraGrid and its Columns and Views namespaces):
// a GridControl showing its GridView on a WinForms DataGridView in virtual mode, each column reading
// its FieldName from the row objects of the data source, sorted by SortInfo, coloured by the format
// conditions. Cosmetic members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Less, Greater, LessOrEqual, GreaterOrEqual }

    public class StyleFormatCondition
    {
        public StyleFormatCondition() { Appearance = new AppearanceObject(); }

        public AppearanceObject Appearance { get; private set; }
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }

        internal bool Matches(object value)
        {
            if (Condition == FormatConditionEnum.Equal) return object.Equals(value, Value1);
            if (Condition == FormatConditionEnum.NotEqual) return !object.Equals(value, Value1);
            if (value == null || Value1 == null || Condition == FormatConditionEnum.None) return false;
            int c = Comparer.Default.Compare(value, Convert.ChangeType(Value1, value.GetType()));
            switch (Condition)
            {
                case FormatConditionEnum.Less: return c < 0;
                case FormatConditionEnum.Greater: return c > 0;
                case FormatConditionEnum.LessOrEqual: return c <= 0;
                default: return c >= 0;
            }
        }
    }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private IBindingList boundList;
        private BaseView mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window,
                RowHeadersWidth = 20
            };
            Caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleCenter, Visible = false };
            Controls.Add(Grid);
            Controls.Add(Caption);
            RepositoryItems = new ItemCollection<RepositoryItem>();
            ViewCollection = new ItemCollection<BaseView>();
        }

        internal DataGridView Grid { get; private set; }
        internal Label Caption { get; private set; }
        public ItemCollection<RepositoryItem> RepositoryItems { get; private set; }
        public ItemCollection<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }

        /// <summary>A list, or a list source such as a BindingSource; a binding list's changes show at once.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                dataSource = value;
                boundList = DataList as IBindingList;
                if (boundList != null) boundList.ListChanged += OnListChanged;
                RefreshDataSource();
            }
        }

        internal IList DataList
        {
            get
            {
                IListSource source = dataSource as IListSource;
                return source != null ? source.GetList() : dataSource as IList;
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshDataSource();
        }

        public void RefreshDataSource()
        {
            GridView view = mainView as GridView;
            if (view != null) view.RefreshData();
        }

        public void BeginInit() { }
        public void EndInit() { RefreshDataSource(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        public GridColumn()
        {
            VisibleIndex = -1;
            Width = 75;
            DisplayFormat = new FormatInfo();
        }

        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }
        public string ViewCaption { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (value == gridControl) return;
                gridControl = value;
                if (value != null)
                {
                    if (value.MainView != this) value.MainView = this;
                    OnGridControlSet(value);
                }
            }
        }

        internal virtual void OnGridControlSet(GridControl control) { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public int RowHandle { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridViewAppearances
    {
        public GridViewAppearances() { SelectedRow = new AppearanceObject(); }
        public AppearanceObject SelectedRow { get; private set; }
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView() { ColumnAutoWidth = true; ShowIndicator = true; ShowGroupPanel = true; }
        public bool ColumnAutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowIndicator { get; set; }
    }

    /// <summary>The rows of the data source, sorted, shown in the grid control's DataGridView.</summary>
    public class GridView : BaseView
    {
        private readonly List<object> rows = new List<object>();

        public GridView()
        {
            Columns = new ItemCollection<GridColumn>();
            FormatConditions = new ItemCollection<StyleFormatCondition>();
            SortInfo = new ItemCollection<GridColumnSortInfo>();
            Appearance = new GridViewAppearances();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsView = new GridOptionsView();
            Columns.Changed += delegate { if (Grid != null) Grid.Columns.Clear(); };
        }

        public ItemCollection<GridColumn> Columns { get; private set; }
        public ItemCollection<StyleFormatCondition> FormatConditions { get; private set; }
        public ItemCollection<GridColumnSortInfo> SortInfo { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public event EventHandler DoubleClick;

        private DataGridView Grid { get { return GridControl != null ? GridControl.Grid : null; } }

        internal override void OnGridControlSet(GridControl control)
        {
            control.Grid.CellValueNeeded += (s, e) => e.Value = GetRowCellValue(rows[e.RowIndex], (GridColumn)Grid.Columns[e.ColumnIndex].Tag);
            control.Grid.CellFormatting += OnCellFormatting;
            control.Grid.DoubleClick += delegate { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
        }

        public override void EndInit()
        {
            RefreshData();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        /// <summary>The row with the current cell; the first row while none has been picked.</summary>
        public int FocusedRowHandle
        {
            get
            {
                if (Grid != null && Grid.CurrentCell != null) return Grid.CurrentCell.RowIndex;
                return rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            }
            set
            {
                if (Grid != null && value >= 0 && value < Grid.RowCount && Grid.ColumnCount > 0)
                    Grid.CurrentCell = Grid[Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : 0, value];
            }
        }

        /// <summary>What lies under a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = pt, RowHandle = GridControl.InvalidRowHandle };
            if (Grid == null) return info;
            DataGridView.HitTestInfo hit = Grid.HitTest(pt.X - Grid.Left, pt.Y - Grid.Top);
            if (hit.RowIndex >= 0) info.RowHandle = hit.RowIndex;
            info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
            info.InRow = info.InRowCell || hit.Type == DataGridViewHitTestType.RowHeader;
            return info;
        }

        public void BestFitColumns()
        {
            if (Grid != null) Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Reads the rows again from the data source and redraws.</summary>
        public void RefreshData()
        {
            DataGridView grid = Grid;
            if (grid == null) return;
            ApplyOptions(grid);
            rows.Clear();
            IList list = GridControl.DataList;
            if (list != null)
                foreach (object row in list) rows.Add(row);
            if (SortInfo.Count > 0) rows.Sort(CompareRows);
            if (grid.ColumnCount == 0) return;
            grid.RowCount = rows.Count;
            grid.Invalidate();
        }

        private void ApplyOptions(DataGridView grid)
        {
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            GridControl.Caption.Text = ViewCaption;
            GridControl.Caption.Visible = OptionsView.ShowViewCaption;
            if (!Appearance.SelectedRow.BackColor.IsEmpty)
            {
                grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
                grid.DefaultCellStyle.SelectionForeColor = grid.DefaultCellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : grid.DefaultCellStyle.ForeColor;
            }
            if (grid.ColumnCount > 0) return;
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn column in Columns)
                if (column.Visible) visible.Add(column);
            visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            foreach (GridColumn column in visible)
            {
                DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.Caption ?? column.FieldName;
                gridColumn.Name = column.Name;
                gridColumn.Width = column.Width;
                gridColumn.Tag = column;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                grid.Columns.Add(gridColumn);
            }
        }

        private int CompareRows(object a, object b)
        {
            foreach (GridColumnSortInfo info in SortInfo)
            {
                int c = Comparer.Default.Compare(GetRowCellValue(a, info.Column), GetRowCellValue(b, info.Column));
                if (c != 0) return info.SortOrder == ColumnSortOrder.Descending ? -c : c;
            }
            return 0;
        }

        private static object GetRowCellValue(object row, GridColumn column)
        {
            if (row == null || column == null || string.IsNullOrEmpty(column.FieldName)) return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[column.FieldName];
            return property != null ? property.GetValue(row) : null;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= rows.Count) return;
            GridColumn column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || !(condition.ApplyToRow || condition.Column == column)) continue;
                if (!condition.Matches(GetRowCellValue(rows[e.RowIndex], condition.Column))) continue;
                if (!condition.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = condition.Appearance.BackColor;
                if (!condition.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = condition.Appearance.ForeColor;
            }
        }
    }
}
