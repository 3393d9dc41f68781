using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace Brivitro.Forms
{
    partial class ConnectAndSynchForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The connection page (the DBMS's fields in two groups, one shown at a time) and the
        /// objects page, one above the other; only one is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.connectionPanel = new Panel { Dock = DockStyle.Fill, Name = "connectionPanel" };
            this.objectsPanel = new Panel { Dock = DockStyle.Fill, Name = "objectsPanel", Visible = false };
            this.dbmsLookUpEdit = new LookUpEdit { Name = "dbmsLookUpEdit" };
            this.hostTextEdit = new TextEdit { Name = "hostTextEdit" };
            this.authenticationLookUpEdit = new LookUpEdit { Name = "authenticationLookUpEdit" };
            this.databaseNameTextEdit = new TextEdit { Name = "databaseNameTextEdit" };
            this.sqlServerLoginTextEdit = new TextEdit { Name = "sqlServerLoginTextEdit" };
            this.sqlServerPasswordTextEdit = new TextEdit { Name = "sqlServerPasswordTextEdit" };
            this.sqlServerSavePasswordCheckEdit = new CheckEdit { Name = "sqlServerSavePasswordCheckEdit", Text = "Save password" };
            this.portTextEdit = new TextEdit { Name = "portTextEdit" };
            this.serviceNameTextEdit = new TextEdit { Name = "serviceNameTextEdit" };
            this.oracleLoginTextEdit = new TextEdit { Name = "oracleLoginTextEdit" };
            this.oraclePasswordTextEdit = new TextEdit { Name = "oraclePasswordTextEdit" };
            this.useDifferentSchemaCheckEdit = new CheckEdit { Name = "useDifferentSchemaCheckEdit", Text = "Use a different schema" };
            this.schemaTextEdit = new TextEdit { Name = "schemaTextEdit" };
            this.oracleSavePasswordCheckEdit = new CheckEdit { Name = "oracleSavePasswordCheckEdit", Text = "Save password" };
            this.groupsLayoutControl = new LayoutControl { Name = "groupsLayoutControl", Location = new Point(0, 76), Size = new Size(600, 200) };
            this.sqlServerLayoutControlItem = new LayoutControlItem { Name = "sqlServerLayoutControlItem", TextVisible = false, Size = new Size(600, 200) };
            this.oracleLayoutControlItem = new LayoutControlItem { Name = "oracleLayoutControlItem", TextVisible = false, Size = new Size(600, 200) };
            this.testConnectionButton = new SimpleButton { Name = "testConnectionButton", Text = "Test connection", Location = new Point(12, 290), Size = new Size(120, 25) };
            this.connectButton = new SimpleButton { Name = "connectButton", Text = "Connect", Location = new Point(382, 290), Size = new Size(100, 25) };
            this.connectionCancelButton = new SimpleButton { Name = "connectionCancelButton", Text = "Cancel", Location = new Point(488, 290), Size = new Size(100, 25),
                DialogResult = DialogResult.Cancel };
            this.filterTextEdit = new TextEdit { Name = "filterTextEdit", Text = "%", Location = new Point(100, 12), Size = new Size(200, 22) };
            this.refreshButton = new SimpleButton { Name = "refreshButton", Text = "Refresh", Location = new Point(306, 11), Size = new Size(80, 25) };
            this.showIgnoredCheckEdit = new CheckEdit { Name = "showIgnoredCheckEdit", Text = "Show ignored objects", Location = new Point(400, 12), Size = new Size(190, 22) };
            this.objectsGridControl = new GridControl { Name = "objectsGridControl", Location = new Point(12, 42), Size = new Size(576, 190) };
            this.objectsGridView = new GridView();
            this.checkRepositoryItem = new RepositoryItemCheckEdit();
            this.ignoreButton = new SimpleButton { Name = "ignoreButton", Text = "Ignore", Location = new Point(12, 238), Size = new Size(100, 25) };
            this.stopIgnoringButton = new SimpleButton { Name = "stopIgnoringButton", Text = "Stop ignoring", Location = new Point(118, 238), Size = new Size(100, 25) };
            this.progressBarControl = new ProgressBarControl { Name = "progressBarControl", Location = new Point(12, 270), Size = new Size(576, 16) };
            this.progressLabelControl = new LabelControl { Name = "progressLabelControl", Location = new Point(12, 292), Size = new Size(360, 25) };
            this.importButton = new SimpleButton { Name = "importButton", Text = "Import", Location = new Point(382, 292), Size = new Size(100, 25) };
            this.closeButton = new SimpleButton { Name = "closeButton", Text = "Close", Location = new Point(488, 292), Size = new Size(100, 25) };
            this.SuspendLayout();
            // 
            // connection page
            // 
            this.sqlServerPasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.oraclePasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.dbmsLookUpEdit.Properties.ValueMember = "type";
            this.dbmsLookUpEdit.Properties.DisplayMember = "name";
            Panel sqlServerPanel = new Panel { Name = "sqlServerPanel" };
            Field(sqlServerPanel, "Authentication:", this.authenticationLookUpEdit, 0);
            Field(sqlServerPanel, "Database:", this.databaseNameTextEdit, 1);
            Field(sqlServerPanel, "Login:", this.sqlServerLoginTextEdit, 2);
            Field(sqlServerPanel, "Password:", this.sqlServerPasswordTextEdit, 3);
            Field(sqlServerPanel, null, this.sqlServerSavePasswordCheckEdit, 4);
            Panel oraclePanel = new Panel { Name = "oraclePanel" };
            Field(oraclePanel, "Port:", this.portTextEdit, 0);
            Field(oraclePanel, "Service name:", this.serviceNameTextEdit, 1);
            Field(oraclePanel, "Login:", this.oracleLoginTextEdit, 2);
            Field(oraclePanel, "Password:", this.oraclePasswordTextEdit, 3);
            Field(oraclePanel, null, this.useDifferentSchemaCheckEdit, 4);
            Field(oraclePanel, "Schema:", this.schemaTextEdit, 5);
            Field(oraclePanel, null, this.oracleSavePasswordCheckEdit, 6);
            this.sqlServerLayoutControlItem.Control = sqlServerPanel;
            this.oracleLayoutControlItem.Control = oraclePanel;
            this.groupsLayoutControl.Controls.Add(sqlServerPanel);
            this.groupsLayoutControl.Controls.Add(oraclePanel);
            LayoutControlGroup root = new LayoutControlGroup { Size = new Size(600, 200), Padding = new DevExpress.XtraLayout.Utils.Padding(0) };
            root.Items.AddRange(new BaseLayoutItem[] { this.sqlServerLayoutControlItem, this.oracleLayoutControlItem });
            this.groupsLayoutControl.Root = root;
            Field(this.connectionPanel, "DBMS:", this.dbmsLookUpEdit, 0);
            Field(this.connectionPanel, "Host:", this.hostTextEdit, 1);
            this.connectionPanel.Controls.AddRange(new Control[] { this.groupsLayoutControl, this.testConnectionButton, this.connectButton, this.connectionCancelButton });
            this.testConnectionButton.Click += new System.EventHandler(this.testConnectionButton_Click);
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // objects page
            // 
            this.objectsGridView.OptionsView.ShowGroupPanel = false;
            this.objectsGridView.Columns.AddRange(new GridColumn[] {
                new GridColumn { Name = "checkedGridColumn", Caption = "Import", FieldName = "IsChecked", ColumnEdit = this.checkRepositoryItem, Width = 50, Visible = true, VisibleIndex = 0 },
                new GridColumn { Name = "stateGridColumn", Caption = "State", FieldName = "SynchronizeState", Width = 90, Visible = true, VisibleIndex = 1 },
                new GridColumn { Name = "typeGridColumn", Caption = "Type", FieldName = "TypeAsString", Width = 90, Visible = true, VisibleIndex = 2 },
                new GridColumn { Name = "schemaGridColumn", Caption = "Schema", FieldName = "Schema", Width = 90, Visible = true, VisibleIndex = 3 },
                new GridColumn { Name = "nameGridColumn", Caption = "Name", FieldName = "Name", Width = 180, Visible = true, VisibleIndex = 4 },
                new GridColumn { Name = "ignoredGridColumn", Caption = "Ignored", FieldName = "IsIgnored", ColumnEdit = this.checkRepositoryItem, Width = 60, Visible = true, VisibleIndex = 5 } });
            foreach (GridColumn column in this.objectsGridView.Columns)
                column.OptionsColumn.AllowEdit = column.FieldName == "IsChecked";
            this.objectsGridControl.RepositoryItems.Add(this.checkRepositoryItem);
            this.objectsGridControl.MainView = this.objectsGridView;
            this.objectsPanel.Controls.Add(new Label { Text = "Name filter:", Location = new Point(12, 15), Size = new Size(85, 20) });
            this.objectsPanel.Controls.AddRange(new Control[] { this.filterTextEdit, this.refreshButton, this.showIgnoredCheckEdit, this.objectsGridControl,
                this.ignoreButton, this.stopIgnoringButton, this.progressBarControl, this.progressLabelControl, this.importButton, this.closeButton });
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            this.showIgnoredCheckEdit.EditValueChanged += new System.EventHandler(this.showIgnoredCheckEdit_EditValueChanged);
            this.ignoreButton.Click += new System.EventHandler(this.ignoreButton_Click);
            this.stopIgnoringButton.Click += new System.EventHandler(this.stopIgnoringButton_Click);
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ConnectAndSynchForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(600, 330);
            this.Controls.Add(this.objectsPanel);
            this.Controls.Add(this.connectionPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectAndSynchForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.connectionCancelButton;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A caption and its editor on the given line of a page or group.
        /// </summary>
        private static void Field(Control parent, string caption, Control editor, int line)
        {
            int top = 12 + line * 28;
            if (caption != null)
                parent.Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(110, 20) });
            editor.Location = new Point(126, top);
            editor.Size = new Size(300, 22);
            parent.Controls.Add(editor);
        }

        private Panel connectionPanel;
        private Panel objectsPanel;
        private LookUpEdit dbmsLookUpEdit;
        private TextEdit hostTextEdit;
        private LookUpEdit authenticationLookUpEdit;
        private TextEdit databaseNameTextEdit;
        private TextEdit sqlServerLoginTextEdit;
        private TextEdit sqlServerPasswordTextEdit;
        private CheckEdit sqlServerSavePasswordCheckEdit;
        private TextEdit portTextEdit;
        private TextEdit serviceNameTextEdit;
        private TextEdit oracleLoginTextEdit;
        private TextEdit oraclePasswordTextEdit;
        private CheckEdit useDifferentSchemaCheckEdit;
        private TextEdit schemaTextEdit;
        private CheckEdit oracleSavePasswordCheckEdit;
        private LayoutControl groupsLayoutControl;
        private LayoutControlItem sqlServerLayoutControlItem;
        private LayoutControlItem oracleLayoutControlItem;
        private SimpleButton testConnectionButton;
        private SimpleButton connectButton;
        private SimpleButton connectionCancelButton;
        private TextEdit filterTextEdit;
        private SimpleButton refreshButton;
        private CheckEdit showIgnoredCheckEdit;
        private GridControl objectsGridControl;
        private GridView objectsGridView;
        private RepositoryItemCheckEdit checkRepositoryItem;
        private SimpleButton ignoreButton;
        private SimpleButton stopIgnoringButton;
        private ProgressBarControl progressBarControl;
        private LabelControl progressLabelControl;
        private SimpleButton importButton;
        private SimpleButton closeButton;
    }
}
