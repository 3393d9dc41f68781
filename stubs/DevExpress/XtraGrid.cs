// Stand-in for the DevExpress WinForms library (DevExpress.XtraGrid and its Columns, Views and Repository
// namespaces): a GridControl showing its GridView on a WinForms DataGridView in virtual mode, each column
// reading and writing its FieldName on the row objects of the data source (or asking CustomUnboundColumnData),
// shown by its ColumnEdit (check box, image, lookup text), sorted by SortInfo, coloured by the format
// conditions and RowCellStyle. Cosmetic members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Only these comparisons exist in this stub; the DevExpress enum also has others, such as
    /// Between, NotBetween and Expression.
    /// </summary>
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
            Grid = new ScrollingGrid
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
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.KeyDown += (s, e) => { if (ProcessGridKey != null) ProcessGridKey(this, e); };
            Grid.MouseDown += (s, e) => OnMouseDown(Translate(e));
        }

        private ToolTipController toolTipController;

        /// <summary>Keys pressed in the grid, before it handles them.</summary>
        public event KeyEventHandler ProcessGridKey;

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; if (value != null) value.Attach(this, Grid); }
        }

        internal MouseEventArgs Translate(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Grid.ContextMenuStrip = ContextMenuStrip;
        }

        internal DataGridView Grid { get; private set; }
        internal Label Caption { get; private set; }
        public ItemCollection<RepositoryItem> RepositoryItems { get; private set; }
        public ItemCollection<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value == null) return;
                if (value.GridControl != this) value.GridControl = this;
                value.Attach(this);
            }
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

        /// <summary>
        /// Mono draws whole columns from the one its horizontal scroll position falls in, so a last column wider than what
        /// is left to scroll was never reached: here the position is rounded up to the start of a column.
        /// </summary>
        private class ScrollingGrid : DataGridView
        {
            // Mono's first drawn column; other runtimes scroll by pixels and have no such field.
            private static readonly FieldInfo FirstColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic);

            public ScrollingGrid()
            {
                if (FirstColumn == null) return;
                HorizontalScrollBar.ValueChanged += delegate { ShowFrom(HorizontalScrollBar.Value); };
                Scroll += (s, e) => { if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) ShowFrom(e.NewValue); };
            }

            private void ShowFrom(int offset)
            {
                int left = 0, first = 0;
                while (first < ColumnCount - 1 && left < offset) left += Columns[first++].Width;
                if ((int)FirstColumn.GetValue(this) == first) return;
                FirstColumn.SetValue(this, first);
                Invalidate();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn() { AllowEdit = true; }
        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;
        private string caption;

        public GridColumn()
        {
            Width = 75;
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
        }

        /// <summary>The view whose grid shows the column; told when the column's shape changes.</summary>
        internal DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public object Tag { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// Width is read only when the grid's columns are built, so changing it later does not
        /// resize a column already shown in this stub, unlike DevExpress, where the column resizes.
        /// </summary>
        public int Width { get; set; }
        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        /// <summary>
        /// Visible and VisibleIndex are separate here: a column shows only while Visible is true,
        /// and VisibleIndex only orders it. In DevExpress the two are linked, so a VisibleIndex of
        /// zero or more shows the column and -1 hides it.
        /// </summary>
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Changed(); } }

        private void Changed()
        {
            if (View != null) View.ColumnsChanged();
        }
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
                // A grid's other views (its ViewCollection) do not take the main view's place.
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        /// <summary>Called when the view becomes its grid's main view.</summary>
        internal virtual void Attach(GridControl control) { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData, object value)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            IsGetData = isGetData;
            Value = value;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public bool IsGetData { get; private set; }
        public object Value { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum GridMenuType { User, Summary, Column, Group, Row }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            HitInfo = hitInfo;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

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
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView() { ColumnAutoWidth = true; ShowIndicator = true; ShowGroupPanel = true; }
        public bool ColumnAutoWidth { get; set; }
        /// <summary>
        /// This is stored but never read: this stub never shows a group panel, while DevExpress
        /// shows one above the column headers when this is true, which is its default.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowIndicator { get; set; }
    }

    /// <summary>The rows of the data source, sorted, shown and edited in the grid control's DataGridView.</summary>
    public class GridView : BaseView
    {
        private readonly List<object> rows = new List<object>();
        private int focusedRow = GridControl.InvalidRowHandle;
        private bool pushing, initializing;
        private static readonly Bitmap NoImage = new Bitmap(1, 1);

        public GridView()
        {
            Columns = new ItemCollection<GridColumn>();
            FormatConditions = new ItemCollection<StyleFormatCondition>();
            SortInfo = new ItemCollection<GridColumnSortInfo>();
            Appearance = new GridViewAppearances();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsDetail = new GridOptionsDetail();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            OptionsView = new GridOptionsView();
            Columns.Changed += delegate
            {
                foreach (GridColumn column in Columns) column.View = this;
                ColumnsChanged();
            };
        }

        public ItemCollection<GridColumn> Columns { get; private set; }
        public ItemCollection<StyleFormatCondition> FormatConditions { get; private set; }
        public ItemCollection<GridColumnSortInfo> SortInfo { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseMove;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CancelEventHandler ShowingEditor;
        public event RowObjectEventHandler RowUpdated;
#pragma warning disable 67 // the grid shows no menus of its own
        /// <summary>
        /// This event is never raised in this stub, which shows no built-in grid menus. DevExpress
        /// raises it before it shows its own column, row or other menus.
        /// </summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;
#pragma warning restore 67

        private bool attached;

        /// <summary>The grid's DataGridView, while this is the grid's main view.</summary>
        private DataGridView Grid { get { return GridControl != null && GridControl.MainView == this ? GridControl.Grid : null; } }

        /// <summary>Hooks the grid's DataGridView once; the handlers act while this is the grid's main view.</summary>
        internal override void Attach(GridControl control)
        {
            if (attached) return;
            attached = true;
            DataGridView grid = control.Grid;
            grid.CellValueNeeded += (s, e) => { if (Grid != null) e.Value = GetCellValue(e.RowIndex, ColumnAt(e.ColumnIndex)); };
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellFormatting += OnCellFormatting;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CurrentCellChanged += delegate { OnFocusChanged(); };
            grid.CurrentCellDirtyStateChanged += delegate
            {
                if (grid.IsCurrentCellDirty && !(grid.CurrentCell is DataGridViewTextBoxCell)) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.EditingControlShowing += (s, e) =>
            {
                // Mono marks a list cell dirty only when its text is typed: an item the user picks is committed here.
                ComboBox box = e.Control as ComboBox;
                if (box == null || box.Tag == this) return;
                box.Tag = this;
                box.SelectionChangeCommitted += delegate { if (Grid != null && grid.EditingControl == box) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            };
            grid.DoubleClick += delegate { if (Grid != null && DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
            grid.MouseMove += (s, e) => { if (Grid != null && MouseMove != null) MouseMove(this, control.Translate(e)); };
            grid.MouseDown += (s, e) =>
            {
                if (Grid == null) return;
                DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right && hit.RowIndex >= 0 && !grid.Rows[hit.RowIndex].Selected)
                    FocusedRowHandle = hit.RowIndex;
            };
        }

        /// <summary>The grid's columns are made at EndInit, once the designer has set up their editors.</summary>
        public override void BeginInit()
        {
            initializing = true;
        }

        public override void EndInit()
        {
            initializing = false;
            RefreshData();
        }

        private GridColumn ColumnAt(int index)
        {
            return Grid != null && index >= 0 && index < Grid.ColumnCount ? (GridColumn)Grid.Columns[index].Tag : null;
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view != null ? view.Row : null;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetCellValue(rowHandle, column);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetFieldValue(GetRow(rowHandle), fieldName);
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

        /// <summary>The column with the current cell, else the first one shown.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                if (Grid != null && Grid.CurrentCell != null) return ColumnAt(Grid.CurrentCell.ColumnIndex);
                List<GridColumn> visible = VisibleColumns;
                return visible.Count > 0 ? visible[0] : null;
            }
            set
            {
                if (Grid == null || value == null || Grid.RowCount == 0) return;
                for (int i = 0; i < Grid.ColumnCount; i++)
                    if (ColumnAt(i) == value) Grid.CurrentCell = Grid[i, Math.Max(FocusedRowHandle, 0)];
            }
        }

        /// <summary>The shown columns, in their order.</summary>
        public List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> visible = new List<GridColumn>();
                foreach (GridColumn column in Columns)
                    if (column.Visible) visible.Add(column);
                visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return visible;
            }
        }

        /// <summary>The selected rows' handles; the focused row's when none is selected.</summary>
        public int[] GetSelectedRows()
        {
            List<int> handles = new List<int>();
            if (Grid != null)
                foreach (DataGridViewRow row in Grid.SelectedRows) handles.Add(row.Index);
            if (handles.Count == 0 && FocusedRowHandle >= 0) handles.Add(FocusedRowHandle);
            handles.Sort();
            return handles.ToArray();
        }

        public void ClearSelection()
        {
            if (Grid != null) Grid.ClearSelection();
        }

        public bool IsEditing { get { return Grid != null && Grid.IsCurrentCellInEditMode; } }

        /// <summary>Writes the open editor's value to its row and closes it.</summary>
        public void CloseEditor()
        {
            if (IsEditing) Grid.EndEdit();
        }

        public void RefreshRow(int rowHandle)
        {
            if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount) Grid.InvalidateRow(rowHandle);
        }

        /// <summary>What lies under a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = pt, RowHandle = GridControl.InvalidRowHandle };
            if (Grid == null) return info;
            DataGridView.HitTestInfo hit = Grid.HitTest(pt.X - Grid.Left, pt.Y - Grid.Top);
            if (hit.RowIndex >= 0) info.RowHandle = hit.RowIndex;
            info.Column = ColumnAt(hit.ColumnIndex);
            info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
            info.InRow = info.InRowCell || hit.Type == DataGridViewHitTestType.RowHeader;
            return info;
        }

        public void BestFitColumns()
        {
            if (Grid != null) Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Drops the grid's columns, made again from Columns on the next refresh.</summary>
        internal void ColumnsChanged()
        {
            if (Grid == null) return;
            Grid.Columns.Clear();
            RefreshData();
        }

        /// <summary>Reads the rows again from the data source and redraws.</summary>
        public void RefreshData()
        {
            DataGridView grid = Grid;
            if (grid == null || initializing) return;
            if (pushing)
            {
                // A row list changed by a handler while a value is written: refresh once the write is done.
                if (grid.IsHandleCreated) grid.BeginInvoke(new MethodInvoker(RefreshData));
                return;
            }
            ApplyOptions(grid);
            rows.Clear();
            IList list = GridControl.DataList;
            if (list != null)
                foreach (object row in list) rows.Add(row);
            if (SortInfo.Count > 0) rows.Sort(CompareRows);
            if (grid.ColumnCount == 0) return;
            if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
            // The focused cell stays where it was while that row still exists.
            int focusedRowIndex = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1;
            int focusedColumnIndex = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0;
            if (grid.RowCount != rows.Count) grid.RowCount = rows.Count;
            if (focusedRowIndex >= 0 && focusedRowIndex < rows.Count && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focusedRowIndex))
                grid.CurrentCell = grid[focusedColumnIndex, focusedRowIndex];
            grid.Invalidate();
            OnFocusChanged();
        }

        private void ApplyOptions(DataGridView grid)
        {
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            GridControl.Caption.Text = ViewCaption;
            GridControl.Caption.Visible = OptionsView.ShowViewCaption;
            if (!Appearance.SelectedRow.BackColor.IsEmpty)
            {
                grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
                grid.DefaultCellStyle.SelectionForeColor = grid.DefaultCellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : grid.DefaultCellStyle.ForeColor;
            }
            if (grid.ColumnCount > 0) return;
            foreach (GridColumn column in VisibleColumns)
            {
                DataGridViewColumn gridColumn = CreateGridColumn(column.ColumnEdit);
                gridColumn.HeaderText = column.Caption ?? column.FieldName;
                gridColumn.Name = column.Name;
                gridColumn.Width = column.Width;
                gridColumn.MinimumWidth = Math.Min(column.Width, 20);
                gridColumn.Tag = column;
                // Header clicks never sort here; the row order comes only from SortInfo at each
                // refresh. DevExpress sorts by a clicked column header by default.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                grid.Columns.Add(gridColumn);
            }
        }

        /// <summary>Check boxes, images, a lookup's list, or text, as the column's editor shows its value.</summary>
        private static DataGridViewColumn CreateGridColumn(RepositoryItem edit)
        {
            if (edit is RepositoryItemCheckEdit) return new DataGridViewCheckBoxColumn();
            if (edit is RepositoryItemPictureEdit || edit is RepositoryItemImageComboBox)
            {
                DataGridViewImageColumn images = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal };
                images.DefaultCellStyle.NullValue = null;
                return images;
            }
            RepositoryItemLookUpEdit lookUp = edit as RepositoryItemLookUpEdit;
            if (lookUp != null && !(lookUp is RepositoryItemCheckedComboBoxEdit))
            {
                DataGridViewComboBoxColumn choices = new DataGridViewComboBoxColumn
                {
                    CellTemplate = new LookUpCell(),
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                    FlatStyle = FlatStyle.Flat,
                    ValueMember = lookUp.ValueMember,
                    DisplayMember = lookUp.DisplayMember,
                    DataSource = lookUp.DataSource
                };
                lookUp.DataSourceChanged += delegate
                {
                    // Mono keeps DataGridView on a column cleared from its grid.
                    if (choices.DataGridView == null || !choices.DataGridView.Columns.Contains(choices)) return;
                    choices.DataSource = lookUp.DataSource;
                    // Mono gives the new list to the column's template only: the rows' cells take it here.
                    foreach (DataGridViewRow row in choices.DataGridView.Rows) ((DataGridViewComboBoxCell)row.Cells[choices.Index]).DataSource = lookUp.DataSource;
                };
                return choices;
            }
            return new DataGridViewTextBoxColumn();
        }

        /// <summary>A lookup's list cell: Mono parses the picked text by the value's type, this gives the chosen row's ValueMember.</summary>
        private class LookUpCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                RepositoryItemLookUpEdit lookUp = (RepositoryItemLookUpEdit)((GridColumn)OwningColumn.Tag).ColumnEdit;
                ComboBox box = IsInEditMode ? DataGridView.EditingControl as ComboBox : null;
                if (box != null && box.SelectedIndex >= 0) return box.SelectedValue;
                foreach (object row in PopupBaseEdit.Rows(lookUp.DataSource))
                    if (Convert.ToString(PopupBaseEdit.Field(row, lookUp.DisplayMember)) == Convert.ToString(formattedValue))
                        return PopupBaseEdit.Field(row, lookUp.ValueMember);
                return DBNull.Value;
            }
        }

        private object GetCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                // CustomUnboundColumnData is raised only to read a value (IsGetData true). An
                // edited unbound cell is never handed back through it in this stub, while
                // DevExpress raises it with IsSetData to store the new value.
                CustomColumnDataEventArgs args = new CustomColumnDataEventArgs(column, ListIndex(row), row, true, null);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, args);
                return args.Value;
            }
            object value = GetFieldValue(row, column.FieldName);
            return value is DBNull ? null : value;
        }

        private int ListIndex(object row)
        {
            IList list = GridControl.DataList;
            return list != null ? list.IndexOf(row) : -1;
        }

        private static PropertyDescriptor Field(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
            return properties.Find(name, false) ?? properties.Find(name, true);
        }

        private static object GetFieldValue(object row, string name)
        {
            PropertyDescriptor property = Field(row, name);
            return property != null ? property.GetValue(row) : null;
        }

        /// <summary>Editing is allowed by the view, the column and the ShowingEditor handlers.</summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (Grid == null) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            bool allowed = column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly
                && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
                && (column.UnboundType == UnboundColumnType.Bound || column.ColumnEdit is RepositoryItemCheckEdit)
                && !(column.ColumnEdit is RepositoryItemPictureEdit || column.ColumnEdit is RepositoryItemImageComboBox || column.ColumnEdit is RepositoryItemCheckedComboBoxEdit);
            CancelEventArgs args = new CancelEventArgs(!allowed);
            if (allowed && ShowingEditor != null) ShowingEditor(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>Writes an edited value to its row: CellValueChanging, the write, CellValueChanged, RowUpdated.</summary>
        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (Grid == null) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            object row = GetRow(e.RowIndex);
            PropertyDescriptor property = column != null ? Field(row, column.FieldName) : null;
            if (property == null || property.IsReadOnly) return;
            object value = e.Value;
            if (value is string && ((string)value).Length == 0 && row is DataRowView && property.PropertyType != typeof(string)) value = DBNull.Value;
            pushing = true;
            try
            {
                // This is raised once, just before the write, with the value being pushed.
                // DevExpress raises CellValueChanging while the user changes the value in the open
                // editor, before that value is posted.
                if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(e.RowIndex, column, value));
                property.SetValue(row, value is DBNull && !(row is DataRowView) ? null : value);
                DataRowView view = row as DataRowView;
                if (view != null && view.IsEdit) view.EndEdit();
                if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(e.RowIndex, column, value));
                if (RowUpdated != null) RowUpdated(this, new RowObjectEventArgs(e.RowIndex, row));
            }
            finally { pushing = false; }
        }

        private void OnFocusChanged()
        {
            if (Grid == null) return;
            int handle = Grid != null && Grid.CurrentCell != null ? Grid.CurrentCell.RowIndex : rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            if (handle == focusedRow) return;
            int previous = focusedRow;
            focusedRow = handle;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private int CompareRows(object a, object b)
        {
            foreach (GridColumnSortInfo info in SortInfo)
            {
                object x = GetFieldValue(a, info.Column.FieldName), y = GetFieldValue(b, info.Column.FieldName);
                int c = Comparer.Default.Compare(x is DBNull ? null : x, y is DBNull ? null : y);
                if (c != 0) return info.SortOrder == ColumnSortOrder.Descending ? -c : c;
            }
            return 0;
        }

        /// <summary>Images and lookup texts for their columns, then the format conditions and RowCellStyle.</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (Grid == null || e.RowIndex < 0 || e.RowIndex >= rows.Count) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null) return;
            RepositoryItemImageComboBox imageCombo = column.ColumnEdit as RepositoryItemImageComboBox;
            RepositoryItemCheckedComboBoxEdit checkedCombo = column.ColumnEdit as RepositoryItemCheckedComboBoxEdit;
            RepositoryItemLookUpEdit lookUp = column.ColumnEdit as RepositoryItemLookUpEdit;
            if (imageCombo != null)
            {
                e.Value = imageCombo.GetImage(e.Value);
                e.FormattingApplied = true;
            }
            else if (checkedCombo != null)
            {
                e.Value = checkedCombo.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            else if (lookUp != null)
            {
                e.Value = lookUp.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            if (Grid.Columns[e.ColumnIndex] is DataGridViewImageColumn && (e.Value == null || e.Value is DBNull))
            {
                // Mono draws a red cross in a picture cell that has no picture.
                e.Value = NoImage;
                e.FormattingApplied = true;
            }
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || !(condition.ApplyToRow || condition.Column == column)) continue;
                if (!condition.Matches(GetFieldValue(rows[e.RowIndex], condition.Column.FieldName))) continue;
                if (!condition.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = condition.Appearance.BackColor;
                if (!condition.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = condition.Appearance.ForeColor;
            }
            if (RowCellStyle == null) return;
            AppearanceObject appearance = new AppearanceObject { Font = e.CellStyle.Font ?? Grid.Font };
            Font font = appearance.Font;
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Font != font) e.CellStyle.Font = appearance.Font;
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>A lookup whose drop-down is a grid; here, as a lookup's list.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit { }
}
