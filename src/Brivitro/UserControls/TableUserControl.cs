/*
 * Edits one table in a designer-built form. SetParameters loads the table's fields, its column,
 * key, relation and trigger lists and the shared table lookups under an isLoading guard, then
 * clears every tab mark and Edit. Each edit marks its own tab and passes Edit on. Removed
 * relations, keys and triggers that already have ids are queued in the three deleted lists.
 * Columns the DBMS dropped are instead deleted from the repository at once, and the lists are
 * reloaded. The chosen tab is kept in SelectedTab across tables, and the module editor's add
 * button raises AddModuleEvent with the table's database id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Classes.Synchronize;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.MenuTree;
using Brivitro.Tools;
using static Brivitro.Classes.DatabaseTypeEnum;
using static Brivitro.Classes.ObjectTypeEnum;

namespace Brivitro.UserControls
{
    /// <summary>
    /// The editor page of one table: its title, modules and description, its columns, relations,
    /// unique keys and triggers. Changes are kept until Save.
    /// </summary>
    public partial class TableUserControl : UserControl
    {
        public event EventHandler InitializeSavingProgressBarEvent;
        public event EventHandler UpdateSavingProgressEvent;
        /// <summary>
        /// Raised from the module editor's add button with this table's database id, so the handler
        /// knows which database the module belongs to.
        /// </summary>
        public event EventHandler AddModuleEvent;

        private int tableId;
        /// <summary>
        /// Nullable and taken from the node; it goes out with AddModuleEvent.
        /// </summary>
        private int? databaseId;
        private string name;
        private string schema;
        /// <summary>
        /// Null when the node's database record is not found; otherwise parsed from that record's
        /// type field.
        /// </summary>
        private DatabasetType? databasetType;

        /// <summary>
        /// Ids of stored triggers removed from the list since it was loaded. Rows without a
        /// positive id are never recorded.
        /// </summary>
        private BindingList<int> deletedTriggersRows = new BindingList<int>();
        /// <summary>
        /// Holds the same for unique keys. RefreshContraintsTable empties it whenever the keys are
        /// reloaded.
        /// </summary>
        private BindingList<int> deletedUniqueConstraintRows = new BindingList<int>();
        /// <summary>
        /// Holds the same for relations, and is emptied by RefeshRelationsTable.
        /// </summary>
        private BindingList<int> deletedRelationsRows = new BindingList<int>();

        /// <summary>
        /// True while SetParameters fills the editors, so their change events mark nothing.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Backing field of isTableEdited. SetParameters resets it directly because the property
        /// ignores writes while loading.
        /// </summary>
        private bool tableEdited;

        /// <summary>
        /// The page's edit state. It is passed with every tab mark and cleared at the end of each
        /// load.
        /// </summary>
        public Edit Edit { get; private set; }

        /// <summary>
        /// The title, modules or description changed since the table was loaded or saved; setting it
        /// marks the first tab and the page.
        /// </summary>
        private bool isTableEdited
        {
            get { return tableEdited; }
            set
            {
                // Writes during a load are dropped, the field's included, so only user edits set
                // it.
                if (isLoading)
                    return;
                tableEdited = value;
                CommonFunctionsPanels.SetTabPageTitle(value, tableDescriptionXtraTabPage, value ? Edit : null);
            }
        }

        public TableUserControl()
        {
            InitializeComponent();
            Edit = new Edit();
            // The page's own binding context: one made later for the window (Mono makes it when the
            // first list editor opens) would rebind the page's grids and move their focused rows.
            BindingContext = new BindingContext();
        }

        /// <summary>
        /// Handlers are wired on Load, once the designer has made every control. They read fields
        /// when they fire, so they act on whichever table is loaded at that moment.
        /// </summary>
        private void TableUserControl_Load(object sender, EventArgs e)
        {
            // Turns the module editor's add request into this page's AddModuleEvent, carrying
            // databaseId as it is when the button is used.
            tableModuleCheckedCommoBoxEdit.AddModuleEvent += (s, args) =>
            {
                if (AddModuleEvent != null)
                    AddModuleEvent(this, new IdEventArgs(databaseId));
            };
            tabHtmlUserControl.HtmlChanged += tabHtmlUserControl_HtmlChanged;

            deleteColumnsToolStripMenuItem.Click += deleteColumnsToolStripMenuItem_Click;
            // Each list removes only the rows its CanBeDeleted allows, records the stored ids in
            // its own deleted list and marks its own tab. For example, selecting a stored relation
            // with Id 12 and a new one with Id 0 queues 12 and drops both rows.
            deleteRelationsToolStripMenuItem.Click += (s, args) => RemoveSelectedRows<RelationRow>(tableRelationsGridView, deletedRelationsRows, tableRelationsXtraTabPage, x => x.CanBeDeleted());
            deleteUniqueKeysToolStripMenuItem.Click += (s, args) => RemoveSelectedRows<UniqueConstraintRow>(tableConstraintsGridView, deletedUniqueConstraintRows, tableConstraintsXtraTabPage, x => x.CanBeDeleted());
            deleteTriggersToolStripMenuItem.Click += (s, args) => RemoveSelectedRows<TriggerRow>(tableTriggerGridView, deletedTriggersRows, tableTriggersXtraTabPage, x => x.CanBeDeleted());
            // Only what can be removed enables the menu: columns, relations, keys and triggers the
            // DBMS no longer has, and the user's own relations and keys.
            tableColumnsContextMenuStrip.Opening += (s, args) => deleteColumnsToolStripMenuItem.Enabled = GetSelectedDeletedColumns().Count > 0;
            tableRelationsContextMenuStrip.Opening += (s, args) => deleteRelationsToolStripMenuItem.Enabled = GetSelectedRows<RelationRow>(tableRelationsGridView).Any(x => x.CanBeDeleted());
            tableUniqueKeysContextMenuStrip.Opening += (s, args) => deleteUniqueKeysToolStripMenuItem.Enabled = GetSelectedRows<UniqueConstraintRow>(tableConstraintsGridView).Any(x => x.CanBeDeleted());
            tableTriggersContextMenuStrip.Opening += (s, args) => deleteTriggersToolStripMenuItem.Enabled = GetSelectedRows<TriggerRow>(tableTriggerGridView).Any(x => x.CanBeDeleted());

            // Each grid is paired with its object type and its icon column's visible index for the
            // shared tooltip handler.
            CommonFunctionsPanels.AddEventsForToolTips(tableToolTipController, new List<ToolTipData> {
                new ToolTipData(tableColumnsGrid, ObjectType.Column, iconTableColumnsGridColumn.VisibleIndex),
                new ToolTipData(tableRelationsGrid, ObjectType.Relation, iconTableRelationsGridColumn.VisibleIndex),
                new ToolTipData(tableConstraintsGrid, ObjectType.Key, iconTableConstraintsGridColumn.VisibleIndex),
                new ToolTipData(tableTriggerGrid, ObjectType.Trigger, iconTableTriggersGridColumn.VisibleIndex) });

            // Licence settings are applied on load. The nullable column may be hidden, and each
            // link control shows when a related editing option is off.
            nullableTableColumnsGridColumn.Visible = Licence.IsTableColumnsNullableColumnVisible;
            relationsLinkUserControl.Visible = !Licence.IsTableRelationsDescriptionEditable || !Licence.IsTableAddingUserRelationsEnabled;
            constraintsLinkUserControl.Visible = !Licence.IsTableConstraintsDescriptionEditable || !Licence.IsTableAddingUserConstraintsEnabled;
            triggersLinkUserControl.Visible = !Licence.IsTableTriggersDescriptionEditable;
        }

        /// <summary>
        /// Tab switches made during a load, including the restore in SetParameters, are not written
        /// back.
        /// </summary>
        private void tableXtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The tab chosen is kept for the next table opened.
            if (!isLoading)
                SelectedTab.selectedTabIndex = tableXtraTabControl.SelectedTabPageIndex;
        }

        /// <summary>
        /// Loads the table of the node, dropping any change not saved.
        /// </summary>
        public void SetParameters(DBTreeNode node)
        {
            // Everything below runs with isLoading set, so editor change events, the isTableEdited
            // setter and the tab change handler all ignore it. The finally block clears the flag
            // even if a query throws.
            isLoading = true;
            try
            {
                tableId = node.Id;
                databaseId = node.DatabaseId;
                // The table record is indexed without a null check, so node.Id must be a stored
                // table's id.
                DataRowView table = DB.table.GetDataById(tableId);
                DataRowView database = DB.database.GetDataById(node.DatabaseId);
                // A missing database record leaves databasetType null instead of failing.
                databasetType = database != null ? DatabaseTypeEnum.StringToType(PrepareValue.ToString(database["type"])) : null;

                name = PrepareValue.ToString(table["name"]);
                schema = PrepareValue.ToString(table["schema"]);
                string title = PrepareValue.ToString(table["title"]);
                // The schema is prefixed with a dot only when present. With an empty schema, the
                // caption is just "Table: " followed by the displayed name.
                tableLabel.Text = "Table: " + (string.IsNullOrEmpty(schema) ? "" : schema + ".") + PrepareValue.CreateNameDisplayed(name, title);
                schemaLabel.Text = schema;
                nameLabel.Text = name;
                dbmsLastUpdatedLabel.Text = FormatDate(table["dbms_last_modification_date"]);
                lastSynchronizedLabel.Text = FormatDate(table["synchronization_date"]);
                // The status notice shows only when the stored status parses as Deleted.
                tableStatusUserControl.Visible = SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(table["status"])) == SynchronizeStateEnum.SynchronizeState.Deleted;
                tableTitleTextEdit.Text = title;
                tabHtmlUserControl.HtmlText = PrepareValue.ToString(table["description"]);
                CommonFunctionsDatabase.SetModuleWithDataSource(tableModuleCheckedCommoBoxEdit.Properties, node.DatabaseId);
                // The module ids are set as the checked combo's edit value after its list is
                // filled for the database, so they can match its items.
                tableModuleCheckedCommoBoxEdit.EditValue = PrepareValue.ToString(table["modules_id"]);

                // One table list backs the relation grid's FK and PK lookups and the two foreign
                // and primary key table pickers.
                DataView tables = DB.table.GetTablesByDatabaseWithoutDescription(node.DatabaseId);
                relationFKTableRepositoryItemLookUpEdit.DataSource = tables;
                relationPKTableRepositoryItemLookUpEdit.DataSource = tables;
                tableRelationsForeignKeyTableLookUpEdit.Properties.DataSource = tables;
                tableRelationsPrimaryKeyTableLookUpEdit.Properties.DataSource = tables;
                // Columns load first, which also fills the key column lookup before the keys are
                // loaded.
                RefreshColumnsTable();
                RefreshTriggersTable();
                RefreshContraintsTable();
                RefeshRelationsTable();

                // Every tab is reset and Edit cleared after all the lists are filled, so nothing
                // set during the load counts as a change.
                foreach (XtraTabPage page in tableXtraTabControl.TabPages)
                    CommonFunctionsPanels.SetTabPageTitle(false, page);
                tableEdited = false;
                Edit.SetUnchanged();
                // A stored index beyond this page's tab count is ignored, and the current tab is
                // kept.
                if (SelectedTab.selectedTabIndex < tableXtraTabControl.TabPages.Count)
                    tableXtraTabControl.SelectedTabPageIndex = SelectedTab.selectedTabIndex;
            }
            finally
            {
                isLoading = false;
            }
        }

        /// <summary>
        /// A database null or any other non-DateTime value gives an empty string.
        /// </summary>
        private static string FormatDate(object date)
        {
            return date is DateTime ? ((DateTime)date).ToString("yyyy-MM-dd HH:mm") : string.Empty;
        }

        private void RefreshColumnsTable()
        {
            // The grid and the key column lookup each get their own query of the table's columns.
            tableColumnsGrid.DataSource = DB.column.GetDataByTable(tableId);
            tableConstraintColumnRepositoryItemLookUpEdit.DataSource = DB.column.GetDataByTable(tableId);
            CommonFunctionsPanels.SetBestFitForColumns(tableColumnsGridView);
        }

        private RelationRow GetFocusedRelationRow()
        {
            // Null when the focused row is not a RelationRow, for example when nothing is focused.
            return tableRelationsGridView.GetFocusedRow() as RelationRow;
        }

        /// <summary>
        /// Marks the focused relation and the tab modified; a new relation being filled in gets a
        /// blank one after it.
        /// </summary>
        private RelationRow SetWholePageAndFocusedRelationAsModified()
        {
            RelationRow row = GetFocusedRelationRow();
            row.SetModified();
            // The relations tab is marked with Edit directly, because isTableEdited covers only
            // the first tab.
            CommonFunctionsPanels.SetTabPageTitle(true, tableRelationsXtraTabPage, Edit);
            RelationRow.AddEmpty(tableRelationsGrid.DataSource as BindingList<RelationRow>, tableId);
            // Returns the row that was focused, not the blank one added after it.
            return row;
        }

        private void RefreshContraintsTable()
        {
            // Queued key removals are dropped along with the old rows, since the reloaded list
            // brings those keys back.
            deletedUniqueConstraintRows.Clear();
            tableConstraintsGrid.DataSource = DB.constraint.GetDataObjectByTableId(tableId);
            RefreshConstraintDetailPanel();
            CommonFunctionsPanels.SetBestFitForColumns(tableConstraintsGridView);
        }

        private void RefeshRelationsTable()
        {
            // Relations work the same way: queued removals are dropped and the stored relations
            // come back.
            deletedRelationsRows.Clear();
            tableRelationsGrid.DataSource = DB.relation.GetDataObjectByTableId(tableId);
            RefreshRelationDetailPanel();
            CommonFunctionsPanels.SetBestFitForColumns(tableRelationsGridView);
        }

        private List<T> GetSelectedRows<T>(GridView view) where T : class
        {
            // Selected row handles are turned into row objects. Handles whose row is not a T, such
            // as group rows, give null and are skipped.
            return view.GetSelectedRows().Select(x => view.GetRow(x) as T).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Takes the selected rows that can be removed off the list; the stored ones are removed from
        /// the repository at the next Save.
        /// </summary>
        private void RemoveSelectedRows<T>(GridView view, BindingList<int> deletedRows, XtraTabPage page, Func<T, bool> canBeDeleted) where T : BasicRow
        {
            // Closes any open cell editor first, so no cell is still being edited while rows are
            // removed.
            view.CloseEditor();
            // The rows are gathered into a list before removal, since removing from the bound list
            // changes the selection.
            List<T> rows = GetSelectedRows<T>(view).Where(canBeDeleted).ToList();
            BindingList<T> list = view.GridControl.DataSource as BindingList<T>;
            foreach (T row in rows)
            {
                // Only ids above 0 are queued for Save; rows at 0 or below are simply removed.
                if (row.Id > 0)
                    deletedRows.Add(row.Id);
                list.Remove(row);
            }
            // The tab is marked only when something was removed, so a selection with nothing
            // removable changes nothing.
            if (rows.Count > 0)
                CommonFunctionsPanels.SetTabPageTitle(true, page, Edit);
        }

        private List<DataRowView> GetSelectedDeletedColumns()
        {
            // Returns only the selected columns whose stored status parses as Deleted. This
            // decides both whether the menu is enabled and what the click deletes.
            return GetSelectedRows<DataRowView>(tableColumnsGridView).Where(x => SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(x["status"]))
                == SynchronizeStateEnum.SynchronizeState.Deleted).ToList();
        }

        /// <summary>
        /// Columns the DBMS no longer has are removed from the repository at once, with their key
        /// and relation pairs.
        /// </summary>
        private void deleteColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The ids go into a one-column DataTable of column_id for the delete call.
            DataTable columns = new DataTable();
            columns.Columns.Add("column_id", typeof(int));
            GetSelectedDeletedColumns().ForEach(x => columns.Rows.Add(x["column_id"]));
            // Nothing is sent when no deleted column is selected, and the lists are reloaded only
            // when Delete returns 0.
            if (columns.Rows.Count > 0 && DB.column.Delete(columns) == 0)
            {
                // Keys and relations are reloaded along with the columns. Their reload also
                // empties the queued key and relation removals and replaces any rows edited but
                // not yet saved.
                RefreshColumnsTable();
                RefreshContraintsTable();
                RefeshRelationsTable();
            }
        }

        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl tableLabel;
        private DevExpress.XtraTab.XtraTabControl tableXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage tableDescriptionXtraTabPage;
        private Brivitro.UserControls.HtmlUserControl tabHtmlUserControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl lastSynchronizedLabel;
        private DevExpress.XtraEditors.LabelControl dbmsLastUpdatedLabel;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.LabelControl schemaLabel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit tableTitleTextEdit;
        /// <summary>
        /// Its edit value holds the table's module ids and its list holds the database's modules;
        /// SetParameters sets both.
        /// </summary>
        private Brivitro.Overriden_controls.CheckedComboBoxEditWithButtons tableModuleCheckedCommoBoxEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraTab.XtraTabPage tableColumnListXtraTabPage;
        private DevExpress.XtraGrid.GridControl tableColumnsGrid;
        private System.Windows.Forms.ContextMenuStrip tableColumnsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteColumnsToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView tableColumnsGridView;
        /// <summary>
        /// The VisibleIndex of this and the other three icon columns is passed to the tooltip
        /// handler on Load.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn iconTableColumnsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit iconTableColumnRepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn keyTableColumnsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit keyTableColumnRepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ordinalPositionTableColumnsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableColumnsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn titleTableColumnsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dataTypeTableColumnsGridColumn;
        /// <summary>
        /// Hidden on Load when the licence turns it off.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn nullableTableColumnsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionTableColumnsGridColumn;
        private DevExpress.Utils.ToolTipController tableToolTipController;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraTab.XtraTabPage tableRelationsXtraTabPage;
        private DevExpress.XtraEditors.SplitContainerControl tableRelationsSplitContainerControl;
        private DevExpress.XtraGrid.GridControl tableRelationsGrid;
        private System.Windows.Forms.ContextMenuStrip tableRelationsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteRelationsToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView tableRelationsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableRelationsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn fkTableTableRelationsGridColumn;
        /// <summary>
        /// This lookup and the PK lookup share the single table list set in SetParameters.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit relationFKTableRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn iconTableRelationsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit tableRelationRepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn pkTableTableRelationsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit relationPKTableRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionTableRelationsGridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl tableRelationsColumnsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView tableRelationsColumnsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn tableRelationFkColumnGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit tablesRelationsFkColumnsRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn tableRelationPkColumnGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit tablesRelationsPkColumnsRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        /// <summary>
        /// Both table pickers get the same table list as the grid's lookups.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit tableRelationsForeignKeyTableLookUpEdit;
        private DevExpress.XtraEditors.LookUpEdit tableRelationsPrimaryKeyTableLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem fKLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem pKLayoutControlItem;
        private Brivitro.Common.LinkUserControl relationsLinkUserControl;
        private DevExpress.XtraTab.XtraTabPage tableConstraintsXtraTabPage;
        private DevExpress.XtraEditors.SplitContainerControl constraintsSplitContainerControl;
        private DevExpress.XtraGrid.GridControl tableConstraintsGrid;
        private System.Windows.Forms.ContextMenuStrip tableUniqueKeysContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteUniqueKeysToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView tableConstraintsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn iconTableConstraintsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox contraintObjectRepositoryItemImageComboBox;
        private DevExpress.Utils.ImageCollection contraintObjectImageCollection;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableConstraintsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionTableConstraintsGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit tableContraintSourceRepositoryItemPictureEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit tableContraintObjectRepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.GridControl tableConstraintsColumnGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView tableConstraintsColumnGridView;
        private DevExpress.XtraGrid.Columns.GridColumn tableConstraintColumnIdGridColumn;
        /// <summary>
        /// Its list holds the table's columns and is set together with the columns grid in
        /// RefreshColumnsTable.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit tableConstraintColumnRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private Brivitro.Common.LinkUserControl constraintsLinkUserControl;
        private DevExpress.XtraTab.XtraTabPage tableTriggersXtraTabPage;
        private DevExpress.XtraEditors.SplitContainerControl triggersSplitContainerControl;
        private DevExpress.XtraGrid.GridControl tableTriggerGrid;
        private System.Windows.Forms.ContextMenuStrip tableTriggersContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteTriggersToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView tableTriggerGridView;
        private DevExpress.XtraGrid.Columns.GridColumn iconTableTriggersGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit iconTriggerRepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableTriggersGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn whenTableTriggersGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn insertTableTriggersGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit onInsertRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn updateTableTriggersGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit onUpdateRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn deleteTableTriggersGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit onDeleteRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionTableTriggersGridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraEditors.MemoEdit triggerScriptMemoEdit;
        private Brivitro.Common.LinkUserControl triggersLinkUserControl;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider relationNameErrorProvider;
        /// <summary>
        /// Visible only for a table whose stored status is Deleted.
        /// </summary>
        private Brivitro.Common.InfoUserControl tableStatusUserControl;

        #endregion
    }
}
