/*
 * Builds, in code, an editor page for a database object that has a grid of sub-items and a script.
 * Where the object and its grid rows come from, and how they are stored, is left to subclasses.
 * The constructor lays out the detail fields, the grid tab and the read-only script tab.
 * SetParameters fills them from GetObject and GetGridData, and Save sends the header part through
 * UpdateObject and the grid through UpdateGrid, both of which report success as zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Brivitro.Classes;
using Brivitro.Data.EventArgsDef;
using Brivitro.Common;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.MenuTree;
using Brivitro.Overriden_controls;
using static Brivitro.Classes.DatabaseTypeEnum;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// What the view, procedure and function pages share: schema, name and dates, title, modules
    /// and description; a grid of the object's columns or parameters; its script.
    /// </summary>
    public abstract class ObjectUserControl : PageUserControl
    {
        /// <summary>
        /// Raised when the module box's add-module button is used. It carries the database id, so
        /// the listener knows which database the new module belongs to.
        /// </summary>
        public event EventHandler AddModuleEvent;

        private readonly ObjectType objectType;
        /// <summary>
        /// Set on each load and read by the subclass's UpdateObject, which stores against it.
        /// </summary>
        protected int objectId;
        private int databaseId;
        private string name;
        private string schema;
        /// <summary>
        /// Null when the database row could not be read; it is passed on to the tree's rename.
        /// </summary>
        private DatabasetType? databasetType;

        protected CheckedComboBoxEditWithButtons moduleCheckedComboBoxEdit;
        protected InfoUserControl statusInfoUserControl;
        protected LinkUserControl licenceLinkUserControl;
        protected XtraTabPage gridXtraTabPage;
        protected GridControl objectGrid;
        protected GridView objectGridView;
        protected XtraTabPage scriptXtraTabPage;
        protected MemoEdit scriptMemoEdit;
        private Control schemaLabel;
        private Control nameLabel;
        private Control dbmsLastUpdatedLabel;
        private Control lastSynchronizedLabel;

        /// <summary>
        /// The base title comes from the object type, and gridTabName names the grid's tab, such as
        /// "Parameters".
        /// </summary>
        protected ObjectUserControl(ObjectType objectType, string gridTabName) : base(ObjectTypeEnum.TypeToStringForSingle(objectType))
        {
            this.objectType = objectType;
            moduleCheckedComboBoxEdit = new CheckedComboBoxEditWithButtons();
            statusInfoUserControl = new InfoUserControl();
            licenceLinkUserControl = new LinkUserControl();
            gridXtraTabPage = new XtraTabPage();
            objectGrid = new GridControl();
            objectGridView = new GridView();
            scriptXtraTabPage = new XtraTabPage();
            scriptMemoEdit = new MemoEdit();
            moduleCheckedComboBoxEdit.Name = "moduleCheckedComboBoxEdit";
            statusInfoUserControl.Name = "statusInfoUserControl";
            licenceLinkUserControl.Name = "licenceLinkUserControl";
            objectGrid.Name = "objectGrid";
            scriptMemoEdit.Name = "scriptMemoEdit";

            schemaLabel = AddDetail("Schema");
            nameLabel = AddDetail("Name");
            AddDetail("Title", titleTextEdit);
            moduleCheckedComboBoxEdit.Width = 250;
            moduleCheckedComboBoxEdit.Properties.DisplayMember = "title";
            moduleCheckedComboBoxEdit.Properties.ValueMember = "module_id";
            moduleCheckedComboBoxEdit.Properties.SelectAllItemVisible = false;
            moduleCheckedComboBoxEdit.EditValueChanged += (sender, e) => SetDescriptionPageAsModified();
            // The event is forwarded only when someone listens, and the child's own arguments are
            // replaced by the database id.
            moduleCheckedComboBoxEdit.AddModuleEvent += (sender, e) =>
            {
                if (AddModuleEvent != null)
                    AddModuleEvent(this, new IdEventArgs(databaseId));
            };
            AddDetail("Module", moduleCheckedComboBoxEdit);
            dbmsLastUpdatedLabel = AddDetail("DBMS last updated");
            lastSynchronizedLabel = AddDetail("Last synchronized");

            // The grid fills its tab. Filtering and the group panel are turned off, and columns
            // keep their set widths instead of shrinking to fit the page.
            objectGrid.Dock = DockStyle.Fill;
            objectGrid.MainView = objectGridView;
            objectGridView.GridControl = objectGrid;
            objectGridView.OptionsCustomization.AllowFilter = false;
            objectGridView.OptionsView.ColumnAutoWidth = false;
            objectGridView.OptionsView.ShowGroupPanel = false;
            // Any cell edit marks only the grid's tab as modified, separately from the description
            // tab.
            objectGridView.CellValueChanging += (sender, e) => SetPageAsModified(gridXtraTabPage);
            gridXtraTabPage.Text = gridTabName;
            gridXtraTabPage.Controls.Add(objectGrid);

            scriptMemoEdit.Dock = DockStyle.Fill;
            scriptMemoEdit.Properties.ReadOnly = true;
            scriptXtraTabPage.Text = "Script";
            scriptXtraTabPage.Controls.Add(scriptMemoEdit);
            // These tabs are added after the base's tabs, so the grid and script tabs come last.
            pageXtraTabControl.TabPages.Add(gridXtraTabPage);
            pageXtraTabControl.TabPages.Add(scriptXtraTabPage);

            statusInfoUserControl.Description = "This " + ObjectTypeEnum.TypeToStringForSingleLower(objectType)
                + " has been removed from the database. You can remove it from the repository.";
            statusInfoUserControl.Dock = DockStyle.Top;
            licenceLinkUserControl.Description = "Upgrade to Pro Version for: documenting " + ObjectTypeEnum.TypeToStringLower(objectType);
            licenceLinkUserControl.Dock = DockStyle.Top;
            Controls.Add(licenceLinkUserControl);
            Controls.Add(statusInfoUserControl);
            // Docked controls are laid out from the highest index down. Moving the header to the
            // last index docks it first, which keeps it above the status and licence bars just
            // added.
            Controls.SetChildIndex(headerLabel, Controls.Count - 1);
        }

        /// <summary>
        /// Setting VisibleIndex to the current count appends each column after the earlier ones, so
        /// the order of calls is the column order.
        /// </summary>
        protected GridColumn AddGridColumn(string caption, string fieldName, int width, bool isEditable = false)
        {
            GridColumn column = new GridColumn
            {
                Caption = caption,
                FieldName = fieldName,
                Visible = true,
                VisibleIndex = objectGridView.Columns.Count,
                Width = width
            };
            // Both flags follow isEditable, so a read-only column neither opens an editor nor
            // accepts a value.
            column.OptionsColumn.AllowEdit = isEditable;
            column.OptionsColumn.ReadOnly = !isEditable;
            objectGridView.Columns.Add(column);
            return column;
        }

        protected GridColumn AddGridCheckColumn(string caption, string fieldName)
        {
            GridColumn column = AddGridColumn(caption, fieldName, 60);
            RepositoryItemCheckEdit checkEdit = new RepositoryItemCheckEdit();
            // The check editor is registered with the grid's repository items before it is
            // assigned to the column.
            objectGrid.RepositoryItems.Add(checkEdit);
            column.ColumnEdit = checkEdit;
            return column;
        }

        /// <summary>
        /// Whether the licence lets the object's and its grid's descriptions be edited.
        /// </summary>
        protected virtual bool IsDescriptionEditable { get { return true; } }
        protected virtual bool IsGridDescriptionEditable { get { return true; } }

        /// <summary>
        /// Each update method returns 0 on success and anything else on failure, and Save relies on
        /// this.
        /// </summary>
        protected abstract DataRowView GetObject(int id);
        protected abstract DataView GetGridData(int id);
        protected abstract int UpdateObject(string title, string description, string moduleIds);
        protected abstract int UpdateGrid();

        public override void SetParameters(DBTreeNode node)
        {
            LoadPage(() =>
            {
                objectId = node.Id;
                databaseId = node.DatabaseId;
                DataRowView dbObject = GetObject(objectId);
                DataRowView database = DB.database.GetDataById(databaseId);
                // A missing database row leaves the type null instead of failing the load.
                databasetType = database != null ? StringToType(PrepareValue.ToString(database["type"])) : null;
                name = PrepareValue.ToString(dbObject["name"]);
                schema = PrepareValue.ToString(dbObject["schema"]);
                schemaLabel.Text = schema;
                nameLabel.Text = name;
                titleTextEdit.Text = PrepareValue.ToString(dbObject["title"]);
                SetHeader();
                dbmsLastUpdatedLabel.Text = FormatDate(dbObject["dbms_last_modification_date"]);
                lastSynchronizedLabel.Text = FormatDate(dbObject["synchronization_date"]);
                // The warning bar appears only when the stored status is Deleted.
                statusInfoUserControl.Visible = SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(dbObject["status"]))
                    == SynchronizeStateEnum.SynchronizeState.Deleted;
                // The database's modules are loaded into the box before the object's module ids
                // are applied to it.
                CommonFunctionsDatabase.SetModuleWithDataSource(moduleCheckedComboBoxEdit.Properties, databaseId);
                moduleCheckedComboBoxEdit.EditValue = PrepareValue.ToString(dbObject["modules_id"]);
                descriptionHtmlUserControl.HtmlText = PrepareValue.ToString(dbObject["description"]);
                scriptMemoEdit.Text = PrepareValue.ToString(dbObject["definition"]);

                descriptionHtmlUserControl.Enabled = IsDescriptionEditable;
                // The upgrade link shows when either description, the object's or the grid's, is
                // locked.
                licenceLinkUserControl.Visible = !IsDescriptionEditable || !IsGridDescriptionEditable;
                // The last column is taken to be the grid's description, so subclasses must add it
                // last. At least one column must exist, or the index becomes -1.
                objectGridView.Columns[objectGridView.Columns.Count - 1].OptionsColumn.AllowEdit = IsGridDescriptionEditable;
                // The data is bound last, after the column settings, and the columns are then
                // sized to their content.
                objectGrid.DataSource = GetGridData(objectId);
                CommonFunctionsPanels.SetBestFitForColumns(objectGridView);
            });
        }

        private void SetHeader()
        {
            // With schema "dbo" the header starts "View: dbo."; with an empty schema no dot is
            // added.
            headerLabel.Text = ObjectTypeEnum.TypeToStringForSingle(objectType) + ": " + (string.IsNullOrEmpty(schema) ? "" : schema + ".")
                + PrepareValue.CreateNameDisplayed(name, titleTextEdit.Text);
        }

        /// <summary>
        /// Stores the title, modules and description, then the grid's titles and descriptions; every
        /// part is tried, and the page is unchanged only when all were stored.
        /// </summary>
        public override bool Save()
        {
            if (!Licenses.CheckRepositoryVersion())
                return false;
            bool succeeded = true;
            // There are two progress steps, one per part, and a part that fails does not advance
            // the progress.
            InitializeSavingProgress(2);
            if (UpdateObject(titleTextEdit.Text, PrepareValue.GetHtmlText(descriptionHtmlUserControl), moduleCheckedComboBoxEdit.EditValue as string) == 0)
            {
                // The tree node is found by the stored name and schema.
                DBTreeMenu.RefeshNodeTitle(databaseId, titleTextEdit.Text, objectType, name, schema, databasetType);
                SetHeader();
                CommonFunctionsPanels.SetTabPageTitle(false, descriptionXtraTabPage);
                UpdateSavingProgress();
            }
            else
                succeeded = false;

            // Commits a cell that is still being edited, so its value is in the data before
            // UpdateGrid reads the changes.
            objectGridView.CloseEditor();
            // The grid is saved even when the object's update failed, so one part can be stored
            // while the other is not.
            if (UpdateGrid() == 0)
            {
                CommonFunctionsPanels.SetTabPageTitle(false, gridXtraTabPage);
                UpdateSavingProgress();
            }
            else
                succeeded = false;

            // Only full success clears the changed state. A partial save returns false and leaves
            // the page marked as changed.
            if (succeeded)
                Edit.SetUnchanged();
            return succeeded;
        }
    }

    /// <summary>
    /// What the procedure and function pages share: the parameters grid.
    /// </summary>
    public abstract class ParametersObjectUserControl : ObjectUserControl
    {
        /// <summary>
        /// The description column is added last and is the only editable one, which the last-column
        /// rule in SetParameters expects.
        /// </summary>
        protected ParametersObjectUserControl(ObjectType objectType) : base(objectType, "Parameters")
        {
            AddGridColumn("#", "ordinal_position", 30);
            AddGridColumn("Name", "name", 140);
            AddGridColumn("Mode", "parameter_mode", 60);
            AddGridColumn("Data type", "datatypeLen", 100);
            AddGridColumn("Description", "description", 300, true);
        }

        /// <summary>
        /// Whatever the object type, the row is read from DB.procedure, and the update and the
        /// parameters come from the procedure tables too.
        /// </summary>
        protected override DataRowView GetObject(int id)
        {
            return DB.procedure.GetDataById(id);
        }

        protected override DataView GetGridData(int id)
        {
            return DB.parameter.GetDataByProcedure(id);
        }

        protected override int UpdateObject(string title, string description, string moduleIds)
        {
            return DB.procedure.Update(objectId, title, description, moduleIds);
        }

        /// <summary>
        /// Sends the parameters whose description changed.
        /// </summary>
        protected override int UpdateGrid()
        {
            // The grid's source is the DataView from GetGridData, and its table carries the row
            // states.
            DataTable parameters = (objectGrid.DataSource as DataView).Table;
            // Only rows in the Modified state are sent; with no edits, GetChanges gives null, and
            // that null is what gets passed.
            int result = DB.parameter.Update(parameters.GetChanges(DataRowState.Modified));
            // Changes are accepted only after a successful update. After a failure the rows stay
            // Modified, so the next Save sends them again.
            if (result == 0)
                parameters.AcceptChanges();
            return result;
        }
    }
}
