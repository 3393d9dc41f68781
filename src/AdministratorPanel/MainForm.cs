/*
 * Shows every enabled SQL or Windows server login, joined to its row in the licenses table, in a
 * read-only grid. The connection string and database name come in through the constructor, and
 * LoadUsers uses them to fill licensesList, the one list the grid shows. The add, edit and
 * double-click actions each open EditForm modally, passing the same connection string, database
 * name, grid view and list so that its changes appear in this grid. Refresh runs LoadUsers again
 * and redraws the grid, and closing this form ends the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using AdministratorPanel.Helpers;
using CustomMessageBox;
using AdministratorPanel.Forms;
using System.Data.SqlClient;

namespace AdministratorPanel
{
    /// <summary>
    /// Lists server logins joined to their license rows. Rows whose IsActive is false are greyed by
    /// the format condition set up in InitializeComponent.
    /// </summary>
    public class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The key column of each loaded row is compared with this value, and the result becomes
        /// the last LicenseDB argument. Taking the value from EditForm keeps both forms matching
        /// the same key.
        /// </summary>
        private const string FREE_KEY = EditForm.FREE_KEY;
        private const string SECOND_FREE = "SECOND_FREE_LICENSE_KEY_PLACEHOLDER";

        /// <summary>
        /// This is passed as given to every SqlConnection, to each IsUserActive call and to each
        /// EditForm.
        /// </summary>
        private string connectionString;
        private string databaseName;
        /// <summary>
        /// The grid, LoadUsers and every EditForm all work on this same instance. Replacing it
        /// instead of clearing it would leave the grid bound to the old list.
        /// </summary>
        private BindingList<DataClasses.LicenseDB> licensesList;

        private BindingSource licenseDBBindingSource;
        private DevExpress.XtraGrid.GridControl usersGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView usersGridView;
        private GridColumn colLogin;
        private GridColumn colPass;
        private GridColumn colKey;
        private GridColumn colLicenseType;
        private GridColumn colHost;
        private GridColumn colHost2;
        private GridColumn colHost1LastLogin;
        private GridColumn colHost2LastLogin;
        private GridColumn colIsActive;
        private RepositoryItemCheckEdit isActiveRepositoryItemCheckEdit;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem gridLayoutControlItem;
        private GridColumn colName;
        private MetadataEditor.Ribbon_Control.RibbonWithInfoControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage mainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup usersRibbonPageGroup;
        private BarButtonItem addBarButtonItem;
        private BarButtonItem editBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup infoRibbonPageGroup;
        private BarButtonItem aboutBarButtonItem;
        private BarButtonItem refreshBarButtonItem;
        private IContainer components = null;
        
        public MainForm(string connectionString, string databaseName)
        {
            // InitializeComponent must run first because it creates usersGrid, which the
            // constructor binds to the list below.
            InitializeComponent();

            this.connectionString = connectionString;
            this.databaseName = databaseName;
            this.licensesList = new BindingList<DataClasses.LicenseDB>();
            // The grid is rebound to this list, replacing the designer's BindingSource, so
            // EditForm can add or change rows through the same list the grid shows.
            this.usersGrid.DataSource = this.licensesList;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The result is ignored. On failure the grid opens empty after the error message.
            LoadUsers();

            // Column widths are fitted after the rows are loaded, so they follow the data and not
            // only the headers.
            this.usersGridView.BestFitColumns();
        }

        /// <summary>
        /// Returns true when all rows were read, or false after showing the error. Rows added
        /// before a failure stay in the list.
        /// </summary>
        private bool LoadUsers()
        {
            try
            {
                // Clearing first means a failed load leaves the grid empty instead of showing
                // stale rows.
                this.licensesList.Clear();

                // The using block closes the connection even when a read throws, and control then
                // goes to the catch below.
                using (SqlConnection connection = new SqlConnection(this.connectionString))
                {
                    connection.Open();
                    // The left join keeps logins with no licenses row, so their key and host
                    // columns come back as DBNull and ToString turns them into empty strings. Both
                    // sides are cast to database_default so the join works when master and the
                    // current database use different collations.
                    string query = @"select p.name, user_name, [password], [key], host, host2, host1_last_login, host2_last_login
                                                from sys.server_principals p, master.sys.syslogins s left join licenses l on s.name collate database_default = l.[login] collate database_default
                                                where p.name = s.name and p.name not like 'nt service\%' and p.name not like '%nt%\system'
                                                and type in ('S', 'U') and is_disabled = 0";

                    using (SqlCommand dbCommand = new SqlCommand(query, connection))
                    {
                        SqlDataReader reader = dbCommand.ExecuteReader();

                        // Each row makes its own IsUserActive call with the login name, so loading
                        // time grows with the number of logins.
                        while (reader.Read())
                        {
                            // Each row takes the eight query columns in select order, then the
                            // IsUserActive result, then false, then whether the key equals
                            // FREE_KEY; reordering the select list shifts every field.
                            this.licensesList.Add(new DataClasses.LicenseDB(
                                reader[0].ToString(),
                                reader[1].ToString(),
                                reader[2].ToString(),
                                reader[3].ToString(),
                                reader[4].ToString(),
                                reader[5].ToString(),
                                reader[6].ToString(),
                                reader[7].ToString(),
                                LicenseHelper.IsUserActive(this.connectionString, reader[0].ToString(), this.databaseName),
                                false,
                                reader[3].ToString().Equals(FREE_KEY)));
                        }
                    }
                }

                // Returning true lets callers tell a full load from a failed one, although the
                // callers shown here do not check it.
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to load users from database\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns null when the focused handle gives no LicenseDB row, for example in an empty
        /// grid. The edit button then shows a message.
        /// </summary>
        private AdministratorPanel.DataClasses.LicenseDB GetSelectedRow()
        {
            var row = this.usersGridView.GetRow(this.usersGridView.FocusedRowHandle) as AdministratorPanel.DataClasses.LicenseDB;
            if (row == null)
                return null;

            // Single throws if no element or more than one element matches, so this depends on how
            // LicenseDB defines Equals.
            return this.licensesList.Single(x => x.Equals(row));
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this form ends the whole application, including any About windows opened
            // without an owner.
            Application.Exit();
        }

        private void usersGridView_DoubleClick(object sender, EventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // MousePosition is in screen coordinates, and CalcHitInfo expects the grid's client
            // coordinates, so the point is converted first.
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            var info = view.CalcHitInfo(pt);
            // Only double-clicks on a row open the editor, so header and empty-area clicks are
            // ignored.
            if (info.InRow || info.InRowCell)
            {
                var row = this.usersGridView.GetRow(info.RowHandle) as AdministratorPanel.DataClasses.LicenseDB;
                // ShowDialog blocks until EditForm closes. EditForm gets the view and the shared
                // list so it can update the row the grid shows.
                new EditForm(this.connectionString, this.databaseName, this.usersGridView, this.licensesList, row).ShowDialog();
            }
        }

        private void addBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null row tells EditForm to create a new user instead of editing one.
            new EditForm(this.connectionString, this.databaseName, this.usersGridView, this.licensesList, null).ShowDialog();
        }

        private void editBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Editing from the ribbon uses the focused row, while a double-click uses the row
            // under the mouse.
            AdministratorPanel.DataClasses.LicenseDB row = this.GetSelectedRow();
            if (row != null)
                new EditForm(this.connectionString, this.databaseName, this.usersGridView, this.licensesList, row).ShowDialog();
            else
                CustomMessageBoxForm.Show("Select user to edit", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void aboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            MetadataEditor.Forms.AboutForm about = new MetadataEditor.Forms.AboutForm();
            // Show is modeless, so each click opens another About window.
            about.Show();
        }

        private void refreshBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The refresh calls below run even when LoadUsers fails, so the grid is redrawn empty
            // in that case.
            LoadUsers();

            // The list was changed in place, so the grid's data source and view are refreshed
            // before the columns are refitted to the new values.
            this.usersGrid.Refresh();
            this.usersGrid.RefreshDataSource();
            this.usersGridView.RefreshData();
            this.usersGridView.BestFitColumns();
        }

        /// <summary>
        /// The components container holds licenseDBBindingSource, so disposing it releases the
        /// binding source as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column binds to the LicenseDB property named in its FieldName, so renaming a
        /// property needs the matching FieldName changed too. Password and Key have no Visible
        /// setting and stay hidden. Rows are sorted by login, and the grid cannot be edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.colIsActive = new GridColumn();
            this.isActiveRepositoryItemCheckEdit = new RepositoryItemCheckEdit();
            this.licenseDBBindingSource = new BindingSource(this.components);
            this.usersGrid = new DevExpress.XtraGrid.GridControl();
            this.usersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLogin = new GridColumn();
            this.colName = new GridColumn();
            this.colPass = new GridColumn();
            this.colKey = new GridColumn();
            this.colLicenseType = new GridColumn();
            this.colHost = new GridColumn();
            this.colHost2 = new GridColumn();
            this.colHost1LastLogin = new GridColumn();
            this.colHost2LastLogin = new GridColumn();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbonControl = new MetadataEditor.Ribbon_Control.RibbonWithInfoControl();
            this.addBarButtonItem = new BarButtonItem();
            this.editBarButtonItem = new BarButtonItem();
            this.aboutBarButtonItem = new BarButtonItem();
            this.refreshBarButtonItem = new BarButtonItem();
            this.mainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.usersRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.infoRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((ISupportInitialize)(this.isActiveRepositoryItemCheckEdit)).BeginInit();
            ((ISupportInitialize)(this.licenseDBBindingSource)).BeginInit();
            ((ISupportInitialize)(this.usersGrid)).BeginInit();
            ((ISupportInitialize)(this.usersGridView)).BeginInit();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((ISupportInitialize)(this.gridLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.ribbonControl)).BeginInit();
            this.SuspendLayout();
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "Is Brivitro user";
            this.colIsActive.ColumnEdit = this.isActiveRepositoryItemCheckEdit;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.Visible = true;
            this.colIsActive.VisibleIndex = 2;
            this.colIsActive.Width = 102;
            // 
            // isActiveRepositoryItemCheckEdit
            // 
            this.isActiveRepositoryItemCheckEdit.AutoHeight = false;
            this.isActiveRepositoryItemCheckEdit.Caption = "Check";
            this.isActiveRepositoryItemCheckEdit.Name = "isActiveRepositoryItemCheckEdit";
            // 
            // licenseDBBindingSource
            // 
            this.licenseDBBindingSource.DataSource = typeof(AdministratorPanel.DataClasses.LicenseDB);
            // 
            // usersGrid
            // 
            this.usersGrid.Cursor = Cursors.Default;
            this.usersGrid.DataSource = this.licenseDBBindingSource;
            this.usersGrid.Location = new Point(2, 2);
            this.usersGrid.MainView = this.usersGridView;
            this.usersGrid.Margin = new Padding(0);
            this.usersGrid.Name = "usersGrid";
            this.usersGrid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.isActiveRepositoryItemCheckEdit});
            this.usersGrid.Size = new Size(925, 391);
            this.usersGrid.TabIndex = 0;
            this.usersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.usersGridView});
            // 
            // usersGridView
            // 
            this.usersGridView.Appearance.SelectedRow.BackColor = Color.FromArgb(181, 201, 232);
            this.usersGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.usersGridView.Columns.AddRange(new GridColumn[] {
            this.colLogin,
            this.colName,
            this.colPass,
            this.colKey,
            this.colLicenseType,
            this.colHost,
            this.colHost2,
            this.colHost1LastLogin,
            this.colHost2LastLogin,
            this.colIsActive});
            styleFormatCondition1.Appearance.BackColor = Color.FromArgb(233, 233, 233);
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colIsActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = false;
            this.usersGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.usersGridView.GridControl = this.usersGrid;
            this.usersGridView.Name = "usersGridView";
            this.usersGridView.OptionsBehavior.Editable = false;
            this.usersGridView.OptionsBehavior.ReadOnly = true;
            this.usersGridView.OptionsCustomization.AllowFilter = false;
            this.usersGridView.OptionsMenu.EnableColumnMenu = false;
            this.usersGridView.OptionsView.ColumnAutoWidth = false;
            this.usersGridView.OptionsView.ShowGroupPanel = false;
            this.usersGridView.OptionsView.ShowViewCaption = true;
            this.usersGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colLogin, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.usersGridView.ViewCaption = "Server logins";
            this.usersGridView.DoubleClick += new EventHandler(this.usersGridView_DoubleClick);
            // 
            // colLogin
            // 
            this.colLogin.Caption = "Login";
            this.colLogin.FieldName = "Login";
            this.colLogin.Name = "colLogin";
            this.colLogin.Visible = true;
            this.colLogin.VisibleIndex = 0;
            this.colLogin.Width = 74;
            // 
            // colName
            // 
            this.colName.Caption = "Full name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 141;
            // 
            // colPass
            // 
            this.colPass.Caption = "Password";
            this.colPass.FieldName = "HiddenPass";
            this.colPass.Name = "colPass";
            this.colPass.Width = 74;
            // 
            // colKey
            // 
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            // 
            // colLicenseType
            // 
            this.colLicenseType.Caption = "License type";
            this.colLicenseType.FieldName = "LicenseType";
            this.colLicenseType.Name = "colLicenseType";
            this.colLicenseType.Visible = true;
            this.colLicenseType.VisibleIndex = 3;
            this.colLicenseType.Width = 81;
            // 
            // colHost
            // 
            this.colHost.Caption = "Host #1";
            this.colHost.FieldName = "Host";
            this.colHost.Name = "colHost";
            this.colHost.Visible = true;
            this.colHost.VisibleIndex = 4;
            this.colHost.Width = 81;
            // 
            // colHost2
            // 
            this.colHost2.Caption = "Host #2";
            this.colHost2.FieldName = "Host2";
            this.colHost2.Name = "colHost2";
            this.colHost2.Visible = true;
            this.colHost2.VisibleIndex = 6;
            this.colHost2.Width = 81;
            // 
            // colHost1LastLogin
            // 
            this.colHost1LastLogin.Caption = "Host #1 last login";
            this.colHost1LastLogin.DisplayFormat.FormatString = "g";
            this.colHost1LastLogin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colHost1LastLogin.FieldName = "Host1LastLogin";
            this.colHost1LastLogin.Name = "colHost1LastLogin";
            this.colHost1LastLogin.Visible = true;
            this.colHost1LastLogin.VisibleIndex = 5;
            this.colHost1LastLogin.Width = 96;
            // 
            // colHost2LastLogin
            // 
            this.colHost2LastLogin.Caption = "Host #2 last login";
            this.colHost2LastLogin.DisplayFormat.FormatString = "g";
            this.colHost2LastLogin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colHost2LastLogin.FieldName = "Host2LastLogin";
            this.colHost2LastLogin.Name = "colHost2LastLogin";
            this.colHost2LastLogin.Visible = true;
            this.colHost2LastLogin.VisibleIndex = 7;
            this.colHost2LastLogin.Width = 100;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.usersGrid);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 96);
            this.layoutControl.Margin = new Padding(0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(262, 313, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(929, 395);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLayoutControlItem});
            this.layoutControlGroup.Location = new Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new Size(929, 395);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // gridLayoutControlItem
            // 
            this.gridLayoutControlItem.Control = this.usersGrid;
            this.gridLayoutControlItem.CustomizationFormText = "gridLayoutControlItem";
            this.gridLayoutControlItem.Location = new Point(0, 0);
            this.gridLayoutControlItem.Name = "gridLayoutControlItem";
            this.gridLayoutControlItem.Size = new Size(929, 395);
            this.gridLayoutControlItem.Text = "gridLayoutControlItem";
            this.gridLayoutControlItem.TextSize = new Size(0, 0);
            this.gridLayoutControlItem.TextToControlDistance = 0;
            this.gridLayoutControlItem.TextVisible = false;
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.addBarButtonItem,
            this.editBarButtonItem,
            this.aboutBarButtonItem,
            this.refreshBarButtonItem});
            this.ribbonControl.Location = new Point(0, 0);
            this.ribbonControl.Margin = new Padding(0);
            this.ribbonControl.MaxItemId = 6;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.mainRibbonPage});
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowCategoryInCaption = false;
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new Size(929, 96);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // addBarButtonItem
            // 
            this.addBarButtonItem.Caption = "Add user";
            this.addBarButtonItem.Glyph = Resources.add_16;
            this.addBarButtonItem.Id = 1;
            this.addBarButtonItem.LargeGlyph = Resources.add_32;
            this.addBarButtonItem.Name = "addBarButtonItem";
            this.addBarButtonItem.ItemClick += new ItemClickEventHandler(this.addBarButtonItem_ItemClick);
            // 
            // editBarButtonItem
            // 
            this.editBarButtonItem.Caption = "Edit user";
            this.editBarButtonItem.Glyph = Resources.edit_16;
            this.editBarButtonItem.Id = 2;
            this.editBarButtonItem.LargeGlyph = Resources.edit_32;
            this.editBarButtonItem.Name = "editBarButtonItem";
            this.editBarButtonItem.ItemClick += new ItemClickEventHandler(this.editBarButtonItem_ItemClick);
            // 
            // aboutBarButtonItem
            // 
            this.aboutBarButtonItem.Caption = "About";
            this.aboutBarButtonItem.Glyph = Resources.about_16;
            this.aboutBarButtonItem.Id = 4;
            this.aboutBarButtonItem.LargeGlyph = Resources.about_32;
            this.aboutBarButtonItem.Name = "aboutBarButtonItem";
            this.aboutBarButtonItem.ItemClick += new ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
            // 
            // refreshBarButtonItem
            // 
            this.refreshBarButtonItem.Caption = "Refresh";
            this.refreshBarButtonItem.Glyph = Resources.refresh_16;
            this.refreshBarButtonItem.Id = 5;
            this.refreshBarButtonItem.LargeGlyph = Resources.refresh_32;
            this.refreshBarButtonItem.Name = "refreshBarButtonItem";
            this.refreshBarButtonItem.ItemClick += new ItemClickEventHandler(this.refreshBarButtonItem_ItemClick);
            // 
            // mainRibbonPage
            // 
            this.mainRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.usersRibbonPageGroup,
            this.infoRibbonPageGroup});
            this.mainRibbonPage.Name = "mainRibbonPage";
            this.mainRibbonPage.Text = "ribbonPage1";
            // 
            // usersRibbonPageGroup
            // 
            this.usersRibbonPageGroup.AllowTextClipping = false;
            this.usersRibbonPageGroup.ItemLinks.Add(this.addBarButtonItem);
            this.usersRibbonPageGroup.ItemLinks.Add(this.editBarButtonItem);
            this.usersRibbonPageGroup.ItemLinks.Add(this.refreshBarButtonItem);
            this.usersRibbonPageGroup.Name = "usersRibbonPageGroup";
            this.usersRibbonPageGroup.Text = "Users";
            // 
            // infoRibbonPageGroup
            // 
            this.infoRibbonPageGroup.AllowTextClipping = false;
            this.infoRibbonPageGroup.ItemLinks.Add(this.aboutBarButtonItem);
            this.infoRibbonPageGroup.Name = "infoRibbonPageGroup";
            this.infoRibbonPageGroup.Tag = "";
            this.infoRibbonPageGroup.Text = "Info";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(929, 491);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.ribbonControl);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Brivitro Administration Console";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new EventHandler(this.MainForm_Load);
            ((ISupportInitialize)(this.isActiveRepositoryItemCheckEdit)).EndInit();
            ((ISupportInitialize)(this.licenseDBBindingSource)).EndInit();
            ((ISupportInitialize)(this.usersGrid)).EndInit();
            ((ISupportInitialize)(this.usersGridView)).EndInit();
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((ISupportInitialize)(this.gridLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.ribbonControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
