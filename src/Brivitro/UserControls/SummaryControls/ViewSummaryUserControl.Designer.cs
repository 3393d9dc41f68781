namespace Brivitro.UserControls.SummaryControls
{
    partial class ViewSummaryUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.allDatabaseViewsLabel = new DevExpress.XtraEditors.LabelControl();
            this.allDatabaseViewsGrid = new DevExpress.XtraGrid.GridControl();
            this.allViewsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDatabaseViewsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.iconTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iconRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.schemaTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.titleTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleRepositoryItemCheckedComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dbmsLastModificationDateTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.synchronizationDateTableGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.typeRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.viewsToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseViewsGrid)).BeginInit();
            this.allViewsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseViewsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemCheckedComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeRepositoryItemLookUpEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // allDatabaseViewsLabel
            // 
            this.allDatabaseViewsLabel.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.allDatabaseViewsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.allDatabaseViewsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.allDatabaseViewsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.allDatabaseViewsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.allDatabaseViewsLabel.Location = new System.Drawing.Point(0, 0);
            this.allDatabaseViewsLabel.Name = "allDatabaseViewsLabel";
            this.allDatabaseViewsLabel.Padding = new System.Windows.Forms.Padding(4);
            this.allDatabaseViewsLabel.Size = new System.Drawing.Size(955, 19);
            this.allDatabaseViewsLabel.TabIndex = 9;
            this.allDatabaseViewsLabel.Text = "Views in the database:";
            // 
            // allDatabaseViewsGrid
            // 
            this.allDatabaseViewsGrid.AllowDrop = true;
            this.allDatabaseViewsGrid.ContextMenuStrip = this.allViewsContextMenuStrip;
            this.allDatabaseViewsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.allDatabaseViewsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allDatabaseViewsGrid.Location = new System.Drawing.Point(0, 19);
            this.allDatabaseViewsGrid.MainView = this.allDatabaseViewsGridView;
            this.allDatabaseViewsGrid.Name = "allDatabaseViewsGrid";
            this.allDatabaseViewsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.moduleRepositoryItemLookUpEdit,
            this.typeRepositoryItemLookUpEdit,
            this.iconRepositoryItemPictureEdit,
            this.moduleRepositoryItemCheckedComboBoxEdit});
            this.allDatabaseViewsGrid.Size = new System.Drawing.Size(955, 327);
            this.allDatabaseViewsGrid.TabIndex = 10;
            this.allDatabaseViewsGrid.ToolTipController = this.viewsToolTipController;
            this.allDatabaseViewsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.allDatabaseViewsGridView});
            // 
            // allViewsContextMenuStrip
            // 
            this.allViewsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteViewsToolStripMenuItem});
            this.allViewsContextMenuStrip.Name = "allViewsContextMenuStrip";
            this.allViewsContextMenuStrip.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteViewsToolStripMenuItem
            // 
            this.deleteViewsToolStripMenuItem.Image = global::Brivitro.Properties.Resources.delete_16;
            this.deleteViewsToolStripMenuItem.Name = "deleteViewsToolStripMenuItem";
            this.deleteViewsToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteViewsToolStripMenuItem.Text = "Delete";
            // 
            // allDatabaseViewsGridView
            // 
            this.allDatabaseViewsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.iconTableGridColumn,
            this.schemaTableGridColumn,
            this.nameTableGridColumn,
            this.titleTableGridColumn,
            this.moduleTableGridColumn,
            this.dbmsLastModificationDateTableGridColumn,
            this.synchronizationDateTableGridColumn});
            this.allDatabaseViewsGridView.GridControl = this.allDatabaseViewsGrid;
            this.allDatabaseViewsGridView.Name = "allDatabaseViewsGridView";
            this.allDatabaseViewsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.allDatabaseViewsGridView.OptionsCustomization.AllowFilter = false;
            this.allDatabaseViewsGridView.OptionsSelection.MultiSelect = true;
            this.allDatabaseViewsGridView.OptionsView.ColumnAutoWidth = false;
            this.allDatabaseViewsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // iconTableGridColumn
            // 
            this.iconTableGridColumn.Caption = " ";
            this.iconTableGridColumn.ColumnEdit = this.iconRepositoryItemPictureEdit;
            this.iconTableGridColumn.FieldName = "iconTableGridColumn";
            this.iconTableGridColumn.Name = "iconTableGridColumn";
            this.iconTableGridColumn.OptionsColumn.AllowEdit = false;
            this.iconTableGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.iconTableGridColumn.Visible = true;
            this.iconTableGridColumn.VisibleIndex = 0;
            this.iconTableGridColumn.Width = 26;
            // 
            // iconRepositoryItemPictureEdit
            // 
            this.iconRepositoryItemPictureEdit.Name = "iconRepositoryItemPictureEdit";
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
            // ViewSummaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.allDatabaseViewsGrid);
            this.Controls.Add(this.allDatabaseViewsLabel);
            this.Name = "ViewSummaryUserControl";
            this.Size = new System.Drawing.Size(955, 346);
            this.Load += new System.EventHandler(this.ViewSummaryUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseViewsGrid)).EndInit();
            this.allViewsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allDatabaseViewsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemCheckedComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeRepositoryItemLookUpEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraEditors.LabelControl allDatabaseViewsLabel;
        private DevExpress.XtraGrid.GridControl allDatabaseViewsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView allDatabaseViewsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn schemaTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn titleTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit typeRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn moduleTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit moduleRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn iconTableGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit iconRepositoryItemPictureEdit;
        private System.Windows.Forms.ContextMenuStrip allViewsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteViewsToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit moduleRepositoryItemCheckedComboBoxEdit;
        private DevExpress.XtraGrid.Columns.GridColumn dbmsLastModificationDateTableGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn synchronizationDateTableGridColumn;
        private DevExpress.Utils.ToolTipController viewsToolTipController;
    }
}
