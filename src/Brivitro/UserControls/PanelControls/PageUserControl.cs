/*
 * Builds the shared frame of an object editor page in code: a bold header, then tabs whose first
 * tab stacks the details grid, a "Description" caption and the HTML editor. Derived pages add rows
 * with AddDetail, fill the editors inside LoadPage so that no change event counts as an edit, and
 * mark tabs through SetPageAsModified. While saving, they report a step count once and then each
 * finished step through the two events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Brivitro.Classes;
using Brivitro.Data.EventArgsDef;
using Brivitro.MenuTree;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// What the editor pages of a database, module, view, procedure and function share: a header,
    /// tabs whose first one holds the object's details, its title and its description, the page's
    /// unsaved-changes marker and the saving-progress events.
    /// </summary>
    public abstract class PageUserControl : UserControl
    {
        public event EventHandler InitializeSavingProgressBarEvent;
        public event EventHandler UpdateSavingProgressEvent;

        public Edit Edit { get; private set; }

        protected LabelControl headerLabel;
        protected XtraTabControl pageXtraTabControl;
        protected XtraTabPage descriptionXtraTabPage;
        protected TableLayoutPanel detailsTableLayoutPanel;
        protected TextEdit titleTextEdit;
        protected HtmlUserControl descriptionHtmlUserControl;

        /// <summary>
        /// True while SetParameters fills the editors, so their change events mark nothing.
        /// </summary>
        protected bool isLoading;

        protected PageUserControl(string typeName)
        {
            // Created first, so Edit is set before any editor whose change handler passes it on
            // exists.
            Edit = new Edit();
            InitializeComponent(typeName);
        }

        /// <summary>
        /// Docked controls are laid out from the last added back to the first. Adding the Fill
        /// controls first therefore lets the details and then the caption take the top of the tab,
        /// and the header take the top of the page, while the HTML editor and the tabs fill what is
        /// left.
        /// </summary>
        private void InitializeComponent(string typeName)
        {
            headerLabel = new LabelControl();
            pageXtraTabControl = new XtraTabControl();
            descriptionXtraTabPage = new XtraTabPage();
            detailsTableLayoutPanel = new TableLayoutPanel();
            titleTextEdit = new TextEdit();
            descriptionHtmlUserControl = new HtmlUserControl();
            Label descriptionLabel = new Label();
            headerLabel.Name = "headerLabel";
            pageXtraTabControl.Name = "pageXtraTabControl";
            titleTextEdit.Name = "titleTextEdit";
            detailsTableLayoutPanel.Name = "detailsTableLayoutPanel";
            descriptionHtmlUserControl.Name = "descriptionHtmlUserControl";

            headerLabel.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            headerLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            headerLabel.Dock = DockStyle.Top;
            headerLabel.Padding = new Padding(4);
            headerLabel.Text = typeName + ":";

            detailsTableLayoutPanel.AutoSize = true;
            detailsTableLayoutPanel.ColumnCount = 2;
            detailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            detailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            detailsTableLayoutPanel.Dock = DockStyle.Top;
            detailsTableLayoutPanel.Padding = new Padding(8, 8, 8, 0);
            titleTextEdit.Width = 250;
            titleTextEdit.EditValueChanged += (sender, e) => SetDescriptionPageAsModified();

            descriptionLabel.Dock = DockStyle.Top;
            descriptionLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            descriptionLabel.Padding = new Padding(10, 6, 0, 0);
            descriptionLabel.Height = 26;
            descriptionLabel.Text = "Description";
            descriptionHtmlUserControl.Dock = DockStyle.Fill;
            descriptionHtmlUserControl.Padding = new Padding(10, 0, 10, 10);
            descriptionHtmlUserControl.HtmlChanged += (sender, e) => SetDescriptionPageAsModified();

            descriptionXtraTabPage.Text = typeName;
            descriptionXtraTabPage.Controls.Add(descriptionHtmlUserControl);
            descriptionXtraTabPage.Controls.Add(descriptionLabel);
            descriptionXtraTabPage.Controls.Add(detailsTableLayoutPanel);
            pageXtraTabControl.Dock = DockStyle.Fill;
            pageXtraTabControl.TabPages.Add(descriptionXtraTabPage);

            Controls.Add(pageXtraTabControl);
            Controls.Add(headerLabel);
            Size = new Size(880, 570);
        }

        /// <summary>
        /// Adds a row to the details above the description; a caption alone gets a label for its
        /// value, which is returned.
        /// </summary>
        protected Control AddDetail(string caption, Control value = null)
        {
            Label captionLabel = new Label { Text = caption, AutoSize = true, Font = new Font("Tahoma", 8.25F, FontStyle.Bold), Margin = new Padding(3, 6, 3, 3) };
            value = value ?? new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
            // Grows the grid by one row and puts both controls in it. Starting from 0 rows, the
            // first call makes RowCount 1 and fills row 0, and the next call fills row 1.
            detailsTableLayoutPanel.RowCount++;
            detailsTableLayoutPanel.Controls.Add(captionLabel, 0, detailsTableLayoutPanel.RowCount - 1);
            detailsTableLayoutPanel.Controls.Add(value, 1, detailsTableLayoutPanel.RowCount - 1);
            return value;
        }

        protected void SetDescriptionPageAsModified()
        {
            SetPageAsModified(descriptionXtraTabPage);
        }

        protected void SetPageAsModified(XtraTabPage page)
        {
            // Change events raised while LoadPage runs are ignored here, so filling the editors
            // never marks a tab.
            if (!isLoading)
                CommonFunctionsPanels.SetTabPageTitle(true, page, Edit);
        }

        /// <summary>
        /// Fills the page through the load action without marking anything edited, and starts it
        /// unchanged.
        /// </summary>
        protected void LoadPage(Action load)
        {
            isLoading = true;
            try
            {
                // Runs with isLoading already set. Every tab title is then reset and Edit cleared,
                // so the page starts unchanged whatever load touched.
                load();
                foreach (XtraTabPage page in pageXtraTabControl.TabPages)
                    CommonFunctionsPanels.SetTabPageTitle(false, page);
                Edit.SetUnchanged();
            }
            finally
            {
                // In finally, so an exception in load does not leave the page ignoring every later
                // edit.
                isLoading = false;
            }
        }

        protected static string FormatDate(object date)
        {
            // Anything that is not a DateTime, such as a database null, gives an empty string.
            return date is DateTime ? ((DateTime)date).ToString("yyyy-MM-dd HH:mm") : string.Empty;
        }

        protected void InitializeSavingProgress(int steps)
        {
            // Raised only when someone listens; the event args carry the step count.
            if (InitializeSavingProgressBarEvent != null)
                InitializeSavingProgressBarEvent(this, new InitializeSavingProgressEventArgs(steps));
        }

        protected void UpdateSavingProgress()
        {
            if (UpdateSavingProgressEvent != null)
                UpdateSavingProgressEvent(this, EventArgs.Empty);
        }

        public abstract void SetParameters(DBTreeNode node);

        /// <summary>
        /// Stores the page's changes; true when every part was stored.
        /// </summary>
        public abstract bool Save();
    }
}
