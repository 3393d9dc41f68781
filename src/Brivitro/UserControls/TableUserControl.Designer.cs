namespace Brivitro.UserControls {
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using System.Windows.Forms;

    public partial class TableUserControl {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableUserControl));
            this.tableLabel = new DevExpress.XtraEditors.LabelControl();
            this.tableXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tableDescriptionXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.tabHtmlUserControl = new Brivitro.UserControls.HtmlUserControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lastSynchronizedLabel = new DevExpress.XtraEditors.LabelControl();
            this.dbmsLastUpdatedLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.schemaLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableTitleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.tableModuleCheckedCommoBoxEdit = new Brivitro.Overriden_controls.CheckedComboBoxEditWithButtons();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tableColumnListXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.tableColumnsGrid = new DevExpress.XtraGrid.GridControl();
            this.tableColumnsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableColumnsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.iconTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iconTableColumnRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.keyTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keyTableColumnRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.ordinalPositionTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.titleTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataTypeTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nullableTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.descriptionTableColumnsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableRelationsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.tableRelationsSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableRelationsGrid = new DevExpress.XtraGrid.GridControl();
            this.tableRelationsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteRelationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableRelationsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameTableRelationsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fkTableTableRelationsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.relationFKTableRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.iconTableRelationsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableRelationRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.pkTableTableRelationsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.relationPKTableRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.descriptionTableRelationsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableRelationsColumnsGrid = new DevExpress.XtraGrid.GridControl();
            this.tableRelationsColumnsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableRelationFkColumnGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.tableRelationPkColumnGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.tableRelationsForeignKeyTableLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.tableRelationsPrimaryKeyTableLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.fKLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pKLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.relationsLinkUserControl = new Brivitro.Common.LinkUserControl();
            this.tableConstraintsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.constraintsSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableConstraintsGrid = new DevExpress.XtraGrid.GridControl();
            this.tableUniqueKeysContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteUniqueKeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableConstraintsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.iconTableConstraintsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.contraintObjectRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.contraintObjectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.nameTableConstraintsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTableConstraintsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableContraintSourceRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.tableContraintObjectRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableConstraintsColumnGrid = new DevExpress.XtraGrid.GridControl();
            this.tableConstraintsColumnGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableConstraintColumnIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableConstraintColumnRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.constraintsLinkUserControl = new Brivitro.Common.LinkUserControl();
            this.tableTriggersXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.triggersSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableTriggerGrid = new DevExpress.XtraGrid.GridControl();
            this.tableTriggersContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteTriggersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableTriggerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.iconTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iconTriggerRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.nameTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.whenTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.insertTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.onInsertRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.updateTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.onUpdateRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.deleteTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.onDeleteRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.descriptionTableTriggersGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.triggerScriptMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.triggersLinkUserControl = new Brivitro.Common.LinkUserControl();
            this.relationNameErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.tableStatusUserControl = new Brivitro.Common.InfoUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.tableXtraTabControl)).BeginInit();
            this.tableXtraTabControl.SuspendLayout();
            this.tableDescriptionXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTitleTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableModuleCheckedCommoBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.tableColumnListXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnsGrid)).BeginInit();
            this.tableColumnsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTableColumnRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyTableColumnRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.tableRelationsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsSplitContainerControl)).BeginInit();
            this.tableRelationsSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsGrid)).BeginInit();
            this.tableRelationsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationFKTableRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationPKTableRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsColumnsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsColumnsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablesRelationsFkColumnsRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablesRelationsPkColumnsRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsForeignKeyTableLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsPrimaryKeyTableLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fKLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pKLayoutControlItem)).BeginInit();
            this.tableConstraintsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsSplitContainerControl)).BeginInit();
            this.constraintsSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsGrid)).BeginInit();
            this.tableUniqueKeysContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contraintObjectRepositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contraintObjectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableContraintSourceRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableContraintObjectRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsColumnGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsColumnGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintColumnRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            this.tableTriggersXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggersSplitContainerControl)).BeginInit();
            this.triggersSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTriggerGrid)).BeginInit();
            this.tableTriggersContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTriggerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTriggerRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onInsertRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onUpdateRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onDeleteRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerScriptMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationNameErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLabel
            // 
            this.tableLabel.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.tableLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tableLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tableLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLabel.Location = new System.Drawing.Point(0, 0);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Padding = new System.Windows.Forms.Padding(4);
            this.tableLabel.Size = new System.Drawing.Size(881, 19);
            this.tableLabel.TabIndex = 4;
            this.tableLabel.Text = "Table:";
            // 
            // tableXtraTabControl
            // 
            this.tableXtraTabControl.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.tableXtraTabControl.Appearance.Options.UseBackColor = true;
            this.tableXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableXtraTabControl.Location = new System.Drawing.Point(0, 59);
            this.tableXtraTabControl.Name = "tableXtraTabControl";
            this.tableXtraTabControl.SelectedTabPage = this.tableDescriptionXtraTabPage;
            this.tableXtraTabControl.Size = new System.Drawing.Size(881, 510);
            this.tableXtraTabControl.TabIndex = 5;
            this.tableXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tableDescriptionXtraTabPage,
            this.tableColumnListXtraTabPage,
            this.tableRelationsXtraTabPage,
            this.tableConstraintsXtraTabPage,
            this.tableTriggersXtraTabPage});
            this.tableXtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tableXtraTabControl_SelectedPageChanged);
            // 
            // tableDescriptionXtraTabPage
            // 
            this.tableDescriptionXtraTabPage.Controls.Add(this.tabHtmlUserControl);
            this.tableDescriptionXtraTabPage.Controls.Add(this.layoutControl1);
            this.tableDescriptionXtraTabPage.Name = "tableDescriptionXtraTabPage";
            this.tableDescriptionXtraTabPage.Size = new System.Drawing.Size(875, 482);
            this.tableDescriptionXtraTabPage.Text = "Table";
            // 
            // tabHtmlUserControl
            // 
            this.tabHtmlUserControl.CanListen = false;
            this.tabHtmlUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHtmlUserControl.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabHtmlUserControl.HtmlText = resources.GetString("tabHtmlUserControl.HtmlText");
            this.tabHtmlUserControl.Location = new System.Drawing.Point(0, 194);
            this.tabHtmlUserControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabHtmlUserControl.Name = "tabHtmlUserControl";
            this.tabHtmlUserControl.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.tabHtmlUserControl.Size = new System.Drawing.Size(875, 288);
            this.tabHtmlUserControl.TabIndex = 4;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.lastSynchronizedLabel);
            this.layoutControl1.Controls.Add(this.dbmsLastUpdatedLabel);
            this.layoutControl1.Controls.Add(this.nameLabel);
            this.layoutControl1.Controls.Add(this.schemaLabel);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.tableTitleTextEdit);
            this.layoutControl1.Controls.Add(this.tableModuleCheckedCommoBoxEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-875, 381, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(875, 194);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lastSynchronizedLabel
            // 
            this.lastSynchronizedLabel.Location = new System.Drawing.Point(147, 132);
            this.lastSynchronizedLabel.Name = "lastSynchronizedLabel";
            this.lastSynchronizedLabel.Size = new System.Drawing.Size(716, 20);
            this.lastSynchronizedLabel.StyleController = this.layoutControl1;
            this.lastSynchronizedLabel.TabIndex = 14;
            // 
            // dbmsLastUpdatedLabel
            // 
            this.dbmsLastUpdatedLabel.Location = new System.Drawing.Point(147, 108);
            this.dbmsLastUpdatedLabel.Name = "dbmsLastUpdatedLabel";
            this.dbmsLastUpdatedLabel.Size = new System.Drawing.Size(716, 20);
            this.dbmsLastUpdatedLabel.StyleController = this.layoutControl1;
            this.dbmsLastUpdatedLabel.TabIndex = 13;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(147, 36);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(716, 20);
            this.nameLabel.StyleController = this.layoutControl1;
            this.nameLabel.TabIndex = 12;
            // 
            // schemaLabel
            // 
            this.schemaLabel.Location = new System.Drawing.Point(147, 12);
            this.schemaLabel.Name = "schemaLabel";
            this.schemaLabel.Size = new System.Drawing.Size(716, 20);
            this.schemaLabel.StyleController = this.layoutControl1;
            this.schemaLabel.TabIndex = 11;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(12, 156);
            this.labelControl1.MaximumSize = new System.Drawing.Size(0, 24);
            this.labelControl1.MinimumSize = new System.Drawing.Size(0, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(851, 24);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Description";
            // 
            // tableTitleTextEdit
            // 
            this.tableTitleTextEdit.Location = new System.Drawing.Point(147, 60);
            this.tableTitleTextEdit.Name = "tableTitleTextEdit";
            this.tableTitleTextEdit.Size = new System.Drawing.Size(250, 20);
            this.tableTitleTextEdit.StyleController = this.layoutControl1;
            this.tableTitleTextEdit.TabIndex = 4;
            this.tableTitleTextEdit.EditValueChanged += new System.EventHandler(this.tableTitleTextEdit_EditValueChanged);
            // 
            // tableModuleCheckedCommoBoxEdit
            // 
            this.tableModuleCheckedCommoBoxEdit.Location = new System.Drawing.Point(147, 84);
            this.tableModuleCheckedCommoBoxEdit.MaximumSize = new System.Drawing.Size(250, 0);
            this.tableModuleCheckedCommoBoxEdit.MinimumSize = new System.Drawing.Size(250, 0);
            this.tableModuleCheckedCommoBoxEdit.Name = "tableModuleCheckedCommoBoxEdit";
            this.tableModuleCheckedCommoBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tableModuleCheckedCommoBoxEdit.Properties.DisplayMember = "title";
            this.tableModuleCheckedCommoBoxEdit.Properties.DropDownRows = 10;
            this.tableModuleCheckedCommoBoxEdit.Properties.PopupSizeable = false;
            this.tableModuleCheckedCommoBoxEdit.Properties.SelectAllItemVisible = false;
            this.tableModuleCheckedCommoBoxEdit.Properties.ShowPopupCloseButton = false;
            this.tableModuleCheckedCommoBoxEdit.Properties.ValueMember = "module_id";
            this.tableModuleCheckedCommoBoxEdit.Size = new System.Drawing.Size(250, 20);
            this.tableModuleCheckedCommoBoxEdit.StyleController = this.layoutControl1;
            this.tableModuleCheckedCommoBoxEdit.TabIndex = 10;
            this.tableModuleCheckedCommoBoxEdit.EditValueChanged += new System.EventHandler(this.tableModuleLookUpEdit_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem3,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.emptySpaceItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(875, 194);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.Control = this.tableTitleTextEdit;
            this.layoutControlItem1.CustomizationFormText = "Title:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(389, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(389, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(389, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "Title";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.labelControl1;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(68, 28);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(855, 30);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem6.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem6.Control = this.tableModuleCheckedCommoBoxEdit;
            this.layoutControlItem6.CustomizationFormText = "Module";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(389, 24);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(389, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(389, 24);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "Module";
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem3.Control = this.schemaLabel;
            this.layoutControlItem3.CustomizationFormText = "Schema:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(139, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(855, 24);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Schema";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(132, 13);
            this.layoutControlItem3.TextToControlDistance = 3;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem10.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem10.Control = this.nameLabel;
            this.layoutControlItem10.CustomizationFormText = "Name:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(116, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(855, 24);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.Text = "Name";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem11.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem11.Control = this.dbmsLastUpdatedLabel;
            this.layoutControlItem11.CustomizationFormText = "DBMS last updated:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(116, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(855, 24);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.Text = "DBMS last updated";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem12.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem12.Control = this.lastSynchronizedLabel;
            this.layoutControlItem12.CustomizationFormText = "Last synchronized:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(116, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(855, 24);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.Text = "Last synchronized";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(389, 72);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(466, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(389, 48);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(466, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tableColumnListXtraTabPage
            // 
            this.tableColumnListXtraTabPage.Controls.Add(this.tableColumnsGrid);
            this.tableColumnListXtraTabPage.Name = "tableColumnListXtraTabPage";
            this.tableColumnListXtraTabPage.Size = new System.Drawing.Size(875, 482);
            this.tableColumnListXtraTabPage.Text = "Columns";
            // 
            // tableColumnsGrid
            // 
            this.tableColumnsGrid.ContextMenuStrip = this.tableColumnsContextMenuStrip;
            this.tableColumnsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableColumnsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableColumnsGrid.Location = new System.Drawing.Point(0, 0);
            this.tableColumnsGrid.MainView = this.tableColumnsGridView;
            this.tableColumnsGrid.Name = "tableColumnsGrid";
            this.tableColumnsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.iconTableColumnRepositoryItemPictureEdit,
            this.keyTableColumnRepositoryItemPictureEdit,
            this.checkRepositoryItemCheckEdit});
            this.tableColumnsGrid.Size = new System.Drawing.Size(875, 482);
            this.tableColumnsGrid.TabIndex = 0;
            this.tableColumnsGrid.ToolTipController = this.tableToolTipController;
            this.tableColumnsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableColumnsGridView,
            this.gridView3});
            // 
            // tableColumnsContextMenuStrip
            // 
            this.tableColumnsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteColumnsToolStripMenuItem});
            this.tableColumnsContextMenuStrip.Name = "allFunctionsContextMenuStrip";
            this.tableColumnsContextMenuStrip.Size = new System.Drawing.Size(203, 26);
            // 
            // deleteColumnsToolStripMenuItem
            // 
            this.deleteColumnsToolStripMenuItem.Image = global::Brivitro.Properties.Resources.delete_16;
            this.deleteColumnsToolStripMenuItem.Name = "deleteColumnsToolStripMenuItem";
            this.deleteColumnsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteColumnsToolStripMenuItem.Text = "Remove from repository";
            // 
            // tableColumnsGridView
            // 
            this.tableColumnsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.iconTableColumnsGridColumn,
            this.keyTableColumnsGridColumn,
            this.ordinalPositionTableColumnsGridColumn,
            this.nameTableColumnsGridColumn,
            this.titleTableColumnsGridColumn,
            this.dataTypeTableColumnsGridColumn,
            this.nullableTableColumnsGridColumn,
            this.descriptionTableColumnsGridColumn});
            this.tableColumnsGridView.GridControl = this.tableColumnsGrid;
            this.tableColumnsGridView.Name = "tableColumnsGridView";
            this.tableColumnsGridView.OptionsCustomization.AllowFilter = false;
            this.tableColumnsGridView.OptionsSelection.MultiSelect = true;
            this.tableColumnsGridView.OptionsView.ColumnAutoWidth = false;
            this.tableColumnsGridView.OptionsView.ShowGroupPanel = false;
            this.tableColumnsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableColumnsGridView_PopupMenuShowing);
            this.tableColumnsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableColumnsGridView_CellValueChanging);
            this.tableColumnsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.tableColumnsGridView_CustomUnboundColumnData);
            // 
            // iconTableColumnsGridColumn
            // 
            this.iconTableColumnsGridColumn.Caption = " ";
            this.iconTableColumnsGridColumn.ColumnEdit = this.iconTableColumnRepositoryItemPictureEdit;
            this.iconTableColumnsGridColumn.FieldName = "iconTableColumnsGridColumn";
            this.iconTableColumnsGridColumn.Name = "iconTableColumnsGridColumn";
            this.iconTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.iconTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.iconTableColumnsGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.iconTableColumnsGridColumn.Visible = true;
            this.iconTableColumnsGridColumn.VisibleIndex = 0;
            this.iconTableColumnsGridColumn.Width = 26;
            // 
            // iconTableColumnRepositoryItemPictureEdit
            // 
            this.iconTableColumnRepositoryItemPictureEdit.Name = "iconTableColumnRepositoryItemPictureEdit";
            // 
            // keyTableColumnsGridColumn
            // 
            this.keyTableColumnsGridColumn.Caption = " PK";
            this.keyTableColumnsGridColumn.ColumnEdit = this.keyTableColumnRepositoryItemPictureEdit;
            this.keyTableColumnsGridColumn.FieldName = "keyTableColumnsGridColumn";
            this.keyTableColumnsGridColumn.Name = "keyTableColumnsGridColumn";
            this.keyTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.keyTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.keyTableColumnsGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.keyTableColumnsGridColumn.Visible = true;
            this.keyTableColumnsGridColumn.VisibleIndex = 1;
            this.keyTableColumnsGridColumn.Width = 26;
            // 
            // keyTableColumnRepositoryItemPictureEdit
            // 
            this.keyTableColumnRepositoryItemPictureEdit.Name = "keyTableColumnRepositoryItemPictureEdit";
            // 
            // ordinalPositionTableColumnsGridColumn
            // 
            this.ordinalPositionTableColumnsGridColumn.Caption = "#";
            this.ordinalPositionTableColumnsGridColumn.FieldName = "ordinal_position";
            this.ordinalPositionTableColumnsGridColumn.Name = "ordinalPositionTableColumnsGridColumn";
            this.ordinalPositionTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.ordinalPositionTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.ordinalPositionTableColumnsGridColumn.Visible = true;
            this.ordinalPositionTableColumnsGridColumn.VisibleIndex = 2;
            this.ordinalPositionTableColumnsGridColumn.Width = 60;
            // 
            // nameTableColumnsGridColumn
            // 
            this.nameTableColumnsGridColumn.Caption = "Name";
            this.nameTableColumnsGridColumn.FieldName = "name";
            this.nameTableColumnsGridColumn.Name = "nameTableColumnsGridColumn";
            this.nameTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.nameTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.nameTableColumnsGridColumn.Visible = true;
            this.nameTableColumnsGridColumn.VisibleIndex = 3;
            this.nameTableColumnsGridColumn.Width = 140;
            // 
            // titleTableColumnsGridColumn
            // 
            this.titleTableColumnsGridColumn.Caption = "Title";
            this.titleTableColumnsGridColumn.FieldName = "title";
            this.titleTableColumnsGridColumn.Name = "titleTableColumnsGridColumn";
            this.titleTableColumnsGridColumn.Visible = true;
            this.titleTableColumnsGridColumn.VisibleIndex = 4;
            this.titleTableColumnsGridColumn.Width = 140;
            // 
            // dataTypeTableColumnsGridColumn
            // 
            this.dataTypeTableColumnsGridColumn.Caption = "Data type";
            this.dataTypeTableColumnsGridColumn.FieldName = "datatypeLen";
            this.dataTypeTableColumnsGridColumn.Name = "dataTypeTableColumnsGridColumn";
            this.dataTypeTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.dataTypeTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.dataTypeTableColumnsGridColumn.Visible = true;
            this.dataTypeTableColumnsGridColumn.VisibleIndex = 5;
            this.dataTypeTableColumnsGridColumn.Width = 100;
            // 
            // nullableTableColumnsGridColumn
            // 
            this.nullableTableColumnsGridColumn.Caption = "Nullable";
            this.nullableTableColumnsGridColumn.ColumnEdit = this.checkRepositoryItemCheckEdit;
            this.nullableTableColumnsGridColumn.FieldName = "nullable";
            this.nullableTableColumnsGridColumn.Name = "nullableTableColumnsGridColumn";
            this.nullableTableColumnsGridColumn.OptionsColumn.AllowEdit = false;
            this.nullableTableColumnsGridColumn.OptionsColumn.ReadOnly = true;
            this.nullableTableColumnsGridColumn.Visible = true;
            this.nullableTableColumnsGridColumn.VisibleIndex = 6;
            this.nullableTableColumnsGridColumn.Width = 26;
            // 
            // checkRepositoryItemCheckEdit
            // 
            this.checkRepositoryItemCheckEdit.AutoHeight = false;
            this.checkRepositoryItemCheckEdit.Caption = "Check";
            this.checkRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.checkRepositoryItemCheckEdit.Name = "checkRepositoryItemCheckEdit";
            this.checkRepositoryItemCheckEdit.PictureChecked = global::Brivitro.Properties.Resources.tick_16;
            // 
            // descriptionTableColumnsGridColumn
            // 
            this.descriptionTableColumnsGridColumn.Caption = "Description";
            this.descriptionTableColumnsGridColumn.FieldName = "description";
            this.descriptionTableColumnsGridColumn.Name = "descriptionTableColumnsGridColumn";
            this.descriptionTableColumnsGridColumn.Visible = true;
            this.descriptionTableColumnsGridColumn.VisibleIndex = 7;
            this.descriptionTableColumnsGridColumn.Width = 400;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.tableColumnsGrid;
            this.gridView3.Name = "gridView3";
            // 
            // tableRelationsXtraTabPage
            // 
            this.tableRelationsXtraTabPage.Controls.Add(this.tableRelationsSplitContainerControl);
            this.tableRelationsXtraTabPage.Controls.Add(this.relationsLinkUserControl);
            this.tableRelationsXtraTabPage.Name = "tableRelationsXtraTabPage";
            this.tableRelationsXtraTabPage.Size = new System.Drawing.Size(875, 482);
            this.tableRelationsXtraTabPage.Text = "Relations";
            // 
            // tableRelationsSplitContainerControl
            // 
            this.tableRelationsSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRelationsSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.tableRelationsSplitContainerControl.Location = new System.Drawing.Point(0, 36);
            this.tableRelationsSplitContainerControl.Name = "tableRelationsSplitContainerControl";
            // 
            // tableRelationsSplitContainerControl.Panel1
            // 
            this.tableRelationsSplitContainerControl.Panel1.Controls.Add(this.tableRelationsGrid);
            this.tableRelationsSplitContainerControl.Panel1.Text = "Panel1";
            // 
            // tableRelationsSplitContainerControl.Panel2
            // 
            this.tableRelationsSplitContainerControl.Panel2.Controls.Add(this.tableRelationsColumnsGrid);
            this.tableRelationsSplitContainerControl.Panel2.Controls.Add(this.layoutControl3);
            this.tableRelationsSplitContainerControl.Panel2.Text = "Panel2";
            this.tableRelationsSplitContainerControl.Size = new System.Drawing.Size(875, 446);
            this.tableRelationsSplitContainerControl.SplitterPosition = 279;
            this.tableRelationsSplitContainerControl.TabIndex = 0;
            this.tableRelationsSplitContainerControl.Text = "splitContainerControl1";
            // 
            // tableRelationsGrid
            // 
            this.tableRelationsGrid.ContextMenuStrip = this.tableRelationsContextMenuStrip;
            this.tableRelationsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableRelationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRelationsGrid.Location = new System.Drawing.Point(0, 0);
            this.tableRelationsGrid.MainView = this.tableRelationsGridView;
            this.tableRelationsGrid.Name = "tableRelationsGrid";
            this.tableRelationsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tableRelationRepositoryItemPictureEdit,
            this.relationPKTableRepositoryItemLookUpEdit,
            this.relationFKTableRepositoryItemLookUpEdit});
            this.tableRelationsGrid.Size = new System.Drawing.Size(591, 446);
            this.tableRelationsGrid.TabIndex = 0;
            this.tableRelationsGrid.ToolTipController = this.tableToolTipController;
            this.tableRelationsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableRelationsGridView,
            this.gridView2});
            // 
            // tableRelationsContextMenuStrip
            // 
            this.tableRelationsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteRelationsToolStripMenuItem});
            this.tableRelationsContextMenuStrip.Name = "allFunctionsContextMenuStrip";
            this.tableRelationsContextMenuStrip.Size = new System.Drawing.Size(203, 26);
            // 
            // deleteRelationsToolStripMenuItem
            // 
            this.deleteRelationsToolStripMenuItem.Image = global::Brivitro.Properties.Resources.delete_16;
            this.deleteRelationsToolStripMenuItem.Name = "deleteRelationsToolStripMenuItem";
            this.deleteRelationsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteRelationsToolStripMenuItem.Text = "Remove from repository";
            // 
            // tableRelationsGridView
            // 
            this.tableRelationsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameTableRelationsGridColumn,
            this.fkTableTableRelationsGridColumn,
            this.iconTableRelationsGridColumn,
            this.pkTableTableRelationsGridColumn,
            this.descriptionTableRelationsGridColumn});
            this.tableRelationsGridView.GridControl = this.tableRelationsGrid;
            this.tableRelationsGridView.Name = "tableRelationsGridView";
            this.tableRelationsGridView.OptionsCustomization.AllowFilter = false;
            this.tableRelationsGridView.OptionsDetail.EnableMasterViewMode = false;
            this.tableRelationsGridView.OptionsSelection.MultiSelect = true;
            this.tableRelationsGridView.OptionsView.ColumnAutoWidth = false;
            this.tableRelationsGridView.OptionsView.ShowGroupPanel = false;
            this.tableRelationsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.tableRelationsListGridView_RowCellStyle);
            this.tableRelationsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableRelationsListGridView_PopupMenuShowing);
            this.tableRelationsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.tableRelationsListGridView_ShowingEditor);
            this.tableRelationsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.tableRelationsListGridView_FocusedRowChanged);
            this.tableRelationsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableRelationsGridView_CellValueChanging);
            this.tableRelationsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.tableRelationsListGridView_CustomUnboundColumnData);
            // 
            // nameTableRelationsGridColumn
            // 
            this.nameTableRelationsGridColumn.Caption = "Relationalship name";
            this.nameTableRelationsGridColumn.FieldName = "Name";
            this.nameTableRelationsGridColumn.Name = "nameTableRelationsGridColumn";
            this.nameTableRelationsGridColumn.Visible = true;
            this.nameTableRelationsGridColumn.VisibleIndex = 0;
            this.nameTableRelationsGridColumn.Width = 130;
            // 
            // fkTableTableRelationsGridColumn
            // 
            this.fkTableTableRelationsGridColumn.Caption = "FK Table";
            this.fkTableTableRelationsGridColumn.ColumnEdit = this.relationFKTableRepositoryItemLookUpEdit;
            this.fkTableTableRelationsGridColumn.FieldName = "FKTableId";
            this.fkTableTableRelationsGridColumn.Name = "fkTableTableRelationsGridColumn";
            this.fkTableTableRelationsGridColumn.OptionsColumn.AllowEdit = false;
            this.fkTableTableRelationsGridColumn.Visible = true;
            this.fkTableTableRelationsGridColumn.VisibleIndex = 1;
            this.fkTableTableRelationsGridColumn.Width = 120;
            // 
            // relationFKTableRepositoryItemLookUpEdit
            // 
            this.relationFKTableRepositoryItemLookUpEdit.AutoHeight = false;
            this.relationFKTableRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.relationFKTableRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "name")});
            this.relationFKTableRepositoryItemLookUpEdit.DisplayMember = "name";
            this.relationFKTableRepositoryItemLookUpEdit.Name = "relationFKTableRepositoryItemLookUpEdit";
            this.relationFKTableRepositoryItemLookUpEdit.NullText = "";
            this.relationFKTableRepositoryItemLookUpEdit.ShowFooter = false;
            this.relationFKTableRepositoryItemLookUpEdit.ShowHeader = false;
            this.relationFKTableRepositoryItemLookUpEdit.ShowLines = false;
            this.relationFKTableRepositoryItemLookUpEdit.ValueMember = "table_id";
            // 
            // iconTableRelationsGridColumn
            // 
            this.iconTableRelationsGridColumn.Caption = " ";
            this.iconTableRelationsGridColumn.ColumnEdit = this.tableRelationRepositoryItemPictureEdit;
            this.iconTableRelationsGridColumn.FieldName = "iconTableRelationsGridColumn";
            this.iconTableRelationsGridColumn.Name = "iconTableRelationsGridColumn";
            this.iconTableRelationsGridColumn.OptionsColumn.AllowEdit = false;
            this.iconTableRelationsGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.iconTableRelationsGridColumn.Visible = true;
            this.iconTableRelationsGridColumn.VisibleIndex = 2;
            this.iconTableRelationsGridColumn.Width = 26;
            // 
            // tableRelationRepositoryItemPictureEdit
            // 
            this.tableRelationRepositoryItemPictureEdit.Name = "tableRelationRepositoryItemPictureEdit";
            // 
            // pkTableTableRelationsGridColumn
            // 
            this.pkTableTableRelationsGridColumn.Caption = "PK Table";
            this.pkTableTableRelationsGridColumn.ColumnEdit = this.relationPKTableRepositoryItemLookUpEdit;
            this.pkTableTableRelationsGridColumn.FieldName = "PKTableId";
            this.pkTableTableRelationsGridColumn.Name = "pkTableTableRelationsGridColumn";
            this.pkTableTableRelationsGridColumn.OptionsColumn.AllowEdit = false;
            this.pkTableTableRelationsGridColumn.Visible = true;
            this.pkTableTableRelationsGridColumn.VisibleIndex = 3;
            this.pkTableTableRelationsGridColumn.Width = 120;
            // 
            // relationPKTableRepositoryItemLookUpEdit
            // 
            this.relationPKTableRepositoryItemLookUpEdit.AutoHeight = false;
            this.relationPKTableRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.relationPKTableRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "name")});
            this.relationPKTableRepositoryItemLookUpEdit.DisplayMember = "name";
            this.relationPKTableRepositoryItemLookUpEdit.Name = "relationPKTableRepositoryItemLookUpEdit";
            this.relationPKTableRepositoryItemLookUpEdit.NullText = "";
            this.relationPKTableRepositoryItemLookUpEdit.ShowFooter = false;
            this.relationPKTableRepositoryItemLookUpEdit.ShowHeader = false;
            this.relationPKTableRepositoryItemLookUpEdit.ShowLines = false;
            this.relationPKTableRepositoryItemLookUpEdit.ValueMember = "table_id";
            // 
            // descriptionTableRelationsGridColumn
            // 
            this.descriptionTableRelationsGridColumn.Caption = "Description";
            this.descriptionTableRelationsGridColumn.FieldName = "Description";
            this.descriptionTableRelationsGridColumn.Name = "descriptionTableRelationsGridColumn";
            this.descriptionTableRelationsGridColumn.Visible = true;
            this.descriptionTableRelationsGridColumn.VisibleIndex = 4;
            this.descriptionTableRelationsGridColumn.Width = 400;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.tableRelationsGrid;
            this.gridView2.Name = "gridView2";
            // 
            // tableRelationsColumnsGrid
            // 
            this.tableRelationsColumnsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableRelationsColumnsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRelationsColumnsGrid.Location = new System.Drawing.Point(0, 61);
            this.tableRelationsColumnsGrid.MainView = this.tableRelationsColumnsGridView;
            this.tableRelationsColumnsGrid.Name = "tableRelationsColumnsGrid";
            this.tableRelationsColumnsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit,
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit});
            this.tableRelationsColumnsGrid.Size = new System.Drawing.Size(279, 385);
            this.tableRelationsColumnsGrid.TabIndex = 0;
            this.tableRelationsColumnsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableRelationsColumnsGridView,
            this.gridView1,
            this.gridView4});
            this.tableRelationsColumnsGrid.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.tableRelationsColumnsGrid_ProcessGridKey);
            // 
            // tableRelationsColumnsGridView
            // 
            this.tableRelationsColumnsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tableRelationFkColumnGridColumn,
            this.tableRelationPkColumnGridColumn});
            this.tableRelationsColumnsGridView.GridControl = this.tableRelationsColumnsGrid;
            this.tableRelationsColumnsGridView.Name = "tableRelationsColumnsGridView";
            this.tableRelationsColumnsGridView.OptionsCustomization.AllowFilter = false;
            this.tableRelationsColumnsGridView.OptionsSelection.MultiSelect = true;
            this.tableRelationsColumnsGridView.OptionsView.ShowGroupPanel = false;
            this.tableRelationsColumnsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.tableRelationsColumnsGridView_RowCellStyle);
            this.tableRelationsColumnsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableRelationsColumnsGridView_PopupMenuShowing);
            this.tableRelationsColumnsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableRelationsColumnsGridView_CellValueChanging);
            // 
            // tableRelationFkColumnGridColumn
            // 
            this.tableRelationFkColumnGridColumn.Caption = "FK column";
            this.tableRelationFkColumnGridColumn.ColumnEdit = this.tablesRelationsFkColumnsRepositoryItemLookUpEdit;
            this.tableRelationFkColumnGridColumn.FieldName = "ColumnFkId";
            this.tableRelationFkColumnGridColumn.Name = "tableRelationFkColumnGridColumn";
            this.tableRelationFkColumnGridColumn.Visible = true;
            this.tableRelationFkColumnGridColumn.VisibleIndex = 0;
            this.tableRelationFkColumnGridColumn.Width = 195;
            // 
            // tablesRelationsFkColumnsRepositoryItemLookUpEdit
            // 
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.AutoHeight = false;
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.DisplayMember = "name";
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.Name = "tablesRelationsFkColumnsRepositoryItemLookUpEdit";
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.NullText = "";
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.ShowFooter = false;
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.ShowHeader = false;
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.ShowLines = false;
            this.tablesRelationsFkColumnsRepositoryItemLookUpEdit.ValueMember = "column_id";
            // 
            // tableRelationPkColumnGridColumn
            // 
            this.tableRelationPkColumnGridColumn.Caption = "PK column";
            this.tableRelationPkColumnGridColumn.ColumnEdit = this.tablesRelationsPkColumnsRepositoryItemLookUpEdit;
            this.tableRelationPkColumnGridColumn.FieldName = "ColumnPkId";
            this.tableRelationPkColumnGridColumn.Name = "tableRelationPkColumnGridColumn";
            this.tableRelationPkColumnGridColumn.Visible = true;
            this.tableRelationPkColumnGridColumn.VisibleIndex = 1;
            this.tableRelationPkColumnGridColumn.Width = 195;
            // 
            // tablesRelationsPkColumnsRepositoryItemLookUpEdit
            // 
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.AutoHeight = false;
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.DisplayMember = "name";
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.Name = "tablesRelationsPkColumnsRepositoryItemLookUpEdit";
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.NullText = "";
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.ShowFooter = false;
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.ShowHeader = false;
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.ShowLines = false;
            this.tablesRelationsPkColumnsRepositoryItemLookUpEdit.ValueMember = "column_id";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.tableRelationsColumnsGrid;
            this.gridView1.Name = "gridView1";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.tableRelationsColumnsGrid;
            this.gridView4.Name = "gridView4";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.tableRelationsForeignKeyTableLookUpEdit);
            this.layoutControl3.Controls.Add(this.tableRelationsPrimaryKeyTableLookUpEdit);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(259, 340, 250, 350);
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(279, 61);
            this.layoutControl3.TabIndex = 3;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // tableRelationsForeignKeyTableLookUpEdit
            // 
            this.tableRelationsForeignKeyTableLookUpEdit.Location = new System.Drawing.Point(12, 28);
            this.tableRelationsForeignKeyTableLookUpEdit.Name = "tableRelationsForeignKeyTableLookUpEdit";
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.DisplayMember = "name";
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.NullText = "";
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.ShowFooter = false;
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.ShowHeader = false;
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.ShowLines = false;
            this.tableRelationsForeignKeyTableLookUpEdit.Properties.ValueMember = "table_id";
            this.tableRelationsForeignKeyTableLookUpEdit.Size = new System.Drawing.Size(124, 20);
            this.tableRelationsForeignKeyTableLookUpEdit.StyleController = this.layoutControl3;
            this.tableRelationsForeignKeyTableLookUpEdit.TabIndex = 5;
            this.tableRelationsForeignKeyTableLookUpEdit.EditValueChanged += new System.EventHandler(this.tableRelationsForeignKeyTableLookUpEdit_EditValueChanged);
            // 
            // tableRelationsPrimaryKeyTableLookUpEdit
            // 
            this.tableRelationsPrimaryKeyTableLookUpEdit.Location = new System.Drawing.Point(140, 28);
            this.tableRelationsPrimaryKeyTableLookUpEdit.Name = "tableRelationsPrimaryKeyTableLookUpEdit";
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.DisplayMember = "name";
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.NullText = "";
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.ShowFooter = false;
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.ShowHeader = false;
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.ShowLines = false;
            this.tableRelationsPrimaryKeyTableLookUpEdit.Properties.ValueMember = "table_id";
            this.tableRelationsPrimaryKeyTableLookUpEdit.Size = new System.Drawing.Size(127, 20);
            this.tableRelationsPrimaryKeyTableLookUpEdit.StyleController = this.layoutControl3;
            this.tableRelationsPrimaryKeyTableLookUpEdit.TabIndex = 4;
            this.tableRelationsPrimaryKeyTableLookUpEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.tableRelationsPrimaryKeyTableLookUpEdit_CloseUp);
            this.tableRelationsPrimaryKeyTableLookUpEdit.EditValueChanged += new System.EventHandler(this.tableRelationsPrimaryKeyTableLookUpEdit_EditValueChanged);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.fKLayoutControlItem,
            this.pKLayoutControlItem});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(279, 61);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // fKLayoutControlItem
            // 
            this.fKLayoutControlItem.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.fKLayoutControlItem.AppearanceItemCaption.Options.UseFont = true;
            this.fKLayoutControlItem.Control = this.tableRelationsForeignKeyTableLookUpEdit;
            this.fKLayoutControlItem.CustomizationFormText = "Foreign key table";
            this.fKLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.fKLayoutControlItem.Name = "fKLayoutControlItem";
            this.fKLayoutControlItem.Size = new System.Drawing.Size(128, 41);
            this.fKLayoutControlItem.Text = "Foreign key table";
            this.fKLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.fKLayoutControlItem.TextSize = new System.Drawing.Size(101, 13);
            // 
            // pKLayoutControlItem
            // 
            this.pKLayoutControlItem.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pKLayoutControlItem.AppearanceItemCaption.Options.UseFont = true;
            this.pKLayoutControlItem.Control = this.tableRelationsPrimaryKeyTableLookUpEdit;
            this.pKLayoutControlItem.CustomizationFormText = "Primary key table";
            this.pKLayoutControlItem.Location = new System.Drawing.Point(128, 0);
            this.pKLayoutControlItem.Name = "pKLayoutControlItem";
            this.pKLayoutControlItem.Size = new System.Drawing.Size(131, 41);
            this.pKLayoutControlItem.Text = "Primary key table";
            this.pKLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.pKLayoutControlItem.TextSize = new System.Drawing.Size(101, 13);
            // 
            // relationsLinkUserControl
            // 
            this.relationsLinkUserControl.Description = "Upgrade to Pro Version for: documenting relations, adding user defined relations";
            this.relationsLinkUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.relationsLinkUserControl.Location = new System.Drawing.Point(0, 0);
            this.relationsLinkUserControl.Name = "relationsLinkUserControl";
            this.relationsLinkUserControl.Size = new System.Drawing.Size(875, 36);
            this.relationsLinkUserControl.TabIndex = 1;
            // 
            // tableConstraintsXtraTabPage
            // 
            this.tableConstraintsXtraTabPage.Controls.Add(this.constraintsSplitContainerControl);
            this.tableConstraintsXtraTabPage.Controls.Add(this.constraintsLinkUserControl);
            this.tableConstraintsXtraTabPage.Name = "tableConstraintsXtraTabPage";
            this.tableConstraintsXtraTabPage.Size = new System.Drawing.Size(875, 482);
            this.tableConstraintsXtraTabPage.Text = "Unique keys";
            // 
            // constraintsSplitContainerControl
            // 
            this.constraintsSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.constraintsSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.constraintsSplitContainerControl.Location = new System.Drawing.Point(0, 36);
            this.constraintsSplitContainerControl.Name = "constraintsSplitContainerControl";
            // 
            // constraintsSplitContainerControl.Panel1
            // 
            this.constraintsSplitContainerControl.Panel1.Controls.Add(this.tableConstraintsGrid);
            this.constraintsSplitContainerControl.Panel1.Text = "Panel1";
            // 
            // constraintsSplitContainerControl.Panel2
            // 
            this.constraintsSplitContainerControl.Panel2.Controls.Add(this.tableConstraintsColumnGrid);
            this.constraintsSplitContainerControl.Panel2.Text = "Panel2";
            this.constraintsSplitContainerControl.Size = new System.Drawing.Size(875, 446);
            this.constraintsSplitContainerControl.SplitterPosition = 213;
            this.constraintsSplitContainerControl.TabIndex = 1;
            this.constraintsSplitContainerControl.Text = "splitContainerControl1";
            // 
            // tableConstraintsGrid
            // 
            this.tableConstraintsGrid.ContextMenuStrip = this.tableUniqueKeysContextMenuStrip;
            this.tableConstraintsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableConstraintsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConstraintsGrid.Location = new System.Drawing.Point(0, 0);
            this.tableConstraintsGrid.MainView = this.tableConstraintsGridView;
            this.tableConstraintsGrid.Name = "tableConstraintsGrid";
            this.tableConstraintsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tableContraintSourceRepositoryItemPictureEdit,
            this.tableContraintObjectRepositoryItemPictureEdit,
            this.contraintObjectRepositoryItemImageComboBox});
            this.tableConstraintsGrid.Size = new System.Drawing.Size(657, 446);
            this.tableConstraintsGrid.TabIndex = 0;
            this.tableConstraintsGrid.ToolTipController = this.tableToolTipController;
            this.tableConstraintsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableConstraintsGridView,
            this.gridView7});
            // 
            // tableUniqueKeysContextMenuStrip
            // 
            this.tableUniqueKeysContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteUniqueKeysToolStripMenuItem});
            this.tableUniqueKeysContextMenuStrip.Name = "allFunctionsContextMenuStrip";
            this.tableUniqueKeysContextMenuStrip.Size = new System.Drawing.Size(203, 26);
            // 
            // deleteUniqueKeysToolStripMenuItem
            // 
            this.deleteUniqueKeysToolStripMenuItem.Image = global::Brivitro.Properties.Resources.delete_16;
            this.deleteUniqueKeysToolStripMenuItem.Name = "deleteUniqueKeysToolStripMenuItem";
            this.deleteUniqueKeysToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteUniqueKeysToolStripMenuItem.Text = "Remove from repository";
            // 
            // tableConstraintsGridView
            // 
            this.tableConstraintsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.iconTableConstraintsGridColumn,
            this.nameTableConstraintsGridColumn,
            this.descriptionTableConstraintsGridColumn});
            this.tableConstraintsGridView.GridControl = this.tableConstraintsGrid;
            this.tableConstraintsGridView.Name = "tableConstraintsGridView";
            this.tableConstraintsGridView.OptionsCustomization.AllowFilter = false;
            this.tableConstraintsGridView.OptionsDetail.EnableMasterViewMode = false;
            this.tableConstraintsGridView.OptionsSelection.MultiSelect = true;
            this.tableConstraintsGridView.OptionsView.ColumnAutoWidth = false;
            this.tableConstraintsGridView.OptionsView.ShowGroupPanel = false;
            this.tableConstraintsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.tableConstraintsGridView_RowCellStyle);
            this.tableConstraintsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableConstraintsGridView_PopupMenuShowing);
            this.tableConstraintsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.tableConstraintsGridView_ShowingEditor);
            this.tableConstraintsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.tableConstraintsGridView_FocusedRowChanged);
            this.tableConstraintsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableConstraintsGridView_CellValueChanging);
            // 
            // iconTableConstraintsGridColumn
            // 
            this.iconTableConstraintsGridColumn.Caption = " ";
            this.iconTableConstraintsGridColumn.ColumnEdit = this.contraintObjectRepositoryItemImageComboBox;
            this.iconTableConstraintsGridColumn.FieldName = "UniqueConstraintTypeInt";
            this.iconTableConstraintsGridColumn.Name = "iconTableConstraintsGridColumn";
            this.iconTableConstraintsGridColumn.Tag = "26_26";
            this.iconTableConstraintsGridColumn.Visible = true;
            this.iconTableConstraintsGridColumn.VisibleIndex = 0;
            this.iconTableConstraintsGridColumn.Width = 26;
            // 
            // contraintObjectRepositoryItemImageComboBox
            // 
            this.contraintObjectRepositoryItemImageComboBox.AutoHeight = false;
            this.contraintObjectRepositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.contraintObjectRepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7)});
            this.contraintObjectRepositoryItemImageComboBox.Name = "contraintObjectRepositoryItemImageComboBox";
            this.contraintObjectRepositoryItemImageComboBox.SmallImages = this.contraintObjectImageCollection;
            // 
            // contraintObjectImageCollection
            // 
            this.contraintObjectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("contraintObjectImageCollection.ImageStream")));
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.primary_key_user_16, "primary_key_user_16", typeof(global::Brivitro.Properties.Resources), 0);
            this.contraintObjectImageCollection.Images.SetKeyName(0, "primary_key_user_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.primary_key_deleted_16, "primary_key_deleted_16", typeof(global::Brivitro.Properties.Resources), 1);
            this.contraintObjectImageCollection.Images.SetKeyName(1, "primary_key_deleted_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.primary_key_16, "primary_key_16", typeof(global::Brivitro.Properties.Resources), 2);
            this.contraintObjectImageCollection.Images.SetKeyName(2, "primary_key_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.primary_key_disabled_16, "primary_key_disabled_16", typeof(global::Brivitro.Properties.Resources), 3);
            this.contraintObjectImageCollection.Images.SetKeyName(3, "primary_key_disabled_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.unique_key_user_16, "unique_key_user_16", typeof(global::Brivitro.Properties.Resources), 4);
            this.contraintObjectImageCollection.Images.SetKeyName(4, "unique_key_user_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.unique_key_deleted_16, "unique_key_deleted_16", typeof(global::Brivitro.Properties.Resources), 5);
            this.contraintObjectImageCollection.Images.SetKeyName(5, "unique_key_deleted_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.unique_key_16, "unique_key_16", typeof(global::Brivitro.Properties.Resources), 6);
            this.contraintObjectImageCollection.Images.SetKeyName(6, "unique_key_16");
            this.contraintObjectImageCollection.InsertImage(global::Brivitro.Properties.Resources.unique_key_disabled_16, "unique_key_disabled_16", typeof(global::Brivitro.Properties.Resources), 7);
            this.contraintObjectImageCollection.Images.SetKeyName(7, "unique_key_disabled_16");
            // 
            // nameTableConstraintsGridColumn
            // 
            this.nameTableConstraintsGridColumn.Caption = "Key name";
            this.nameTableConstraintsGridColumn.FieldName = "Name";
            this.nameTableConstraintsGridColumn.Name = "nameTableConstraintsGridColumn";
            this.nameTableConstraintsGridColumn.Visible = true;
            this.nameTableConstraintsGridColumn.VisibleIndex = 1;
            this.nameTableConstraintsGridColumn.Width = 130;
            // 
            // descriptionTableConstraintsGridColumn
            // 
            this.descriptionTableConstraintsGridColumn.Caption = "Description";
            this.descriptionTableConstraintsGridColumn.FieldName = "Description";
            this.descriptionTableConstraintsGridColumn.Name = "descriptionTableConstraintsGridColumn";
            this.descriptionTableConstraintsGridColumn.Visible = true;
            this.descriptionTableConstraintsGridColumn.VisibleIndex = 2;
            this.descriptionTableConstraintsGridColumn.Width = 400;
            // 
            // tableContraintSourceRepositoryItemPictureEdit
            // 
            this.tableContraintSourceRepositoryItemPictureEdit.Name = "tableContraintSourceRepositoryItemPictureEdit";
            // 
            // tableContraintObjectRepositoryItemPictureEdit
            // 
            this.tableContraintObjectRepositoryItemPictureEdit.Name = "tableContraintObjectRepositoryItemPictureEdit";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.tableConstraintsGrid;
            this.gridView7.Name = "gridView7";
            // 
            // tableConstraintsColumnGrid
            // 
            this.tableConstraintsColumnGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConstraintsColumnGrid.Location = new System.Drawing.Point(0, 0);
            this.tableConstraintsColumnGrid.MainView = this.tableConstraintsColumnGridView;
            this.tableConstraintsColumnGrid.Name = "tableConstraintsColumnGrid";
            this.tableConstraintsColumnGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tableConstraintColumnRepositoryItemLookUpEdit});
            this.tableConstraintsColumnGrid.Size = new System.Drawing.Size(213, 446);
            this.tableConstraintsColumnGrid.TabIndex = 0;
            this.tableConstraintsColumnGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableConstraintsColumnGridView,
            this.gridView9,
            this.gridView10});
            this.tableConstraintsColumnGrid.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.tableConstraintsColumnGrid_ProcessGridKey);
            // 
            // tableConstraintsColumnGridView
            // 
            this.tableConstraintsColumnGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tableConstraintColumnIdGridColumn});
            this.tableConstraintsColumnGridView.GridControl = this.tableConstraintsColumnGrid;
            this.tableConstraintsColumnGridView.Name = "tableConstraintsColumnGridView";
            this.tableConstraintsColumnGridView.OptionsCustomization.AllowFilter = false;
            this.tableConstraintsColumnGridView.OptionsSelection.MultiSelect = true;
            this.tableConstraintsColumnGridView.OptionsView.ShowGroupPanel = false;
            this.tableConstraintsColumnGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.tableConstraintsColumnGridView_RowCellStyle);
            this.tableConstraintsColumnGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableConstraintsColumnGridView_PopupMenuShowing);
            this.tableConstraintsColumnGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableConstraintsColumnGridView_CellValueChanging);
            // 
            // tableConstraintColumnIdGridColumn
            // 
            this.tableConstraintColumnIdGridColumn.Caption = "Columns";
            this.tableConstraintColumnIdGridColumn.ColumnEdit = this.tableConstraintColumnRepositoryItemLookUpEdit;
            this.tableConstraintColumnIdGridColumn.FieldName = "ColumnId";
            this.tableConstraintColumnIdGridColumn.Name = "tableConstraintColumnIdGridColumn";
            this.tableConstraintColumnIdGridColumn.Visible = true;
            this.tableConstraintColumnIdGridColumn.VisibleIndex = 0;
            this.tableConstraintColumnIdGridColumn.Width = 140;
            // 
            // tableConstraintColumnRepositoryItemLookUpEdit
            // 
            this.tableConstraintColumnRepositoryItemLookUpEdit.AutoHeight = false;
            this.tableConstraintColumnRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tableConstraintColumnRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.tableConstraintColumnRepositoryItemLookUpEdit.DisplayMember = "name";
            this.tableConstraintColumnRepositoryItemLookUpEdit.Name = "tableConstraintColumnRepositoryItemLookUpEdit";
            this.tableConstraintColumnRepositoryItemLookUpEdit.NullText = "";
            this.tableConstraintColumnRepositoryItemLookUpEdit.ShowFooter = false;
            this.tableConstraintColumnRepositoryItemLookUpEdit.ShowHeader = false;
            this.tableConstraintColumnRepositoryItemLookUpEdit.ShowLines = false;
            this.tableConstraintColumnRepositoryItemLookUpEdit.ValueMember = "column_id";
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.tableConstraintsColumnGrid;
            this.gridView9.Name = "gridView9";
            // 
            // gridView10
            // 
            this.gridView10.GridControl = this.tableConstraintsColumnGrid;
            this.gridView10.Name = "gridView10";
            // 
            // constraintsLinkUserControl
            // 
            this.constraintsLinkUserControl.Description = "Upgrade to Pro Version for: documenting Unique keys, adding user defined keys";
            this.constraintsLinkUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.constraintsLinkUserControl.Location = new System.Drawing.Point(0, 0);
            this.constraintsLinkUserControl.Name = "constraintsLinkUserControl";
            this.constraintsLinkUserControl.Size = new System.Drawing.Size(875, 36);
            this.constraintsLinkUserControl.TabIndex = 2;
            // 
            // tableTriggersXtraTabPage
            // 
            this.tableTriggersXtraTabPage.Controls.Add(this.triggersSplitContainerControl);
            this.tableTriggersXtraTabPage.Controls.Add(this.triggersLinkUserControl);
            this.tableTriggersXtraTabPage.Name = "tableTriggersXtraTabPage";
            this.tableTriggersXtraTabPage.Size = new System.Drawing.Size(875, 482);
            this.tableTriggersXtraTabPage.Text = "Triggers";
            // 
            // triggersSplitContainerControl
            // 
            this.triggersSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triggersSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.triggersSplitContainerControl.Location = new System.Drawing.Point(0, 36);
            this.triggersSplitContainerControl.Name = "triggersSplitContainerControl";
            // 
            // triggersSplitContainerControl.Panel1
            // 
            this.triggersSplitContainerControl.Panel1.Controls.Add(this.tableTriggerGrid);
            this.triggersSplitContainerControl.Panel1.Text = "Panel1";
            // 
            // triggersSplitContainerControl.Panel2
            // 
            this.triggersSplitContainerControl.Panel2.Controls.Add(this.triggerScriptMemoEdit);
            this.triggersSplitContainerControl.Panel2.Text = "Panel2";
            this.triggersSplitContainerControl.Size = new System.Drawing.Size(875, 446);
            this.triggersSplitContainerControl.SplitterPosition = 360;
            this.triggersSplitContainerControl.TabIndex = 4;
            this.triggersSplitContainerControl.Text = "splitContainerControl1";
            // 
            // tableTriggerGrid
            // 
            this.tableTriggerGrid.ContextMenuStrip = this.tableTriggersContextMenuStrip;
            this.tableTriggerGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableTriggerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTriggerGrid.Location = new System.Drawing.Point(0, 0);
            this.tableTriggerGrid.MainView = this.tableTriggerGridView;
            this.tableTriggerGrid.Name = "tableTriggerGrid";
            this.tableTriggerGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.iconTriggerRepositoryItemPictureEdit,
            this.onInsertRepositoryItemCheckEdit,
            this.onUpdateRepositoryItemCheckEdit,
            this.onDeleteRepositoryItemCheckEdit});
            this.tableTriggerGrid.Size = new System.Drawing.Size(510, 446);
            this.tableTriggerGrid.TabIndex = 1;
            this.tableTriggerGrid.ToolTipController = this.tableToolTipController;
            this.tableTriggerGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableTriggerGridView,
            this.gridView6});
            // 
            // tableTriggersContextMenuStrip
            // 
            this.tableTriggersContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteTriggersToolStripMenuItem});
            this.tableTriggersContextMenuStrip.Name = "allFunctionsContextMenuStrip";
            this.tableTriggersContextMenuStrip.Size = new System.Drawing.Size(203, 26);
            // 
            // deleteTriggersToolStripMenuItem
            // 
            this.deleteTriggersToolStripMenuItem.Image = global::Brivitro.Properties.Resources.delete_16;
            this.deleteTriggersToolStripMenuItem.Name = "deleteTriggersToolStripMenuItem";
            this.deleteTriggersToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteTriggersToolStripMenuItem.Text = "Remove from repository";
            // 
            // tableTriggerGridView
            // 
            this.tableTriggerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.iconTableTriggersGridColumn,
            this.nameTableTriggersGridColumn,
            this.whenTableTriggersGridColumn,
            this.insertTableTriggersGridColumn,
            this.updateTableTriggersGridColumn,
            this.deleteTableTriggersGridColumn,
            this.descriptionTableTriggersGridColumn});
            this.tableTriggerGridView.GridControl = this.tableTriggerGrid;
            this.tableTriggerGridView.Name = "tableTriggerGridView";
            this.tableTriggerGridView.OptionsCustomization.AllowFilter = false;
            this.tableTriggerGridView.OptionsSelection.MultiSelect = true;
            this.tableTriggerGridView.OptionsView.ColumnAutoWidth = false;
            this.tableTriggerGridView.OptionsView.ShowGroupPanel = false;
            this.tableTriggerGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.tableTriggerGridView_PopupMenuShowing);
            this.tableTriggerGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.tableTriggerGridView_ShowingEditor);
            this.tableTriggerGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.tableTriggerGridView_FocusedRowChanged);
            this.tableTriggerGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tableTriggerGridView_CellValueChanging);
            this.tableTriggerGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.tableTriggerGridView_RowUpdated);
            this.tableTriggerGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.tableTriggerGridView_CustomUnboundColumnData);
            // 
            // iconTableTriggersGridColumn
            // 
            this.iconTableTriggersGridColumn.Caption = " ";
            this.iconTableTriggersGridColumn.ColumnEdit = this.iconTriggerRepositoryItemPictureEdit;
            this.iconTableTriggersGridColumn.FieldName = "iconTableColumnsGridColumn";
            this.iconTableTriggersGridColumn.Name = "iconTableTriggersGridColumn";
            this.iconTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.iconTableTriggersGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.iconTableTriggersGridColumn.Visible = true;
            this.iconTableTriggersGridColumn.VisibleIndex = 0;
            this.iconTableTriggersGridColumn.Width = 26;
            // 
            // iconTriggerRepositoryItemPictureEdit
            // 
            this.iconTriggerRepositoryItemPictureEdit.Name = "iconTriggerRepositoryItemPictureEdit";
            // 
            // nameTableTriggersGridColumn
            // 
            this.nameTableTriggersGridColumn.Caption = "Name";
            this.nameTableTriggersGridColumn.FieldName = "Name";
            this.nameTableTriggersGridColumn.Name = "nameTableTriggersGridColumn";
            this.nameTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.nameTableTriggersGridColumn.Visible = true;
            this.nameTableTriggersGridColumn.VisibleIndex = 1;
            this.nameTableTriggersGridColumn.Width = 140;
            // 
            // whenTableTriggersGridColumn
            // 
            this.whenTableTriggersGridColumn.Caption = "When";
            this.whenTableTriggersGridColumn.FieldName = "WhenRun";
            this.whenTableTriggersGridColumn.Name = "whenTableTriggersGridColumn";
            this.whenTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.whenTableTriggersGridColumn.Visible = true;
            this.whenTableTriggersGridColumn.VisibleIndex = 2;
            this.whenTableTriggersGridColumn.Width = 50;
            // 
            // insertTableTriggersGridColumn
            // 
            this.insertTableTriggersGridColumn.Caption = "Insert";
            this.insertTableTriggersGridColumn.ColumnEdit = this.onInsertRepositoryItemCheckEdit;
            this.insertTableTriggersGridColumn.FieldName = "OnInsert";
            this.insertTableTriggersGridColumn.Name = "insertTableTriggersGridColumn";
            this.insertTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.insertTableTriggersGridColumn.Visible = true;
            this.insertTableTriggersGridColumn.VisibleIndex = 3;
            this.insertTableTriggersGridColumn.Width = 50;
            // 
            // onInsertRepositoryItemCheckEdit
            // 
            this.onInsertRepositoryItemCheckEdit.AutoHeight = false;
            this.onInsertRepositoryItemCheckEdit.Caption = "Check";
            this.onInsertRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.onInsertRepositoryItemCheckEdit.Name = "onInsertRepositoryItemCheckEdit";
            this.onInsertRepositoryItemCheckEdit.PictureChecked = global::Brivitro.Properties.Resources.tick_16;
            // 
            // updateTableTriggersGridColumn
            // 
            this.updateTableTriggersGridColumn.Caption = "Update";
            this.updateTableTriggersGridColumn.ColumnEdit = this.onUpdateRepositoryItemCheckEdit;
            this.updateTableTriggersGridColumn.FieldName = "OnUpdate";
            this.updateTableTriggersGridColumn.Name = "updateTableTriggersGridColumn";
            this.updateTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.updateTableTriggersGridColumn.Visible = true;
            this.updateTableTriggersGridColumn.VisibleIndex = 4;
            this.updateTableTriggersGridColumn.Width = 50;
            // 
            // onUpdateRepositoryItemCheckEdit
            // 
            this.onUpdateRepositoryItemCheckEdit.AutoHeight = false;
            this.onUpdateRepositoryItemCheckEdit.Caption = "Check";
            this.onUpdateRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.onUpdateRepositoryItemCheckEdit.Name = "onUpdateRepositoryItemCheckEdit";
            this.onUpdateRepositoryItemCheckEdit.PictureChecked = global::Brivitro.Properties.Resources.tick_16;
            // 
            // deleteTableTriggersGridColumn
            // 
            this.deleteTableTriggersGridColumn.Caption = "Delete";
            this.deleteTableTriggersGridColumn.ColumnEdit = this.onDeleteRepositoryItemCheckEdit;
            this.deleteTableTriggersGridColumn.FieldName = "OnDelete";
            this.deleteTableTriggersGridColumn.Name = "deleteTableTriggersGridColumn";
            this.deleteTableTriggersGridColumn.OptionsColumn.AllowEdit = false;
            this.deleteTableTriggersGridColumn.Visible = true;
            this.deleteTableTriggersGridColumn.VisibleIndex = 5;
            this.deleteTableTriggersGridColumn.Width = 50;
            // 
            // onDeleteRepositoryItemCheckEdit
            // 
            this.onDeleteRepositoryItemCheckEdit.AutoHeight = false;
            this.onDeleteRepositoryItemCheckEdit.Caption = "Check";
            this.onDeleteRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.onDeleteRepositoryItemCheckEdit.Name = "onDeleteRepositoryItemCheckEdit";
            this.onDeleteRepositoryItemCheckEdit.PictureChecked = global::Brivitro.Properties.Resources.tick_16;
            // 
            // descriptionTableTriggersGridColumn
            // 
            this.descriptionTableTriggersGridColumn.Caption = "Description";
            this.descriptionTableTriggersGridColumn.FieldName = "Description";
            this.descriptionTableTriggersGridColumn.Name = "descriptionTableTriggersGridColumn";
            this.descriptionTableTriggersGridColumn.Visible = true;
            this.descriptionTableTriggersGridColumn.VisibleIndex = 6;
            this.descriptionTableTriggersGridColumn.Width = 400;
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.tableTriggerGrid;
            this.gridView6.Name = "gridView6";
            // 
            // triggerScriptMemoEdit
            // 
            this.triggerScriptMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triggerScriptMemoEdit.Location = new System.Drawing.Point(0, 0);
            this.triggerScriptMemoEdit.Name = "triggerScriptMemoEdit";
            this.triggerScriptMemoEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.triggerScriptMemoEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.triggerScriptMemoEdit.Properties.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.triggerScriptMemoEdit.Properties.ReadOnly = true;
            this.triggerScriptMemoEdit.Size = new System.Drawing.Size(360, 446);
            this.triggerScriptMemoEdit.TabIndex = 1;
            // 
            // triggersLinkUserControl
            // 
            this.triggersLinkUserControl.Description = "Upgrade to Pro Version for: documenting triggers";
            this.triggersLinkUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.triggersLinkUserControl.Location = new System.Drawing.Point(0, 0);
            this.triggersLinkUserControl.Name = "triggersLinkUserControl";
            this.triggersLinkUserControl.Size = new System.Drawing.Size(875, 36);
            this.triggersLinkUserControl.TabIndex = 3;
            // 
            // relationNameErrorProvider
            // 
            this.relationNameErrorProvider.ContainerControl = this;
            // 
            // tableStatusUserControl
            // 
            this.tableStatusUserControl.Description = "This table has been removed from the database. You can remove it from the reposito" +
    "ry.";
            this.tableStatusUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableStatusUserControl.Location = new System.Drawing.Point(0, 19);
            this.tableStatusUserControl.Name = "tableStatusUserControl";
            this.tableStatusUserControl.Size = new System.Drawing.Size(881, 40);
            this.tableStatusUserControl.TabIndex = 9;
            // 
            // TableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableXtraTabControl);
            this.Controls.Add(this.tableStatusUserControl);
            this.Controls.Add(this.tableLabel);
            this.Name = "TableUserControl";
            this.Size = new System.Drawing.Size(881, 569);
            this.Load += new System.EventHandler(this.TableUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tableXtraTabControl)).EndInit();
            this.tableXtraTabControl.ResumeLayout(false);
            this.tableDescriptionXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTitleTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableModuleCheckedCommoBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.tableColumnListXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnsGrid)).EndInit();
            this.tableColumnsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTableColumnRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyTableColumnRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.tableRelationsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsSplitContainerControl)).EndInit();
            this.tableRelationsSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsGrid)).EndInit();
            this.tableRelationsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationFKTableRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationPKTableRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsColumnsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsColumnsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablesRelationsFkColumnsRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablesRelationsPkColumnsRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsForeignKeyTableLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableRelationsPrimaryKeyTableLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fKLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pKLayoutControlItem)).EndInit();
            this.tableConstraintsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.constraintsSplitContainerControl)).EndInit();
            this.constraintsSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsGrid)).EndInit();
            this.tableUniqueKeysContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contraintObjectRepositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contraintObjectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableContraintSourceRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableContraintObjectRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsColumnGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintsColumnGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableConstraintColumnRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            this.tableTriggersXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.triggersSplitContainerControl)).EndInit();
            this.triggersSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTriggerGrid)).EndInit();
            this.tableTriggersContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTriggerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTriggerRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onInsertRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onUpdateRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onDeleteRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerScriptMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relationNameErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
