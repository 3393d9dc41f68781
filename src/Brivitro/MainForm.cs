/*
 * Builds the editor window in code: a metadata editor filling the client area, a hidden progress
 * bar at the bottom, and a single ribbon page whose buttons forward to the editor's methods. The
 * window handles three events from the editor: a selection change enables or disables buttons, and
 * the two saving events size and then step the progress bar. The loadData flag given to the
 * constructor decides three things: whether the editor fills itself, whether the info captions are
 * set, and whether the synchronization form may open on first showing. Closing is vetoed when the
 * editor's unsaved-changes check says to stay.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Brivitro.Classes;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.Properties;
using Brivitro.Ribbon_Control;
using Brivitro.UserControls.WindowControls;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro
{
    /// <summary>
    /// The editor's window: the repository tree and the open page, under a ribbon whose buttons act
    /// on the focused node, with the user, licence and version on its right, and the saving
    /// progress at the bottom.
    /// </summary>
    public class MainForm : XtraForm
    {
        private readonly bool loadData;
        private MetadataEditorUserControl metadataEditorUserControl;
        private RibbonWithInfoControl ribbonControl;
        private ProgressBarControl savingProgressBarControl;

        private BarButtonItem addDatabaseBarButtonItem;
        private BarButtonItem synchronizeBarButtonItem;
        private BarButtonItem refreshBarButtonItem;
        private BarButtonItem deleteBarButtonItem;
        private BarButtonItem addModuleBarButtonItem;
        private BarButtonItem saveBarButtonItem;
        private BarButtonItem docCreatorBarButtonItem;
        private BarButtonItem docReportBarButtonItem;
        private BarButtonItem xmlBarButtonItem;
        private BarButtonItem excelBarButtonItem;
        private BarButtonItem excelFormBarButtonItem;
        private BarButtonItem userBarButtonItem;
        private BarButtonItem licenceBarButtonItem;
        private BarButtonItem versionBarButtonItem;

        /// <summary>
        /// With loadData false the window is only built, not filled from the repository (the
        /// warm-up done while the user logs in).
        /// </summary>
        public MainForm(bool loadData)
        {
            // This must be assigned before InitializeComponent, which passes it to the editor
            // control.
            this.loadData = loadData;
            InitializeComponent();
            if (loadData)
                ShowInfo();
        }

        /// <summary>
        /// The editor is added first and the ribbon last because Windows Forms docks the last-added
        /// control first. The ribbon and the progress bar therefore take their edges before the
        /// editor fills what is left. The three Info buttons get no click handler and only show
        /// captions.
        /// </summary>
        private void InitializeComponent()
        {
            metadataEditorUserControl = new MetadataEditorUserControl(loadData);
            metadataEditorUserControl.Name = "metadataEditorUserControl";
            metadataEditorUserControl.Dock = DockStyle.Fill;
            metadataEditorUserControl.SelectedObjectChanged += metadataEditorUserControl_SelectedObjectChanged;
            metadataEditorUserControl.InitializeSavingProgressBarEvent += metadataEditorUserControl_InitializeSavingProgressBarEvent;
            metadataEditorUserControl.UpdateSavingProgressEvent += metadataEditorUserControl_UpdateSavingProgressEvent;

            savingProgressBarControl = new ProgressBarControl { Name = "savingProgressBarControl", Dock = DockStyle.Bottom, Height = 14, Visible = false };
            savingProgressBarControl.Properties.Step = 1;

            ribbonControl = new RibbonWithInfoControl { Name = "ribbonControl" };
            ribbonControl.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
            RibbonPage homeRibbonPage = new RibbonPage { Name = "homeRibbonPage", Text = "Home" };
            homeRibbonPage.Groups.AddRange(new[] {
                Group("Repository", null,
                    addDatabaseBarButtonItem = Button("Add database", (s, e) => metadataEditorUserControl.AddDatabase()),
                    synchronizeBarButtonItem = Button("Import objects", (s, e) => metadataEditorUserControl.Synchronize()),
                    refreshBarButtonItem = Button("Refresh", (s, e) => metadataEditorUserControl.RefreshTree()),
                    deleteBarButtonItem = Button("Remove", (s, e) => metadataEditorUserControl.DeleteDbElement())),
                Group("Modules", null,
                    addModuleBarButtonItem = Button("Add module", (s, e) => metadataEditorUserControl.AddModuleFromRibbon())),
                Group("Edit", null,
                    saveBarButtonItem = Button("Save", (s, e) => metadataEditorUserControl.Save())),
                Group("Documentation", null,
                    docCreatorBarButtonItem = Button("Documentation", (s, e) => metadataEditorUserControl.ShowDocCreator()),
                    docReportBarButtonItem = Button("Report", (s, e) => metadataEditorUserControl.ShowDocXtraReportForm())),
                Group("Export", null,
                    xmlBarButtonItem = Button("XML", (s, e) => metadataEditorUserControl.ExportToXml()),
                    excelBarButtonItem = Button("Excel", (s, e) => metadataEditorUserControl.ExportToExcel()),
                    excelFormBarButtonItem = Button("Excel...", (s, e) => metadataEditorUserControl.ExportToExcelForm())),
                Group("Info", "Right",
                    userBarButtonItem = Button("User", null),
                    licenceBarButtonItem = Button("Licence", null),
                    versionBarButtonItem = Button("Version", null)) });
            ribbonControl.Pages.Add(homeRibbonPage);

            Controls.Add(metadataEditorUserControl);
            Controls.Add(savingProgressBarControl);
            Controls.Add(ribbonControl);
            Name = "MainForm";
            Text = "Brivitro";
            ClientSize = new System.Drawing.Size(1100, 650);
            StartPosition = FormStartPosition.CenterScreen;
            Shown += MainForm_Shown;
            FormClosing += MainForm_FormClosing;
        }

        /// <summary>
        /// Each item takes the next value of the ribbon's MaxItemId as its id and advances that
        /// counter. Its name is the caption without spaces and dots, so "Import objects" becomes
        /// "ImportobjectsBarButtonItem". A null handler leaves the item caption-only.
        /// </summary>
        private BarButtonItem Button(string caption, ItemClickEventHandler itemClick)
        {
            BarButtonItem item = new BarButtonItem { Caption = caption, Name = caption.Replace(" ", "").Replace(".", "") + "BarButtonItem", Id = ++ribbonControl.MaxItemId };
            if (itemClick != null)
                item.ItemClick += itemClick;
            ribbonControl.Items.Add(item);
            return item;
        }

        /// <summary>
        /// The name is the lowercased text plus RibbonPageGroup; for example, "Export" gives
        /// "exportRibbonPageGroup". The tag is stored as given.
        /// </summary>
        private static RibbonPageGroup Group(string text, string tag, params BarItem[] items)
        {
            RibbonPageGroup group = new RibbonPageGroup { Text = text, Name = text.ToLower() + "RibbonPageGroup", Tag = tag };
            group.ItemLinks.AddRange(items);
            return group;
        }

        /// <summary>
        /// The user, the licence's tier and the program's version, on the ribbon's right.
        /// </summary>
        private void ShowInfo()
        {
            // The caption starts from the login, so an empty user name or a failed lookup still
            // shows something.
            string user = LastConnectionInfo.LAST_LOGIN;
            try
            {
                string name = DB.licence.GetUserNameByLogin(LastConnectionInfo.LAST_LOGIN);
                if (!String.IsNullOrEmpty(name))
                    user = name;
            }
            catch (Exception)
            {
                // A login without a licence row shows its login.
            }
            userBarButtonItem.Caption = "User: " + user;
            licenceBarButtonItem.Caption = "Licence: " + LicenseTypeEnum.ConvertToString(Licence.LicenseType);
            // Three settings are joined with dots; for example, 3, 1 and 20 give "Version 3.1.20".
            versionBarButtonItem.Caption = "Version " + Settings.Default.version + "." + Settings.Default.update + "." + Settings.Default.build;
        }

        /// <summary>
        /// The buttons that act on the focused node are enabled for the kinds of node they apply to.
        /// </summary>
        private void metadataEditorUserControl_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Other event args, or a null object type, count as no node, which disables every
            // node-dependent button. Add database and Refresh are never touched here.
            ObjectTypeEventArgs args = e as ObjectTypeEventArgs;
            ObjectType? objectType = args != null ? args.ObjectType : null;
            bool anyNode = objectType.HasValue;
            // Any node that is not one of the three folder kinds, including a database or a
            // module, counts as a page for Remove and Save.
            bool isPage = anyNode && !IsFolder(objectType.Value);
            foreach (BarItem item in new BarItem[] { synchronizeBarButtonItem, docCreatorBarButtonItem, docReportBarButtonItem,
                    xmlBarButtonItem, excelBarButtonItem, excelFormBarButtonItem })
                item.Enabled = anyNode;
            deleteBarButtonItem.Enabled = isPage;
            saveBarButtonItem.Enabled = isPage;
            addModuleBarButtonItem.Enabled = objectType == ObjectType.Folder_Module_In_Database;
        }

        private static bool IsFolder(ObjectType objectType)
        {
            return objectType == ObjectType.Folder_Database || objectType == ObjectType.Folder_Module
                || objectType == ObjectType.Folder_Module_In_Database;
        }

        private void metadataEditorUserControl_InitializeSavingProgressBarEvent(object sender, EventArgs e)
        {
            InitializeSavingProgressEventArgs args = e as InitializeSavingProgressEventArgs;
            // Args of another type set the maximum to 0.
            savingProgressBarControl.Properties.Maximum = args != null ? args.ProgressMax : 0;
            savingProgressBarControl.EditValue = 0;
            savingProgressBarControl.Visible = true;
        }

        private void metadataEditorUserControl_UpdateSavingProgressEvent(object sender, EventArgs e)
        {
            // Step is 1, so each update advances the bar by one. It hides once the value reaches
            // the maximum; with a maximum of 3 that happens on the third update, and with 0 on the
            // first.
            savingProgressBarControl.PerformStep();
            if (savingProgressBarControl.Value >= savingProgressBarControl.Properties.Maximum)
                savingProgressBarControl.Visible = false;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Only the loaded window may open the synchronization form; the warm-up window never
            // does.
            if (loadData)
                metadataEditorUserControl.ShowSynchFormWhenDefaultRepository();
        }

        /// <summary>
        /// Closing asks about unsaved changes; Cancel keeps the window open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result from CheckIfUnsavedChanges vetoes the close.
            if (!metadataEditorUserControl.CheckIfUnsavedChanges())
                e.Cancel = true;
        }
    }
}
