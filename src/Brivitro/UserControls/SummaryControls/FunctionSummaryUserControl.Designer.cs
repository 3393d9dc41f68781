using Brivitro.MenuTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Data.EventArgsDef;
using Brivitro.Properties;
using Brivitro.Classes.CommonFunctionsForPanels;
using static Brivitro.Data.MetadataServer.DB;

namespace Brivitro.UserControls.SummaryControls {
    public class FunctionSummaryUserControl : UserControl {

        #region Events

        public event EventHandler ShowFunctionControl;

        #endregion

        #region Other fields

        public ObjectEventArgs ObjectEventArgs;

        private DragRows dragRows;
        public DragRows DragRows {
            get { return dragRows; }
            set { dragRows = value; }
        }

        #endregion

        public FunctionSummaryUserControl() {
            InitializeComponent();
            ObjectEventArgs = new ObjectEventArgs();
        }

        private void FunctionSummaryUserControl_Load(object sender, EventArgs e) {
            AddEvents();
        }

        private void AddEvents() {
            CommonFunctionsPanels.AddEventsForSummaryTable(allDatabaseFunctionsGridView, ObjectTypeEnum.ObjectType.Function, allFunctionsContextMenuStrip, ShowFunctionControl, iconTableGridColumn, deleteFunctionsToolStripMenuItem, ObjectEventArgs);
            DragRows = new DragRows(allDatabaseFunctionsGridView);
            DragRows.AddEvents();
            List<Tools.ToolTipData> grids = new List<Tools.ToolTipData>();
            grids.Add(new Tools.ToolTipData(allDatabaseFunctionsGrid, ObjectTypeEnum.ObjectType.Function, iconTableGridColumn.VisibleIndex));
            CommonFunctionsPanels.AddEventsForToolTips(functionsToolTipController, grids);
        }

