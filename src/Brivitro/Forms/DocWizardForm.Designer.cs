namespace Brivitro.Forms
{
    partial class DocWizardForm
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

        private void InitializeComponent()
        {
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.modulesWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.modulesCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.withoutModuleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sectionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.sectionsTreeView = new System.Windows.Forms.TreeView();
            this.formatWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.formatRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.fileWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.directoryLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.directoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.directorySimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.fileNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.modulesWizardPage.SuspendLayout();
            this.sectionsWizardPage.SuspendLayout();
            this.formatWizardPage.SuspendLayout();
            this.fileWizardPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.modulesWizardPage);
            this.wizardControl.Controls.Add(this.sectionsWizardPage);
            this.wizardControl.Controls.Add(this.formatWizardPage);
            this.wizardControl.Controls.Add(this.fileWizardPage);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.modulesWizardPage,
            this.sectionsWizardPage,
            this.formatWizardPage,
            this.fileWizardPage,
            this.completionWizardPage});
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_NextClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            // 
            // modulesWizardPage
            // 
            this.modulesWizardPage.Controls.Add(this.modulesCheckedListBox);
            this.modulesWizardPage.Controls.Add(this.withoutModuleCheckEdit);
            this.modulesWizardPage.DescriptionText = "Choose the modules to document.";
            this.modulesWizardPage.Name = "modulesWizardPage";
            this.modulesWizardPage.Text = "Modules";
            // 
            // modulesCheckedListBox
            // 
            this.modulesCheckedListBox.CheckOnClick = true;
            this.modulesCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulesCheckedListBox.Name = "modulesCheckedListBox";
            // 
            // withoutModuleCheckEdit
            // 
            this.withoutModuleCheckEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.withoutModuleCheckEdit.Name = "withoutModuleCheckEdit";
            this.withoutModuleCheckEdit.Properties.Caption = "Add the objects that are in no module";
            this.withoutModuleCheckEdit.Size = new System.Drawing.Size(470, 24);
            // 
            // sectionsWizardPage
            // 
            this.sectionsWizardPage.Controls.Add(this.sectionsTreeView);
            this.sectionsWizardPage.DescriptionText = "Choose what the documentation describes.";
            this.sectionsWizardPage.Name = "sectionsWizardPage";
            this.sectionsWizardPage.Text = "Sections";
            // 
            // sectionsTreeView
            // 
            this.sectionsTreeView.CheckBoxes = true;
            this.sectionsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionsTreeView.Name = "sectionsTreeView";
            this.sectionsTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.sectionsTreeView_AfterCheck);
            // 
            // formatWizardPage
            // 
            this.formatWizardPage.Controls.Add(this.formatRadioGroup);
            this.formatWizardPage.DescriptionText = "Choose the format of the file.";
            this.formatWizardPage.Name = "formatWizardPage";
            this.formatWizardPage.Text = "Format";
            // 
            // formatRadioGroup
            // 
            this.formatRadioGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.formatRadioGroup.Name = "formatRadioGroup";
            // 
            // fileWizardPage
            // 
            this.fileWizardPage.Controls.Add(this.directoryLabelControl);
            this.fileWizardPage.Controls.Add(this.directoryTextEdit);
            this.fileWizardPage.Controls.Add(this.directorySimpleButton);
            this.fileWizardPage.Controls.Add(this.fileNameLabelControl);
            this.fileWizardPage.Controls.Add(this.fileNameTextEdit);
            this.fileWizardPage.DescriptionText = "Choose where the documentation is saved.";
            this.fileWizardPage.Name = "fileWizardPage";
            this.fileWizardPage.Text = "File";
            // 
            // directoryLabelControl
            // 
            this.directoryLabelControl.Location = new System.Drawing.Point(0, 8);
            this.directoryLabelControl.Name = "directoryLabelControl";
            this.directoryLabelControl.Size = new System.Drawing.Size(80, 20);
            this.directoryLabelControl.Text = "Directory:";
            // 
            // directoryTextEdit
            // 
            this.directoryTextEdit.Location = new System.Drawing.Point(86, 6);
            this.directoryTextEdit.Name = "directoryTextEdit";
            this.directoryTextEdit.Size = new System.Drawing.Size(340, 20);
            // 
            // directorySimpleButton
            // 
            this.directorySimpleButton.Location = new System.Drawing.Point(432, 5);
            this.directorySimpleButton.Name = "directorySimpleButton";
            this.directorySimpleButton.Size = new System.Drawing.Size(38, 22);
            this.directorySimpleButton.Text = "...";
            this.directorySimpleButton.Click += new System.EventHandler(this.directorySimpleButton_Click);
            // 
            // fileNameLabelControl
            // 
            this.fileNameLabelControl.Location = new System.Drawing.Point(0, 40);
            this.fileNameLabelControl.Name = "fileNameLabelControl";
            this.fileNameLabelControl.Size = new System.Drawing.Size(80, 20);
            this.fileNameLabelControl.Text = "File name:";
            // 
            // fileNameTextEdit
            // 
            this.fileNameTextEdit.Location = new System.Drawing.Point(86, 38);
            this.fileNameTextEdit.Name = "fileNameTextEdit";
            this.fileNameTextEdit.Size = new System.Drawing.Size(340, 20);
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.FinishText = "The documentation is ready to be generated.";
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.ProceedText = "To generate it, click Finish";
            this.completionWizardPage.Text = "Generate the documentation";
            // 
            // DocWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 380);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Documentation";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.modulesWizardPage.ResumeLayout(false);
            this.sectionsWizardPage.ResumeLayout(false);
            this.formatWizardPage.ResumeLayout(false);
            this.fileWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WizardPage modulesWizardPage;
        private System.Windows.Forms.CheckedListBox modulesCheckedListBox;
        private DevExpress.XtraEditors.CheckEdit withoutModuleCheckEdit;
        private DevExpress.XtraWizard.WizardPage sectionsWizardPage;
        private System.Windows.Forms.TreeView sectionsTreeView;
        private DevExpress.XtraWizard.WizardPage formatWizardPage;
        private DevExpress.XtraEditors.RadioGroup formatRadioGroup;
        private DevExpress.XtraWizard.WizardPage fileWizardPage;
        private DevExpress.XtraEditors.LabelControl directoryLabelControl;
        private DevExpress.XtraEditors.TextEdit directoryTextEdit;
        private DevExpress.XtraEditors.SimpleButton directorySimpleButton;
        private DevExpress.XtraEditors.LabelControl fileNameLabelControl;
        private DevExpress.XtraEditors.TextEdit fileNameTextEdit;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
