/*
 * Builds an object list page in code: a caption over a multi-select grid whose first column is an
 * unbound icon. Derived constructors add their columns through AddColumn. The shared double-click,
 * removal, drag and tooltip handlers are attached only when the control loads, so those columns
 * exist by then. ObjectSummaryUserControl adds the schema, name, title, module and date columns.
 * Its ShowObjects fills the grid, the caption and the removal text from either the module or the
 * database of the folder node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.Classes;
using Brivitro.Classes.CommonFunctionsForPanels;
using Brivitro.Data.EventArgsDef;
using Brivitro.MenuTree;
using Brivitro.Tools;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.SummaryControls
{
    /// <summary>
    /// A folder's list of objects, as the View and Function summaries show it: a double-click opens
    /// an object, the context menu removes the selected ones, and rows can be dragged into a module.
    /// </summary>
    public abstract class SummaryUserControl : UserControl
    {
        /// <summary>
        /// Handed to the shared handlers at load. ShowObjects and the derived SetParameters set or
        /// clear its module before the list is used.
        /// </summary>
        public ObjectEventArgs ObjectEventArgs;
        /// <summary>
        /// Stays null for modules, and for every list until the control has loaded.
        /// </summary>
        public DragRows DragRows { get; set; }

        private readonly ObjectType objectType;
        /// <summary>
        /// Owns the context menu and the tooltip controller, which are disposed with it in Dispose.
        /// </summary>
        private IContainer components;
        protected LabelControl summaryLabel;
        protected GridControl summaryGrid;
        protected GridView summaryGridView;
        protected GridColumn iconGridColumn;
        protected ContextMenuStrip summaryContextMenuStrip;
        protected ToolStripMenuItem deleteToolStripMenuItem;
        private ToolTipController summaryToolTipController;

        protected SummaryUserControl(ObjectType objectType)
        {
            this.objectType = objectType;
            ObjectEventArgs = new ObjectEventArgs();
            components = new System.ComponentModel.Container();
            summaryLabel = new LabelControl();
            summaryGrid = new GridControl();
            summaryGridView = new GridView();
            summaryContextMenuStrip = new ContextMenuStrip(components);
            deleteToolStripMenuItem = new ToolStripMenuItem();
            summaryToolTipController = new ToolTipController(components);
            summaryLabel.Name = "summaryLabel";
            summaryGrid.Name = "summaryGrid";

            summaryLabel.Appearance.BackColor = SystemColors.Control;
            summaryLabel.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            summaryLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            summaryLabel.Dock = DockStyle.Top;
            summaryLabel.Padding = new Padding(4);

            deleteToolStripMenuItem.Image = Properties.Resources.delete_16;
            deleteToolStripMenuItem.Text = "Remove from repository";
            summaryContextMenuStrip.Items.Add(deleteToolStripMenuItem);

            // Drops are allowed on every list except the modules one, matching where DragRows is
            // attached at load.
            summaryGrid.AllowDrop = objectType != ObjectType.Module;
            summaryGrid.ContextMenuStrip = summaryContextMenuStrip;
            summaryGrid.Dock = DockStyle.Fill;
            summaryGrid.MainView = summaryGridView;
            summaryGrid.ToolTipController = summaryToolTipController;
            summaryGridView.GridControl = summaryGrid;
            summaryGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            summaryGridView.OptionsCustomization.AllowFilter = false;
            // Several rows can be selected, so the context menu can act on more than one row at
            // once.
            summaryGridView.OptionsSelection.MultiSelect = true;
            summaryGridView.OptionsView.ColumnAutoWidth = false;
            summaryGridView.OptionsView.ShowGroupPanel = false;

            RepositoryItemPictureEdit iconRepositoryItemPictureEdit = new RepositoryItemPictureEdit();
            summaryGrid.RepositoryItems.Add(iconRepositoryItemPictureEdit);
            // Added before any derived column, so the icon is always at visible index 0. Its field
            // name is not in the data, so its values come from outside the data source, and
            // iconGridColumn is passed to the shared handlers at load.
            iconGridColumn = AddColumn(" ", "iconGridColumn", 26);
            iconGridColumn.ColumnEdit = iconRepositoryItemPictureEdit;
            iconGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;

            // The Fill grid is added before the Top caption, so the caption is docked first and
            // the grid takes the rest.
            Controls.Add(summaryGrid);
            Controls.Add(summaryLabel);
            Size = new Size(955, 346);
            // Deferred to Load because the derived constructors, which add the remaining columns,
            // run after this one.
            Load += (sender, e) => AddEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the page's own "show" event with the object double-clicked.
        /// </summary>
        protected abstract void ShowObject(object sender, EventArgs e);

        /// <summary>
        /// Runs from Load. The icon column's VisibleIndex is read here for the tooltips, now that
        /// all the columns are in place.
        /// </summary>
        private void AddEvents()
        {
            CommonFunctionsPanels.AddEventsForSummaryTable(summaryGridView, objectType, summaryContextMenuStrip, ShowObject, iconGridColumn,
                deleteToolStripMenuItem, ObjectEventArgs);
            // Tables, views, procedures and functions can be dragged into a module, modules cannot.
            if (objectType != ObjectType.Module)
            {
                DragRows = new DragRows(summaryGridView);
                DragRows.AddEvents();
            }
            CommonFunctionsPanels.AddEventsForToolTips(summaryToolTipController,
                new List<ToolTipData> { new ToolTipData(summaryGrid, objectType, iconGridColumn.VisibleIndex) });
        }

        /// <summary>
        /// Appends a column at the next visible index. In the modules list the icon gets 0 and
        /// Title gets 1. In an object list, Schema gets 1, Name 2, Title 3 and Module 4, and the
        /// two dates get 5 and 6 before they are hidden.
        /// </summary>
        protected GridColumn AddColumn(string caption, string fieldName, int width, bool isEditable = false)
        {
            GridColumn column = new GridColumn
            {
                Caption = caption,
                FieldName = fieldName,
                Name = fieldName + "GridColumn",
                Visible = true,
                VisibleIndex = summaryGridView.Columns.Count,
                Width = width
            };
            // Cells stay read-only unless isEditable is true, which only the object lists' Title
            // and Module columns pass.
            column.OptionsColumn.AllowEdit = isEditable;
            summaryGridView.Columns.Add(column);
            return column;
        }
    }

    /// <summary>
    /// The tables or procedures of a database or module folder, with the columns of the View and
    /// Function summaries.
    /// </summary>
    public abstract class ObjectSummaryUserControl : SummaryUserControl
    {
        /// <summary>
        /// The type's menu name, kept for the caption that every ShowObjects call sets.
        /// </summary>
        private readonly string typeName;
        private GridColumn moduleGridColumn;
        /// <summary>
        /// Lists the database's modules as checkboxes, showing each title and storing module_id
        /// values. Its list is refilled for each database shown.
        /// </summary>
        private RepositoryItemCheckedComboBoxEdit moduleRepositoryItemCheckedComboBoxEdit;

        protected ObjectSummaryUserControl(ObjectType objectType) : base(objectType)
        {
            typeName = ObjectTypeEnum.TypeToStringForMenu(objectType);
            summaryLabel.Text = typeName + " in the database:";
            AddColumn("Schema", "schema", 60);
            AddColumn("Name", "name", 140);
            AddColumn("Title", "title", 140, true);
            moduleRepositoryItemCheckedComboBoxEdit = new RepositoryItemCheckedComboBoxEdit();
            moduleRepositoryItemCheckedComboBoxEdit.AutoHeight = false;
            moduleRepositoryItemCheckedComboBoxEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            moduleRepositoryItemCheckedComboBoxEdit.DisplayMember = "title";
            moduleRepositoryItemCheckedComboBoxEdit.ValueMember = "module_id";
            moduleRepositoryItemCheckedComboBoxEdit.SelectAllItemVisible = false;
            summaryGrid.RepositoryItems.Add(moduleRepositoryItemCheckedComboBoxEdit);
            // Bound to modules_id, the row's module ids, which the checked combo edits as its
            // values.
            moduleGridColumn = AddColumn("Module", "modules_id", 250, true);
            moduleGridColumn.ColumnEdit = moduleRepositoryItemCheckedComboBoxEdit;
            moduleGridColumn.Tag = "150_250";
            // Both date columns get a display format and are then hidden, so they exist in the
            // grid but are not shown at first.
            foreach (GridColumn column in new[] { AddColumn("DMBS last updated", "dbms_last_modification_date", 100),
                AddColumn("Last synchronized", "synchronization_date", 100) })
            {
                column.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                column.DisplayFormat.FormatType = FormatType.DateTime;
                column.Visible = false;
            }
        }

        /// <summary>
        /// Lists the objects of the folder's module, or else of its database.
        /// </summary>
        protected void ShowObjects(DBTreeNode node, ObjectType? objectType, Func<int, DataView> byModule, Func<int, DataView> byDatabase)
        {
            // A null objectType takes the database branch, like any type other than Module.
            if (objectType == ObjectType.Module)
            {
                summaryGrid.DataSource = byModule(node.Id).ToTable();
                CommonFunctionsPanels.SetModuleColumnVisibility(moduleGridColumn, false);
                // In a module folder the shared event args are filled from the node, and the menu
                // item reads "Remove from module".
                CommonFunctionsPanels.FillObjectEventArgs(ObjectEventArgs, node);
                deleteToolStripMenuItem.Text = "Remove from module";
            }
            else
            {
                summaryGrid.DataSource = byDatabase(node.Id).ToTable();
                CommonFunctionsPanels.SetModuleColumnVisibility(moduleGridColumn, true);
                // The module choices are reloaded for this database. Here node.Id is read as the
                // database's id; in the module branch above it is read as the module's id.
                CommonFunctionsDatabase.SetModuleWithDataSource(moduleRepositoryItemCheckedComboBoxEdit, node.Id);
                ObjectEventArgs.ModuleId = null;
                deleteToolStripMenuItem.Text = "Remove from repository";
            }
            summaryLabel.Text = typeName + " in the " + ObjectTypeEnum.TypeToStringForSingleLower(objectType) + " " + node.ParentNode.Title;
            CommonFunctionsPanels.SetBestFitForColumns(summaryGridView);
        }
    }
}