        public void SetParameters(DBTreeNode node, ObjectTypeEnum.ObjectType? objectType) {
            switch (objectType) {
                case ObjectTypeEnum.ObjectType.Module:
                    allDatabaseFunctionsGrid.DataSource = procedure.GetFunctionsByModuleWithoutDescription(node.Id).ToTable();
                    CommonFunctionsPanels.SetModuleColumnVisibility(moduleTableGridColumn, false);
                    CommonFunctionsPanels.FillObjectEventArgs(ObjectEventArgs, node);
                    deleteFunctionsToolStripMenuItem.Text = "Remove from module";
                    break;
                default:
                    allDatabaseFunctionsGrid.DataSource = procedure.GetFunctionsByDatabaseWithoutDescription(node.Id).ToTable();
                    CommonFunctionsPanels.SetModuleColumnVisibility(moduleTableGridColumn, true);
                    ObjectEventArgs.ModuleId = null;
                    deleteFunctionsToolStripMenuItem.Text = "Remove from repository";
                    CommonFunctionsDatabase.SetModuleWithDataSource(moduleRepositoryItemCheckedComboBoxEdit, node.Id);

                    break;
            }

            allDatabaseFunctionsLabel.Text = new StringBuilder().Append("Functions in the ")
                .Append(ObjectTypeEnum.TypeToStringForSingleLower(objectType)).Append(" ").Append(node.ParentNode.Title).ToString();

            CommonFunctionsPanels.SetBestFitForColumns(allDatabaseFunctionsGridView);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.allDatabaseFunctionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.allDatabaseFunctionsGrid = new DevExpress.XtraGrid.GridControl();
            this.allFunctionsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDatabaseFunctionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.iconTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iconTableRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.schemaTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.titleTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleRepositoryItemCheckedComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dbmsLastModificationDateTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.synchronizationDateTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.typeRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.functionsToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseFunctionsGrid)).BeginInit();
            this.allFunctionsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseFunctionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTableRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemCheckedComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeRepositoryItemLookUpEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // allDatabaseFunctionsLabel
            // 
            this.allDatabaseFunctionsLabel.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.allDatabaseFunctionsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.allDatabaseFunctionsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.allDatabaseFunctionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.allDatabaseFunctionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.allDatabaseFunctionsLabel.Location = new System.Drawing.Point(0, 0);
            this.allDatabaseFunctionsLabel.Name = "allDatabaseFunctionsLabel";
            this.allDatabaseFunctionsLabel.Padding = new System.Windows.Forms.Padding(4);
            this.allDatabaseFunctionsLabel.Size = new System.Drawing.Size(1040, 19);
            this.allDatabaseFunctionsLabel.TabIndex = 10;
            this.allDatabaseFunctionsLabel.Text = "Functions in the database:";
            // 
            // allDatabaseFunctionsGrid
            // 
            this.allDatabaseFunctionsGrid.AllowDrop = true;
            this.allDatabaseFunctionsGrid.ContextMenuStrip = this.allFunctionsContextMenuStrip;
            this.allDatabaseFunctionsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.allDatabaseFunctionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allDatabaseFunctionsGrid.Location = new System.Drawing.Point(0, 19);
            this.allDatabaseFunctionsGrid.MainView = this.allDatabaseFunctionsGridView;
            this.allDatabaseFunctionsGrid.Name = "allDatabaseFunctionsGrid";
            this.allDatabaseFunctionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.moduleRepositoryItemLookUpEdit,
            this.typeRepositoryItemLookUpEdit,
            this.iconTableRepositoryItemPictureEdit,
            this.moduleRepositoryItemCheckedComboBoxEdit});
            this.allDatabaseFunctionsGrid.Size = new System.Drawing.Size(1040, 360);
            this.allDatabaseFunctionsGrid.TabIndex = 11;
            this.allDatabaseFunctionsGrid.ToolTipController = this.functionsToolTipController;
            this.allDatabaseFunctionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.allDatabaseFunctionsGridView});
            // 
            // allFunctionsContextMenuStrip
            // 
            this.allFunctionsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteFunctionsToolStripMenuItem});
            this.allFunctionsContextMenuStrip.Name = "allFunctionsContextMenuStrip";
            this.allFunctionsContextMenuStrip.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteFunctionsToolStripMenuItem
            // 
            this.deleteFunctionsToolStripMenuItem.Image = Resources.delete_16;
            this.deleteFunctionsToolStripMenuItem.Name = "deleteFunctionsToolStripMenuItem";
            this.deleteFunctionsToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteFunctionsToolStripMenuItem.Text = "Delete";
            // 
            // allDatabaseFunctionsGridView
            // 
            this.allDatabaseFunctionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.iconTableGridColumn,
            this.schemaTableGridColumn,
            this.nameTableGridColumn,
            this.titleTableGridColumn,
            this.moduleTableGridColumn,
            this.dbmsLastModificationDateTableGridColumn,
            this.synchronizationDateTableGridColumn});
            this.allDatabaseFunctionsGridView.GridControl = this.allDatabaseFunctionsGrid;
            this.allDatabaseFunctionsGridView.Name = "allDatabaseFunctionsGridView";
            this.allDatabaseFunctionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.allDatabaseFunctionsGridView.OptionsCustomization.AllowFilter = false;
            this.allDatabaseFunctionsGridView.OptionsSelection.MultiSelect = true;
            this.allDatabaseFunctionsGridView.OptionsView.ColumnAutoWidth = false;
            this.allDatabaseFunctionsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // iconTableGridColumn
            // 
            this.iconTableGridColumn.Caption = " ";
            this.iconTableGridColumn.ColumnEdit = this.iconTableRepositoryItemPictureEdit;
            this.iconTableGridColumn.FieldName = "iconTableGridColumn";
            this.iconTableGridColumn.Name = "iconTableGridColumn";
            this.iconTableGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.iconTableGridColumn.Visible = true;
            this.iconTableGridColumn.VisibleIndex = 0;
            this.iconTableGridColumn.Width = 26;
            // 
            // iconTableRepositoryItemPictureEdit
            // 
            this.iconTableRepositoryItemPictureEdit.Name = "iconTableRepositoryItemPictureEdit";
            // 
            // schemaTableGridColumn
            // 
            this.schemaTableGridColumn.Caption = "Schema";
            this.schemaTableGridColumn.FieldName = "schema";
            this.schemaTableGridColumn.Name = "schemaTableGridColumn";
            this.schemaTableGridColumn.OptionsColumn.AllowEdit = false;
            this.schemaTableGridColumn.Visible = true;
            this.schemaTableGridColumn.VisibleIndex = 1;
            this.schemaTableGridColumn.Width = 60;
            // 
            // nameTableGridColumn
            // 
            this.nameTableGridColumn.Caption = "Name";
            this.nameTableGridColumn.FieldName = "name";
            this.nameTableGridColumn.Name = "nameTableGridColumn";
            this.nameTableGridColumn.OptionsColumn.AllowEdit = false;
            this.nameTableGridColumn.Visible = true;
            this.nameTableGridColumn.VisibleIndex = 2;
            this.nameTableGridColumn.Width = 140;
            // 
            // titleTableGridColumn
            // 
            this.titleTableGridColumn.Caption = "Title";
            this.titleTableGridColumn.FieldName = "title";
            this.titleTableGridColumn.Name = "titleTableGridColumn";
            this.titleTableGridColumn.Visible = true;
            this.titleTableGridColumn.VisibleIndex = 3;
            this.titleTableGridColumn.Width = 140;
            // 
            // moduleTableGridColumn
            // 
            this.moduleTableGridColumn.Caption = "Module";
            this.moduleTableGridColumn.ColumnEdit = this.moduleRepositoryItemCheckedComboBoxEdit;
            this.moduleTableGridColumn.FieldName = "modules_id";
            this.moduleTableGridColumn.Name = "moduleTableGridColumn";
            this.moduleTableGridColumn.Tag = "150_250";
            this.moduleTableGridColumn.Visible = true;
            this.moduleTableGridColumn.VisibleIndex = 4;
            this.moduleTableGridColumn.Width = 250;
            // 
            // moduleRepositoryItemCheckedComboBoxEdit
            // 
            this.moduleRepositoryItemCheckedComboBoxEdit.AutoHeight = false;
            this.moduleRepositoryItemCheckedComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleRepositoryItemCheckedComboBoxEdit.DisplayMember = "title";
            this.moduleRepositoryItemCheckedComboBoxEdit.Name = "moduleRepositoryItemCheckedComboBoxEdit";
            this.moduleRepositoryItemCheckedComboBoxEdit.PopupSizeable = false;
            this.moduleRepositoryItemCheckedComboBoxEdit.SelectAllItemVisible = false;
            this.moduleRepositoryItemCheckedComboBoxEdit.ShowButtons = false;
            this.moduleRepositoryItemCheckedComboBoxEdit.ShowPopupCloseButton = false;
            this.moduleRepositoryItemCheckedComboBoxEdit.ValueMember = "module_id";
            // 
            // dbmsLastModificationDateTableGridColumn
            // 
            this.dbmsLastModificationDateTableGridColumn.Caption = "DMBS last udpdated";
            this.dbmsLastModificationDateTableGridColumn.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dbmsLastModificationDateTableGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dbmsLastModificationDateTableGridColumn.FieldName = "dbms_last_modification_date";
            this.dbmsLastModificationDateTableGridColumn.Name = "dbmsLastModificationDateTableGridColumn";
            this.dbmsLastModificationDateTableGridColumn.OptionsColumn.AllowEdit = false;
            this.dbmsLastModificationDateTableGridColumn.OptionsColumn.ReadOnly = true;
            this.dbmsLastModificationDateTableGridColumn.Width = 100;
            // 
            // synchronizationDateTableGridColumn
            // 
            this.synchronizationDateTableGridColumn.Caption = "Last synchronized";
            this.synchronizationDateTableGridColumn.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.synchronizationDateTableGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.synchronizationDateTableGridColumn.FieldName = "synchronization_date";
            this.synchronizationDateTableGridColumn.Name = "synchronizationDateTableGridColumn";
            this.synchronizationDateTableGridColumn.OptionsColumn.AllowEdit = false;
            this.synchronizationDateTableGridColumn.OptionsColumn.ReadOnly = true;
            this.synchronizationDateTableGridColumn.Width = 100;
            // 
            // moduleRepositoryItemLookUpEdit
            // 
            this.moduleRepositoryItemLookUpEdit.AutoHeight = false;
            this.moduleRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "Title")});
            this.moduleRepositoryItemLookUpEdit.DisplayMember = "title";
            this.moduleRepositoryItemLookUpEdit.Name = "moduleRepositoryItemLookUpEdit";
            this.moduleRepositoryItemLookUpEdit.NullText = "";
            this.moduleRepositoryItemLookUpEdit.ShowFooter = false;
            this.moduleRepositoryItemLookUpEdit.ShowHeader = false;
            this.moduleRepositoryItemLookUpEdit.ShowLines = false;
            this.moduleRepositoryItemLookUpEdit.ValueMember = "module_id";
            // 
            // typeRepositoryItemLookUpEdit
            // 
            this.typeRepositoryItemLookUpEdit.AutoHeight = false;
            this.typeRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "Title")});
            this.typeRepositoryItemLookUpEdit.DisplayMember = "title";
            this.typeRepositoryItemLookUpEdit.Name = "typeRepositoryItemLookUpEdit";
            this.typeRepositoryItemLookUpEdit.NullText = "";
            this.typeRepositoryItemLookUpEdit.ShowFooter = false;
            this.typeRepositoryItemLookUpEdit.ShowHeader = false;
            this.typeRepositoryItemLookUpEdit.ShowLines = false;
            this.typeRepositoryItemLookUpEdit.ValueMember = "name";
            // 
            // FunctionSummaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.allDatabaseFunctionsGrid);
            this.Controls.Add(this.allDatabaseFunctionsLabel);
            this.Name = "FunctionSummaryUserControl";
            this.Size = new System.Drawing.Size(1040, 379);
            this.Load += new System.EventHandler(this.FunctionSummaryUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseFunctionsGrid)).EndInit();
            this.allFunctionsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseFunctionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTableRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemCheckedComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeRepositoryItemLookUpEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl allDatabaseFunctionsLabel;
        private DevExpress.XtraGrid.GridControl allDatabaseFunctionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView allDatabaseFunctionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn schemaTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn titleTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit typeRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn moduleTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit moduleRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn iconTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit iconTableRepositoryItemPictureEdit;
        private System.Windows.Forms.ContextMenuStrip allFunctionsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteFunctionsToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit moduleRepositoryItemCheckedComboBoxEdit;
        private DevExpress.XtraGrid.Columns.GridColumn dbmsLastModificationDateTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn synchronizationDateTableGridColumn;
        private DevExpress.Utils.ToolTipController functionsToolTipController;
    }
}
