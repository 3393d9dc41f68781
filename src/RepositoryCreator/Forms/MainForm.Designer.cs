namespace RepositoryCreator.Forms
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.loginLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.buyProLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.windowsAuthenticationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.hostLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.customToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.databaseHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.hostHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.connectMessageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.hostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.loginLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.hostTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectMessageLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLayoutEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.hostLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLablelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLayoutEmptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.windowsCheckLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buyProLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLayoutEmptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.progressWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.progressLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.showDetailsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.scriptTextBox = new System.Windows.Forms.TextBox();
            this.progressLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.progressBarProgressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.scriptProgressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.showDetailsProgressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.finishLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.administratorLicenseMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.userCreatedLabel = new DevExpress.XtraEditors.LabelControl();
            this.runBrivitroCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.finishLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.userMessageFinishLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.runFinishLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.administratorMessageFinishLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.errorLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.scriptMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.exceptionsTextBox = new System.Windows.Forms.TextBox();
            this.errorLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.messageErrorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.exceptionsErrorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.userWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.userLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.userNoteLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.newUserNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.newUserConfirmPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.newUserPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.newUserLoginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.loginUserLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordUserLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.confirmPasswordUserLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameUserLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.noteUserLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.userLayoutEmptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.userLayoutEmptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.userLayoutEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.upgradeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.upgradeGrid = new DevExpress.XtraGrid.GridControl();
            this.connectedUserBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.upgradeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.hostUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.loginUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.applicationUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.upgradeMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.messageUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.message2UpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.scriptBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).BeginInit();
            this.loginLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectMessageLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLablelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsCheckLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buyProLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem3)).BeginInit();
            this.progressWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControl)).BeginInit();
            this.progressLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarProgressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptProgressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsProgressLayoutControlItem)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.finishLayoutControl)).BeginInit();
            this.finishLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runBrivitroCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.finishLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMessageFinishLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runFinishLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.administratorMessageFinishLayoutControlItem)).BeginInit();
            this.errorWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControl)).BeginInit();
            this.errorLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageErrorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsErrorLayoutControlItem)).BeginInit();
            this.userWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutControl)).BeginInit();
            this.userLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newUserNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserConfirmPasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserPasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserLoginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginUserLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordUserLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordUserLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameUserLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteUserLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem1)).BeginInit();
            this.upgradeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectedUserBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.message2UpgradeLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.CancelButtonCausesValidation = true;
            this.wizardControl.Controls.Add(this.welcomeWizardPage);
            this.wizardControl.Controls.Add(this.progressWizardPage);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.errorWizardPage);
            this.wizardControl.Controls.Add(this.userWizardPage);
            this.wizardControl.Controls.Add(this.upgradeWizardPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Image = global::Brivitro.Properties.Resources.side_picture;
            this.wizardControl.ImageWidth = 164;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.upgradeWizardPage,
            this.progressWizardPage,
            this.errorWizardPage,
            this.userWizardPage,
            this.completionWizardPage});
            this.wizardControl.Size = new System.Drawing.Size(500, 382);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Controls.Add(this.loginLayoutControl);
            this.welcomeWizardPage.IntroductionText = "Brivitro is designed to store all your documentations in repository which is hosted on SQL Server database. If the repository does not exist Brivitro will create it for you.";
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.ProceedText = "To continue, click Create";
            this.welcomeWizardPage.Size = new System.Drawing.Size(304, 226);
            this.welcomeWizardPage.Text = "Welcome to the Repository Creator";
            // 
            // loginLayoutControl
            // 
            this.loginLayoutControl.AllowCustomizationMenu = false;
            this.loginLayoutControl.BackColor = System.Drawing.Color.Transparent;
            this.loginLayoutControl.Controls.Add(this.buyProLabelControl);
            this.loginLayoutControl.Controls.Add(this.windowsAuthenticationCheckEdit);
            this.loginLayoutControl.Controls.Add(this.passwordLabelControl);
            this.loginLayoutControl.Controls.Add(this.loginLabelControl);
            this.loginLayoutControl.Controls.Add(this.databaseLabelControl);
            this.loginLayoutControl.Controls.Add(this.hostLabelControl);
            this.loginLayoutControl.Controls.Add(this.loginHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.databaseHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.hostHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.connectMessageLabelControl);
            this.loginLayoutControl.Controls.Add(this.databaseTextEdit);
            this.loginLayoutControl.Controls.Add(this.passwordTextEdit);
            this.loginLayoutControl.Controls.Add(this.loginTextEdit);
            this.loginLayoutControl.Controls.Add(this.hostTextEdit);
            this.loginLayoutControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.loginLayoutControl.Location = new System.Drawing.Point(0, 48);
            this.loginLayoutControl.Name = "loginLayoutControl";
            this.loginLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(723, 228, 250, 350);
            this.loginLayoutControl.Root = this.loginLayoutControlGroup;
            this.loginLayoutControl.Size = new System.Drawing.Size(304, 178);
            this.loginLayoutControl.TabIndex = 1;
            this.loginLayoutControl.Text = "layoutControl1";
            // 
            // buyProLabelControl
            // 
            this.buyProLabelControl.AllowHtmlString = true;
            this.buyProLabelControl.Location = new System.Drawing.Point(143, 137);
            this.buyProLabelControl.Name = "buyProLabelControl";
            this.buyProLabelControl.Size = new System.Drawing.Size(63, 19);
            this.buyProLabelControl.StyleController = this.loginLayoutControl;
            this.buyProLabelControl.TabIndex = 25;
            this.buyProLabelControl.Text = "Buy pro";
            this.buyProLabelControl.Click += new System.EventHandler(this.buyProLabelControl_Click);
            // 
            // windowsAuthenticationCheckEdit
            // 
            this.windowsAuthenticationCheckEdit.Enabled = false;
            this.windowsAuthenticationCheckEdit.Location = new System.Drawing.Point(2, 137);
            this.windowsAuthenticationCheckEdit.Name = "windowsAuthenticationCheckEdit";
            this.windowsAuthenticationCheckEdit.Properties.Caption = "Windows authentication";
            this.windowsAuthenticationCheckEdit.Size = new System.Drawing.Size(137, 19);
            this.windowsAuthenticationCheckEdit.StyleController = this.loginLayoutControl;
            this.windowsAuthenticationCheckEdit.TabIndex = 24;
            this.windowsAuthenticationCheckEdit.CheckedChanged += new System.EventHandler(this.windowsAuthenticationCheckEdit_CheckedChanged);
            // 
            // passwordLabelControl
            // 
            this.passwordLabelControl.Location = new System.Drawing.Point(2, 111);
            this.passwordLabelControl.Name = "passwordLabelControl";
            this.passwordLabelControl.Size = new System.Drawing.Size(50, 22);
            this.passwordLabelControl.StyleController = this.loginLayoutControl;
            this.passwordLabelControl.TabIndex = 23;
            this.passwordLabelControl.Text = "Password:";
            // 
            // loginLabelControl
            // 
            this.loginLabelControl.Location = new System.Drawing.Point(2, 85);
            this.loginLabelControl.Name = "loginLabelControl";
            this.loginLabelControl.Size = new System.Drawing.Size(50, 22);
            this.loginLabelControl.StyleController = this.loginLayoutControl;
            this.loginLabelControl.TabIndex = 22;
            this.loginLabelControl.Text = "Login:";
            // 
            // databaseLabelControl
            // 
            this.databaseLabelControl.Location = new System.Drawing.Point(2, 59);
            this.databaseLabelControl.Name = "databaseLabelControl";
            this.databaseLabelControl.Size = new System.Drawing.Size(50, 22);
            this.databaseLabelControl.StyleController = this.loginLayoutControl;
            this.databaseLabelControl.TabIndex = 21;
            this.databaseLabelControl.Text = "Database:";
            // 
            // hostLabelControl
            // 
            this.hostLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.hostLabelControl.Location = new System.Drawing.Point(2, 37);
            this.hostLabelControl.Name = "hostLabelControl";
            this.hostLabelControl.Size = new System.Drawing.Size(50, 13);
            this.hostLabelControl.StyleController = this.loginLayoutControl;
            this.hostLabelControl.TabIndex = 20;
            this.hostLabelControl.Text = "Host:";
            // 
            // loginHelpPictureEdit
            // 
            this.loginHelpPictureEdit.EditValue = global::Brivitro.Properties.Resources.question_16;
            this.loginHelpPictureEdit.Location = new System.Drawing.Point(56, 85);
            this.loginHelpPictureEdit.Name = "loginHelpPictureEdit";
            this.loginHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.loginHelpPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.loginHelpPictureEdit.StyleController = this.loginLayoutControl;
            toolTipItem1.Text = "To create new repository please use administrator account";
            superToolTip1.Items.Add(toolTipItem1);
            this.loginHelpPictureEdit.SuperTip = superToolTip1;
            this.loginHelpPictureEdit.TabIndex = 19;
            this.loginHelpPictureEdit.ToolTip = "To create new repository please use administrator account";
            this.loginHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // customToolTipController
            // 
            this.customToolTipController.AllowHtmlText = true;
            this.customToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            this.customToolTipController.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.customToolTipController_HyperlinkClick);
            // 
            // databaseHelpPictureEdit
            // 
            this.databaseHelpPictureEdit.EditValue = global::Brivitro.Properties.Resources.question_16;
            this.databaseHelpPictureEdit.Location = new System.Drawing.Point(56, 59);
            this.databaseHelpPictureEdit.Name = "databaseHelpPictureEdit";
            this.databaseHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.databaseHelpPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.databaseHelpPictureEdit.StyleController = this.loginLayoutControl;
            toolTipItem2.Text = "Enter repository database name (default is \"brivitro\")";
            superToolTip2.Items.Add(toolTipItem2);
            this.databaseHelpPictureEdit.SuperTip = superToolTip2;
            this.databaseHelpPictureEdit.TabIndex = 18;
            this.databaseHelpPictureEdit.ToolTip = "Enter repository database name (default is \"brivitro\")";
            this.databaseHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // hostHelpPictureEdit
            // 
            this.hostHelpPictureEdit.EditValue = global::Brivitro.Properties.Resources.question_16;
            this.hostHelpPictureEdit.Location = new System.Drawing.Point(56, 33);
            this.hostHelpPictureEdit.Name = "hostHelpPictureEdit";
            this.hostHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hostHelpPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.hostHelpPictureEdit.StyleController = this.loginLayoutControl;
            this.hostHelpPictureEdit.TabIndex = 17;
            this.hostHelpPictureEdit.ToolTip = resources.GetString("hostHelpPictureEdit.ToolTip");
            this.hostHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // connectMessageLabelControl
            // 
            this.connectMessageLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.connectMessageLabelControl.Location = new System.Drawing.Point(2, 2);
            this.connectMessageLabelControl.Name = "connectMessageLabelControl";
            this.connectMessageLabelControl.Size = new System.Drawing.Size(289, 16);
            this.connectMessageLabelControl.StyleController = this.loginLayoutControl;
            this.connectMessageLabelControl.TabIndex = 16;
            this.connectMessageLabelControl.Text = "Connect to repository database";
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.EditValue = "brivitro";
            this.databaseTextEdit.Location = new System.Drawing.Point(84, 59);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(207, 20);
            this.databaseTextEdit.StyleController = this.loginLayoutControl;
            this.databaseTextEdit.TabIndex = 1;
            this.databaseTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.EditValue = "";
            this.passwordTextEdit.Location = new System.Drawing.Point(84, 111);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(207, 20);
            this.passwordTextEdit.StyleController = this.loginLayoutControl;
            this.passwordTextEdit.TabIndex = 3;
            this.passwordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.EditValue = "";
            this.loginTextEdit.Location = new System.Drawing.Point(84, 85);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(207, 20);
            this.loginTextEdit.StyleController = this.loginLayoutControl;
            this.loginTextEdit.TabIndex = 2;
            this.loginTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // hostTextEdit
            // 
            this.hostTextEdit.EditValue = "";
            this.hostTextEdit.Location = new System.Drawing.Point(84, 33);
            this.hostTextEdit.Name = "hostTextEdit";
            this.hostTextEdit.Size = new System.Drawing.Size(207, 20);
            this.hostTextEdit.StyleController = this.loginLayoutControl;
            this.hostTextEdit.TabIndex = 0;
            this.hostTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // loginLayoutControlGroup
            // 
            this.loginLayoutControlGroup.CustomizationFormText = "Root";
            this.loginLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.loginLayoutControlGroup.GroupBordersVisible = false;
            this.loginLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.hostTextLoginLayoutControlItem,
            this.databaseTextLoginLayoutControlItem,
            this.loginTextLoginLayoutControlItem,
            this.passwordTextLoginLayoutControlItem,
            this.connectMessageLoginLayoutControlItem,
            this.hostHelpLoginLayoutControlItem,
            this.databaseHelpLoginLayoutControlItem,
            this.loginHelpLoginLayoutControlItem,
            this.loginLayoutEmptySpaceItem1,
            this.hostLabelLoginLayoutControlItem,
            this.databaseLabelLoginLayoutControlItem,
            this.loginLabelLoginLayoutControlItem,
            this.passwordLablelLoginLayoutControlItem,
            this.loginLayoutEmptySpaceItem2,
            this.windowsCheckLoginLayoutControlItem,
            this.buyProLoginLayoutControlItem,
            this.loginLayoutEmptySpaceItem3});
            this.loginLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.loginLayoutControlGroup.Name = "loginLayoutControlGroup";
            this.loginLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 11, 0, 20);
            this.loginLayoutControlGroup.Size = new System.Drawing.Size(304, 178);
            this.loginLayoutControlGroup.Text = "loginLayoutControlGroup";
            this.loginLayoutControlGroup.TextVisible = false;
            // 
            // hostTextLoginLayoutControlItem
            // 
            this.hostTextLoginLayoutControlItem.Control = this.hostTextEdit;
            this.hostTextLoginLayoutControlItem.CustomizationFormText = "Server:";
            this.hostTextLoginLayoutControlItem.Location = new System.Drawing.Point(82, 31);
            this.hostTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.hostTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.hostTextLoginLayoutControlItem.Name = "hostTextLoginLayoutControlItem";
            this.hostTextLoginLayoutControlItem.Size = new System.Drawing.Size(211, 26);
            this.hostTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostTextLoginLayoutControlItem.Text = "Host:";
            this.hostTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostTextLoginLayoutControlItem.TextToControlDistance = 0;
            this.hostTextLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseTextLoginLayoutControlItem
            // 
            this.databaseTextLoginLayoutControlItem.Control = this.databaseTextEdit;
            this.databaseTextLoginLayoutControlItem.CustomizationFormText = "Database:";
            this.databaseTextLoginLayoutControlItem.Location = new System.Drawing.Point(82, 57);
            this.databaseTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.databaseTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.databaseTextLoginLayoutControlItem.Name = "databaseTextLoginLayoutControlItem";
            this.databaseTextLoginLayoutControlItem.Size = new System.Drawing.Size(211, 26);
            this.databaseTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseTextLoginLayoutControlItem.Text = "Database:";
            this.databaseTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseTextLoginLayoutControlItem.TextToControlDistance = 0;
            this.databaseTextLoginLayoutControlItem.TextVisible = false;
            // 
            // loginTextLoginLayoutControlItem
            // 
            this.loginTextLoginLayoutControlItem.Control = this.loginTextEdit;
            this.loginTextLoginLayoutControlItem.CustomizationFormText = "Login:";
            this.loginTextLoginLayoutControlItem.Location = new System.Drawing.Point(82, 83);
            this.loginTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.loginTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.loginTextLoginLayoutControlItem.Name = "loginTextLoginLayoutControlItem";
            this.loginTextLoginLayoutControlItem.Size = new System.Drawing.Size(211, 26);
            this.loginTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginTextLoginLayoutControlItem.Text = "Login:";
            this.loginTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginTextLoginLayoutControlItem.TextToControlDistance = 0;
            this.loginTextLoginLayoutControlItem.TextVisible = false;
            // 
            // passwordTextLoginLayoutControlItem
            // 
            this.passwordTextLoginLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordTextLoginLayoutControlItem.CustomizationFormText = "Password:";
            this.passwordTextLoginLayoutControlItem.Location = new System.Drawing.Point(82, 109);
            this.passwordTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.passwordTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.passwordTextLoginLayoutControlItem.Name = "passwordTextLoginLayoutControlItem";
            this.passwordTextLoginLayoutControlItem.Size = new System.Drawing.Size(211, 26);
            this.passwordTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordTextLoginLayoutControlItem.Text = "Password:";
            this.passwordTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordTextLoginLayoutControlItem.TextToControlDistance = 0;
            this.passwordTextLoginLayoutControlItem.TextVisible = false;
            // 
            // connectMessageLoginLayoutControlItem
            // 
            this.connectMessageLoginLayoutControlItem.Control = this.connectMessageLabelControl;
            this.connectMessageLoginLayoutControlItem.CustomizationFormText = "connectMessageLoginLayoutControlItem";
            this.connectMessageLoginLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.connectMessageLoginLayoutControlItem.MaxSize = new System.Drawing.Size(293, 20);
            this.connectMessageLoginLayoutControlItem.MinSize = new System.Drawing.Size(293, 20);
            this.connectMessageLoginLayoutControlItem.Name = "connectMessageLoginLayoutControlItem";
            this.connectMessageLoginLayoutControlItem.Size = new System.Drawing.Size(293, 20);
            this.connectMessageLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.connectMessageLoginLayoutControlItem.Text = "connectMessageLoginLayoutControlItem";
            this.connectMessageLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectMessageLoginLayoutControlItem.TextToControlDistance = 0;
            this.connectMessageLoginLayoutControlItem.TextVisible = false;
            // 
            // hostHelpLoginLayoutControlItem
            // 
            this.hostHelpLoginLayoutControlItem.Control = this.hostHelpPictureEdit;
            this.hostHelpLoginLayoutControlItem.CustomizationFormText = "hostHelpLoginLayoutControlItem";
            this.hostHelpLoginLayoutControlItem.Location = new System.Drawing.Point(54, 31);
            this.hostHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 26);
            this.hostHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 26);
            this.hostHelpLoginLayoutControlItem.Name = "hostHelpLoginLayoutControlItem";
            this.hostHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 26);
            this.hostHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostHelpLoginLayoutControlItem.Text = "hostHelpLoginLayoutControlItem";
            this.hostHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostHelpLoginLayoutControlItem.TextToControlDistance = 0;
            this.hostHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseHelpLoginLayoutControlItem
            // 
            this.databaseHelpLoginLayoutControlItem.Control = this.databaseHelpPictureEdit;
            this.databaseHelpLoginLayoutControlItem.CustomizationFormText = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem.Location = new System.Drawing.Point(54, 57);
            this.databaseHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem.Name = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseHelpLoginLayoutControlItem.Text = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseHelpLoginLayoutControlItem.TextToControlDistance = 0;
            this.databaseHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // loginHelpLoginLayoutControlItem
            // 
            this.loginHelpLoginLayoutControlItem.Control = this.loginHelpPictureEdit;
            this.loginHelpLoginLayoutControlItem.CustomizationFormText = "loginHelpLoginLayoutControlItem";
            this.loginHelpLoginLayoutControlItem.Location = new System.Drawing.Point(54, 83);
            this.loginHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 26);
            this.loginHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 26);
            this.loginHelpLoginLayoutControlItem.Name = "loginHelpLoginLayoutControlItem";
            this.loginHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 26);
            this.loginHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginHelpLoginLayoutControlItem.Text = "loginHelpLoginLayoutControlItem";
            this.loginHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginHelpLoginLayoutControlItem.TextToControlDistance = 0;
            this.loginHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // loginLayoutEmptySpaceItem1
            // 
            this.loginLayoutEmptySpaceItem1.AllowHotTrack = false;
            this.loginLayoutEmptySpaceItem1.CustomizationFormText = "loginLayoutEmptySpaceItem1";
            this.loginLayoutEmptySpaceItem1.Location = new System.Drawing.Point(0, 20);
            this.loginLayoutEmptySpaceItem1.MaxSize = new System.Drawing.Size(293, 11);
            this.loginLayoutEmptySpaceItem1.MinSize = new System.Drawing.Size(293, 11);
            this.loginLayoutEmptySpaceItem1.Name = "loginLayoutEmptySpaceItem1";
            this.loginLayoutEmptySpaceItem1.Size = new System.Drawing.Size(293, 11);
            this.loginLayoutEmptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLayoutEmptySpaceItem1.Text = "loginLayoutEmptySpaceItem1";
            this.loginLayoutEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // hostLabelLoginLayoutControlItem
            // 
            this.hostLabelLoginLayoutControlItem.Control = this.hostLabelControl;
            this.hostLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.hostLabelLoginLayoutControlItem.CustomizationFormText = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem.FillControlToClientArea = false;
            this.hostLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 31);
            this.hostLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(54, 26);
            this.hostLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(54, 26);
            this.hostLabelLoginLayoutControlItem.Name = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem.Size = new System.Drawing.Size(54, 26);
            this.hostLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostLabelLoginLayoutControlItem.Text = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostLabelLoginLayoutControlItem.TextToControlDistance = 0;
            this.hostLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseLabelLoginLayoutControlItem
            // 
            this.databaseLabelLoginLayoutControlItem.Control = this.databaseLabelControl;
            this.databaseLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.databaseLabelLoginLayoutControlItem.CustomizationFormText = "databaseLabelLoginLayoutControlItem";
            this.databaseLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 57);
            this.databaseLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(54, 26);
            this.databaseLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(54, 26);
            this.databaseLabelLoginLayoutControlItem.Name = "databaseLabelLoginLayoutControlItem";
            this.databaseLabelLoginLayoutControlItem.Size = new System.Drawing.Size(54, 26);
            this.databaseLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseLabelLoginLayoutControlItem.Text = "databaseLabelLoginLayoutControlItem";
            this.databaseLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseLabelLoginLayoutControlItem.TextToControlDistance = 0;
            this.databaseLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // loginLabelLoginLayoutControlItem
            // 
            this.loginLabelLoginLayoutControlItem.Control = this.loginLabelControl;
            this.loginLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.loginLabelLoginLayoutControlItem.CustomizationFormText = "loginLabelLoginLayoutControlItem";
            this.loginLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 83);
            this.loginLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(54, 26);
            this.loginLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(54, 26);
            this.loginLabelLoginLayoutControlItem.Name = "loginLabelLoginLayoutControlItem";
            this.loginLabelLoginLayoutControlItem.Size = new System.Drawing.Size(54, 26);
            this.loginLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLabelLoginLayoutControlItem.Text = "loginLabelLoginLayoutControlItem";
            this.loginLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginLabelLoginLayoutControlItem.TextToControlDistance = 0;
            this.loginLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // passwordLablelLoginLayoutControlItem
            // 
            this.passwordLablelLoginLayoutControlItem.Control = this.passwordLabelControl;
            this.passwordLablelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.passwordLablelLoginLayoutControlItem.CustomizationFormText = "passwordLablelLoginLayoutControlItem";
            this.passwordLablelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 109);
            this.passwordLablelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(54, 26);
            this.passwordLablelLoginLayoutControlItem.MinSize = new System.Drawing.Size(54, 26);
            this.passwordLablelLoginLayoutControlItem.Name = "passwordLablelLoginLayoutControlItem";
            this.passwordLablelLoginLayoutControlItem.Size = new System.Drawing.Size(54, 26);
            this.passwordLablelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordLablelLoginLayoutControlItem.Text = "passwordLablelLoginLayoutControlItem";
            this.passwordLablelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordLablelLoginLayoutControlItem.TextToControlDistance = 0;
            this.passwordLablelLoginLayoutControlItem.TextVisible = false;
            // 
            // loginLayoutEmptySpaceItem2
            // 
            this.loginLayoutEmptySpaceItem2.AllowHotTrack = false;
            this.loginLayoutEmptySpaceItem2.CustomizationFormText = "loginLayoutEmptySpaceItem2";
            this.loginLayoutEmptySpaceItem2.Location = new System.Drawing.Point(54, 109);
            this.loginLayoutEmptySpaceItem2.MaxSize = new System.Drawing.Size(28, 26);
            this.loginLayoutEmptySpaceItem2.MinSize = new System.Drawing.Size(28, 26);
            this.loginLayoutEmptySpaceItem2.Name = "loginLayoutEmptySpaceItem2";
            this.loginLayoutEmptySpaceItem2.Size = new System.Drawing.Size(28, 26);
            this.loginLayoutEmptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLayoutEmptySpaceItem2.Text = "loginLayoutEmptySpaceItem2";
            this.loginLayoutEmptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // windowsCheckLoginLayoutControlItem
            // 
            this.windowsCheckLoginLayoutControlItem.Control = this.windowsAuthenticationCheckEdit;
            this.windowsCheckLoginLayoutControlItem.CustomizationFormText = "windowsCheckLoginLayoutControlItem";
            this.windowsCheckLoginLayoutControlItem.Location = new System.Drawing.Point(0, 135);
            this.windowsCheckLoginLayoutControlItem.Name = "windowsCheckLoginLayoutControlItem";
            this.windowsCheckLoginLayoutControlItem.Size = new System.Drawing.Size(141, 23);
            this.windowsCheckLoginLayoutControlItem.Text = "windowsCheckLoginLayoutControlItem";
            this.windowsCheckLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.windowsCheckLoginLayoutControlItem.TextToControlDistance = 0;
            this.windowsCheckLoginLayoutControlItem.TextVisible = false;
            // 
            // buyProLoginLayoutControlItem
            // 
            this.buyProLoginLayoutControlItem.Control = this.buyProLabelControl;
            this.buyProLoginLayoutControlItem.CustomizationFormText = "buyProLoginLayoutControlItem";
            this.buyProLoginLayoutControlItem.Location = new System.Drawing.Point(141, 135);
            this.buyProLoginLayoutControlItem.MaxSize = new System.Drawing.Size(67, 23);
            this.buyProLoginLayoutControlItem.MinSize = new System.Drawing.Size(67, 23);
            this.buyProLoginLayoutControlItem.Name = "buyProLoginLayoutControlItem";
            this.buyProLoginLayoutControlItem.Size = new System.Drawing.Size(67, 23);
            this.buyProLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buyProLoginLayoutControlItem.Text = "buyProLoginLayoutControlItem";
            this.buyProLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.buyProLoginLayoutControlItem.TextToControlDistance = 0;
            this.buyProLoginLayoutControlItem.TextVisible = false;
            // 
            // loginLayoutEmptySpaceItem3
            // 
            this.loginLayoutEmptySpaceItem3.AllowHotTrack = false;
            this.loginLayoutEmptySpaceItem3.CustomizationFormText = "loginLayoutEmptySpaceItem3";
            this.loginLayoutEmptySpaceItem3.Location = new System.Drawing.Point(208, 135);
            this.loginLayoutEmptySpaceItem3.MaxSize = new System.Drawing.Size(0, 23);
            this.loginLayoutEmptySpaceItem3.MinSize = new System.Drawing.Size(10, 23);
            this.loginLayoutEmptySpaceItem3.Name = "loginLayoutEmptySpaceItem3";
            this.loginLayoutEmptySpaceItem3.Size = new System.Drawing.Size(85, 23);
            this.loginLayoutEmptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLayoutEmptySpaceItem3.Text = "loginLayoutEmptySpaceItem3";
            this.loginLayoutEmptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // progressWizardPage
            // 
            this.progressWizardPage.Controls.Add(this.progressLayoutControl);
            this.progressWizardPage.DescriptionText = "Please while the repository is being created.";
            this.progressWizardPage.Name = "progressWizardPage";
            this.progressWizardPage.Size = new System.Drawing.Size(468, 237);
            this.progressWizardPage.Text = "Creating repository";
            // 
            // progressLayoutControl
            // 
            this.progressLayoutControl.Controls.Add(this.showDetailsCheckEdit);
            this.progressLayoutControl.Controls.Add(this.progressBarControl);
            this.progressLayoutControl.Controls.Add(this.scriptTextBox);
            this.progressLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.progressLayoutControl.Name = "progressLayoutControl";
            this.progressLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-566, 213, 250, 350);
            this.progressLayoutControl.Root = this.progressLayoutControlGroup;
            this.progressLayoutControl.Size = new System.Drawing.Size(468, 237);
            this.progressLayoutControl.TabIndex = 1;
            this.progressLayoutControl.Text = "layoutControl1";
            // 
            // showDetailsCheckEdit
            // 
            this.showDetailsCheckEdit.Location = new System.Drawing.Point(12, 34);
            this.showDetailsCheckEdit.Name = "showDetailsCheckEdit";
            this.showDetailsCheckEdit.Properties.Caption = "Show details";
            this.showDetailsCheckEdit.Size = new System.Drawing.Size(444, 19);
            this.showDetailsCheckEdit.StyleController = this.progressLayoutControl;
            this.showDetailsCheckEdit.TabIndex = 18;
            this.showDetailsCheckEdit.CheckedChanged += new System.EventHandler(this.showDetailsCheckEdit_CheckedChanged);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(12, 12);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Appearance.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.progressBarControl.Properties.EndColor = System.Drawing.Color.FromArgb(70, 121, 198);
            this.progressBarControl.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Properties.StartColor = System.Drawing.Color.FromArgb(70, 121, 198);
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new System.Drawing.Size(444, 18);
            this.progressBarControl.StyleController = this.progressLayoutControl;
            this.progressBarControl.TabIndex = 17;
            // 
            // scriptTextBox
            // 
            this.scriptTextBox.Location = new System.Drawing.Point(12, 73);
            this.scriptTextBox.Multiline = true;
            this.scriptTextBox.Name = "scriptTextBox";
            this.scriptTextBox.ReadOnly = true;
            this.scriptTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.scriptTextBox.Size = new System.Drawing.Size(444, 152);
            this.scriptTextBox.TabIndex = 8;
            this.scriptTextBox.WordWrap = false;
            // 
            // progressLayoutControlGroup
            // 
            this.progressLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.progressLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.progressLayoutControlGroup.GroupBordersVisible = false;
            this.progressLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.progressBarProgressLayoutControlItem,
            this.scriptProgressLayoutControlItem,
            this.showDetailsProgressLayoutControlItem});
            this.progressLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.progressLayoutControlGroup.Name = "progressLayoutControlGroup";
            this.progressLayoutControlGroup.Size = new System.Drawing.Size(468, 237);
            this.progressLayoutControlGroup.Text = "progressLayoutControlGroup";
            this.progressLayoutControlGroup.TextVisible = false;
            // 
            // progressBarProgressLayoutControlItem
            // 
            this.progressBarProgressLayoutControlItem.Control = this.progressBarControl;
            this.progressBarProgressLayoutControlItem.CustomizationFormText = "progressBarProgressLayoutControlItem";
            this.progressBarProgressLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.progressBarProgressLayoutControlItem.MaxSize = new System.Drawing.Size(0, 22);
            this.progressBarProgressLayoutControlItem.MinSize = new System.Drawing.Size(54, 22);
            this.progressBarProgressLayoutControlItem.Name = "progressBarProgressLayoutControlItem";
            this.progressBarProgressLayoutControlItem.Size = new System.Drawing.Size(448, 22);
            this.progressBarProgressLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.progressBarProgressLayoutControlItem.Text = "progressBarProgressLayoutControlItem";
            this.progressBarProgressLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressBarProgressLayoutControlItem.TextToControlDistance = 0;
            this.progressBarProgressLayoutControlItem.TextVisible = false;
            // 
            // scriptProgressLayoutControlItem
            // 
            this.scriptProgressLayoutControlItem.ContentVisible = false;
            this.scriptProgressLayoutControlItem.Control = this.scriptTextBox;
            this.scriptProgressLayoutControlItem.CustomizationFormText = "SCRIPT";
            this.scriptProgressLayoutControlItem.Location = new System.Drawing.Point(0, 45);
            this.scriptProgressLayoutControlItem.MinSize = new System.Drawing.Size(40, 40);
            this.scriptProgressLayoutControlItem.Name = "scriptProgressLayoutControlItem";
            this.scriptProgressLayoutControlItem.Size = new System.Drawing.Size(448, 172);
            this.scriptProgressLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.scriptProgressLayoutControlItem.Text = "SCRIPT";
            this.scriptProgressLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.scriptProgressLayoutControlItem.TextSize = new System.Drawing.Size(36, 13);
            // 
            // showDetailsProgressLayoutControlItem
            // 
            this.showDetailsProgressLayoutControlItem.Control = this.showDetailsCheckEdit;
            this.showDetailsProgressLayoutControlItem.CustomizationFormText = "showDetailsProgressLayoutControlItem";
            this.showDetailsProgressLayoutControlItem.Location = new System.Drawing.Point(0, 22);
            this.showDetailsProgressLayoutControlItem.Name = "showDetailsProgressLayoutControlItem";
            this.showDetailsProgressLayoutControlItem.Size = new System.Drawing.Size(448, 23);
            this.showDetailsProgressLayoutControlItem.Text = "showDetailsProgressLayoutControlItem";
            this.showDetailsProgressLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.showDetailsProgressLayoutControlItem.TextToControlDistance = 0;
            this.showDetailsProgressLayoutControlItem.TextVisible = false;
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.finishLayoutControl);
            this.completionWizardPage.FinishText = "";
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.Size = new System.Drawing.Size(304, 249);
            this.completionWizardPage.Text = "Repository created";
            // 
            // finishLayoutControl
            // 
            this.finishLayoutControl.Controls.Add(this.administratorLicenseMessageLabel);
            this.finishLayoutControl.Controls.Add(this.userCreatedLabel);
            this.finishLayoutControl.Controls.Add(this.runBrivitroCheckEdit);
            this.finishLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.finishLayoutControl.Name = "finishLayoutControl";
            this.finishLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(705, 204, 250, 350);
            this.finishLayoutControl.Root = this.finishLayoutControlGroup;
            this.finishLayoutControl.Size = new System.Drawing.Size(304, 249);
            this.finishLayoutControl.TabIndex = 2;
            this.finishLayoutControl.Text = "layoutControl5";
            // 
            // administratorLicenseMessageLabel
            // 
            this.administratorLicenseMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.administratorLicenseMessageLabel.Location = new System.Drawing.Point(2, 99);
            this.administratorLicenseMessageLabel.Name = "administratorLicenseMessageLabel";
            this.administratorLicenseMessageLabel.Size = new System.Drawing.Size(290, 72);
            this.administratorLicenseMessageLabel.StyleController = this.finishLayoutControl;
            this.administratorLicenseMessageLabel.TabIndex = 4;
            // 
            // userCreatedLabel
            // 
            this.userCreatedLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.userCreatedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.userCreatedLabel.Location = new System.Drawing.Point(2, 12);
            this.userCreatedLabel.Name = "userCreatedLabel";
            this.userCreatedLabel.Size = new System.Drawing.Size(290, 83);
            this.userCreatedLabel.StyleController = this.finishLayoutControl;
            this.userCreatedLabel.TabIndex = 0;
            // 
            // runBrivitroCheckEdit
            // 
            this.runBrivitroCheckEdit.EditValue = true;
            this.runBrivitroCheckEdit.Location = new System.Drawing.Point(2, 175);
            this.runBrivitroCheckEdit.Name = "runBrivitroCheckEdit";
            this.runBrivitroCheckEdit.Properties.Caption = "Run Brivitro";
            this.runBrivitroCheckEdit.Size = new System.Drawing.Size(290, 19);
            this.runBrivitroCheckEdit.StyleController = this.finishLayoutControl;
            this.runBrivitroCheckEdit.TabIndex = 1;
            // 
            // finishLayoutControlGroup
            // 
            this.finishLayoutControlGroup.CustomizationFormText = "finishLayoutControlGroup";
            this.finishLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.finishLayoutControlGroup.GroupBordersVisible = false;
            this.finishLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.userMessageFinishLayoutControlItem,
            this.runFinishLayoutControlItem,
            this.administratorMessageFinishLayoutControlItem});
            this.finishLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.finishLayoutControlGroup.Name = "finishLayoutControlGroup";
            this.finishLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 10, 10);
            this.finishLayoutControlGroup.Size = new System.Drawing.Size(304, 249);
            this.finishLayoutControlGroup.Text = "finishLayoutControlGroup";
            this.finishLayoutControlGroup.TextVisible = false;
            // 
            // userMessageFinishLayoutControlItem
            // 
            this.userMessageFinishLayoutControlItem.Control = this.userCreatedLabel;
            this.userMessageFinishLayoutControlItem.CustomizationFormText = "userMessageFinishLayoutControlItem";
            this.userMessageFinishLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.userMessageFinishLayoutControlItem.MinSize = new System.Drawing.Size(14, 17);
            this.userMessageFinishLayoutControlItem.Name = "userMessageFinishLayoutControlItem";
            this.userMessageFinishLayoutControlItem.Size = new System.Drawing.Size(294, 87);
            this.userMessageFinishLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.userMessageFinishLayoutControlItem.Text = "userMessageFinishLayoutControlItem";
            this.userMessageFinishLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.userMessageFinishLayoutControlItem.TextToControlDistance = 0;
            this.userMessageFinishLayoutControlItem.TextVisible = false;
            // 
            // runFinishLayoutControlItem
            // 
            this.runFinishLayoutControlItem.Control = this.runBrivitroCheckEdit;
            this.runFinishLayoutControlItem.CustomizationFormText = "runFinishLayoutControlItem";
            this.runFinishLayoutControlItem.Location = new System.Drawing.Point(0, 163);
            this.runFinishLayoutControlItem.MinSize = new System.Drawing.Size(104, 23);
            this.runFinishLayoutControlItem.Name = "runFinishLayoutControlItem";
            this.runFinishLayoutControlItem.Size = new System.Drawing.Size(294, 66);
            this.runFinishLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.runFinishLayoutControlItem.Text = "runFinishLayoutControlItem";
            this.runFinishLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.runFinishLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.runFinishLayoutControlItem.TextToControlDistance = 0;
            this.runFinishLayoutControlItem.TextVisible = false;
            // 
            // administratorMessageFinishLayoutControlItem
            // 
            this.administratorMessageFinishLayoutControlItem.Control = this.administratorLicenseMessageLabel;
            this.administratorMessageFinishLayoutControlItem.CustomizationFormText = "administratorMessageFinishLayoutControlItem";
            this.administratorMessageFinishLayoutControlItem.Location = new System.Drawing.Point(0, 87);
            this.administratorMessageFinishLayoutControlItem.MinSize = new System.Drawing.Size(67, 17);
            this.administratorMessageFinishLayoutControlItem.Name = "administratorMessageFinishLayoutControlItem";
            this.administratorMessageFinishLayoutControlItem.Size = new System.Drawing.Size(294, 76);
            this.administratorMessageFinishLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.administratorMessageFinishLayoutControlItem.Text = "administratorMessageFinishLayoutControlItem";
            this.administratorMessageFinishLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.administratorMessageFinishLayoutControlItem.TextToControlDistance = 0;
            this.administratorMessageFinishLayoutControlItem.TextVisible = false;
            // 
            // errorWizardPage
            // 
            this.errorWizardPage.Controls.Add(this.errorLayoutControl);
            this.errorWizardPage.DescriptionText = "A fatal error occurred during installation";
            this.errorWizardPage.Name = "errorWizardPage";
            this.errorWizardPage.Size = new System.Drawing.Size(468, 237);
            this.errorWizardPage.Text = "Installation failed";
            // 
            // errorLayoutControl
            // 
            this.errorLayoutControl.Controls.Add(this.scriptMessageLabel);
            this.errorLayoutControl.Controls.Add(this.exceptionsTextBox);
            this.errorLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.errorLayoutControl.Name = "errorLayoutControl";
            this.errorLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(794, 198, 250, 350);
            this.errorLayoutControl.Root = this.errorLayoutControlGroup;
            this.errorLayoutControl.Size = new System.Drawing.Size(468, 237);
            this.errorLayoutControl.TabIndex = 10;
            this.errorLayoutControl.Text = "layoutControl3";
            // 
            // scriptMessageLabel
            // 
            this.scriptMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.scriptMessageLabel.Location = new System.Drawing.Point(12, 12);
            this.scriptMessageLabel.Name = "scriptMessageLabel";
            this.scriptMessageLabel.Size = new System.Drawing.Size(390, 13);
            this.scriptMessageLabel.StyleController = this.errorLayoutControl;
            this.scriptMessageLabel.TabIndex = 9;
            this.scriptMessageLabel.Text = "A fatal error occurred during installation. See following log for details:";
            // 
            // exceptionsTextBox
            // 
            this.exceptionsTextBox.Location = new System.Drawing.Point(12, 29);
            this.exceptionsTextBox.Multiline = true;
            this.exceptionsTextBox.Name = "exceptionsTextBox";
            this.exceptionsTextBox.ReadOnly = true;
            this.exceptionsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.exceptionsTextBox.Size = new System.Drawing.Size(444, 196);
            this.exceptionsTextBox.TabIndex = 8;
            this.exceptionsTextBox.WordWrap = false;
            // 
            // errorLayoutControlGroup
            // 
            this.errorLayoutControlGroup.CustomizationFormText = "errorLayoutControlGroup";
            this.errorLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.errorLayoutControlGroup.GroupBordersVisible = false;
            this.errorLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageErrorLayoutControlItem,
            this.exceptionsErrorLayoutControlItem});
            this.errorLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.errorLayoutControlGroup.Name = "errorLayoutControlGroup";
            this.errorLayoutControlGroup.Size = new System.Drawing.Size(468, 237);
            this.errorLayoutControlGroup.Text = "errorLayoutControlGroup";
            this.errorLayoutControlGroup.TextVisible = false;
            // 
            // messageErrorLayoutControlItem
            // 
            this.messageErrorLayoutControlItem.Control = this.scriptMessageLabel;
            this.messageErrorLayoutControlItem.CustomizationFormText = "messageErrorLayoutControlItem";
            this.messageErrorLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.messageErrorLayoutControlItem.Name = "messageErrorLayoutControlItem";
            this.messageErrorLayoutControlItem.Size = new System.Drawing.Size(448, 17);
            this.messageErrorLayoutControlItem.Text = "messageErrorLayoutControlItem";
            this.messageErrorLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageErrorLayoutControlItem.TextToControlDistance = 0;
            this.messageErrorLayoutControlItem.TextVisible = false;
            // 
            // exceptionsErrorLayoutControlItem
            // 
            this.exceptionsErrorLayoutControlItem.Control = this.exceptionsTextBox;
            this.exceptionsErrorLayoutControlItem.CustomizationFormText = "exceptionsErrorLayoutControlItem";
            this.exceptionsErrorLayoutControlItem.Location = new System.Drawing.Point(0, 17);
            this.exceptionsErrorLayoutControlItem.Name = "exceptionsErrorLayoutControlItem";
            this.exceptionsErrorLayoutControlItem.Size = new System.Drawing.Size(448, 200);
            this.exceptionsErrorLayoutControlItem.Text = "exceptionsErrorLayoutControlItem";
            this.exceptionsErrorLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.exceptionsErrorLayoutControlItem.TextToControlDistance = 0;
            this.exceptionsErrorLayoutControlItem.TextVisible = false;
            // 
            // userWizardPage
            // 
            this.userWizardPage.Controls.Add(this.userLayoutControl);
            this.userWizardPage.DescriptionText = "Please create user account, you will use when logging into the application. ";
            this.userWizardPage.Name = "userWizardPage";
            this.userWizardPage.Size = new System.Drawing.Size(468, 237);
            this.userWizardPage.Text = "User account";
            // 
            // userLayoutControl
            // 
            this.userLayoutControl.Controls.Add(this.userNoteLabelControl);
            this.userLayoutControl.Controls.Add(this.newUserNameTextEdit);
            this.userLayoutControl.Controls.Add(this.newUserConfirmPasswordTextEdit);
            this.userLayoutControl.Controls.Add(this.newUserPasswordTextEdit);
            this.userLayoutControl.Controls.Add(this.newUserLoginTextEdit);
            this.userLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.userLayoutControl.Name = "userLayoutControl";
            this.userLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(654, 218, 250, 350);
            this.userLayoutControl.Root = this.userLayoutControlGroup;
            this.userLayoutControl.Size = new System.Drawing.Size(468, 237);
            this.userLayoutControl.TabIndex = 2;
            this.userLayoutControl.Text = "layoutControl2";
            // 
            // userNoteLabelControl
            // 
            this.userNoteLabelControl.AllowHtmlString = true;
            this.userNoteLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.userNoteLabelControl.Location = new System.Drawing.Point(2, 148);
            this.userNoteLabelControl.Name = "userNoteLabelControl";
            this.userNoteLabelControl.Size = new System.Drawing.Size(464, 13);
            this.userNoteLabelControl.StyleController = this.userLayoutControl;
            this.userNoteLabelControl.TabIndex = 13;
            this.userNoteLabelControl.Text = "<b>Note: </b>You can create more user accounts later using Administrator Panel.";
            // 
            // newUserNameTextEdit
            // 
            this.newUserNameTextEdit.Location = new System.Drawing.Point(95, 26);
            this.newUserNameTextEdit.Name = "newUserNameTextEdit";
            this.newUserNameTextEdit.Size = new System.Drawing.Size(200, 20);
            this.newUserNameTextEdit.StyleController = this.userLayoutControl;
            this.newUserNameTextEdit.TabIndex = 11;
            this.newUserNameTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // newUserConfirmPasswordTextEdit
            // 
            this.newUserConfirmPasswordTextEdit.Location = new System.Drawing.Point(95, 74);
            this.newUserConfirmPasswordTextEdit.Name = "newUserConfirmPasswordTextEdit";
            this.newUserConfirmPasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.newUserConfirmPasswordTextEdit.Size = new System.Drawing.Size(200, 20);
            this.newUserConfirmPasswordTextEdit.StyleController = this.userLayoutControl;
            this.newUserConfirmPasswordTextEdit.TabIndex = 10;
            this.newUserConfirmPasswordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // newUserPasswordTextEdit
            // 
            this.newUserPasswordTextEdit.Location = new System.Drawing.Point(95, 50);
            this.newUserPasswordTextEdit.Name = "newUserPasswordTextEdit";
            this.newUserPasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.newUserPasswordTextEdit.Size = new System.Drawing.Size(200, 20);
            this.newUserPasswordTextEdit.StyleController = this.userLayoutControl;
            this.newUserPasswordTextEdit.TabIndex = 9;
            this.newUserPasswordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // newUserLoginTextEdit
            // 
            this.newUserLoginTextEdit.Location = new System.Drawing.Point(95, 2);
            this.newUserLoginTextEdit.Name = "newUserLoginTextEdit";
            this.newUserLoginTextEdit.Size = new System.Drawing.Size(200, 20);
            this.newUserLoginTextEdit.StyleController = this.userLayoutControl;
            this.newUserLoginTextEdit.TabIndex = 8;
            this.newUserLoginTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // userLayoutControlGroup
            // 
            this.userLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.userLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.userLayoutControlGroup.GroupBordersVisible = false;
            this.userLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.loginUserLayoutControlItem,
            this.passwordUserLayoutControlItem,
            this.confirmPasswordUserLayoutControlItem,
            this.nameUserLayoutControlItem,
            this.noteUserLayoutControlItem,
            this.userLayoutEmptySpaceItem3,
            this.userLayoutEmptySpaceItem2,
            this.userLayoutEmptySpaceItem1});
            this.userLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.userLayoutControlGroup.Name = "userLayoutControlGroup";
            this.userLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.userLayoutControlGroup.Size = new System.Drawing.Size(468, 237);
            this.userLayoutControlGroup.Text = "userLayoutControlGroup";
            this.userLayoutControlGroup.TextVisible = false;
            // 
            // loginUserLayoutControlItem
            // 
            this.loginUserLayoutControlItem.Control = this.newUserLoginTextEdit;
            this.loginUserLayoutControlItem.CustomizationFormText = "User: ";
            this.loginUserLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.loginUserLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.loginUserLayoutControlItem.MinSize = new System.Drawing.Size(147, 24);
            this.loginUserLayoutControlItem.Name = "loginUserLayoutControlItem";
            this.loginUserLayoutControlItem.Size = new System.Drawing.Size(297, 24);
            this.loginUserLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginUserLayoutControlItem.Text = "Login: ";
            this.loginUserLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            this.loginUserLayoutControlItem.TrimClientAreaToControl = false;
            // 
            // passwordUserLayoutControlItem
            // 
            this.passwordUserLayoutControlItem.Control = this.newUserPasswordTextEdit;
            this.passwordUserLayoutControlItem.CustomizationFormText = "Password: ";
            this.passwordUserLayoutControlItem.Location = new System.Drawing.Point(0, 48);
            this.passwordUserLayoutControlItem.Name = "passwordUserLayoutControlItem";
            this.passwordUserLayoutControlItem.Size = new System.Drawing.Size(297, 24);
            this.passwordUserLayoutControlItem.Text = "Password: ";
            this.passwordUserLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // confirmPasswordUserLayoutControlItem
            // 
            this.confirmPasswordUserLayoutControlItem.Control = this.newUserConfirmPasswordTextEdit;
            this.confirmPasswordUserLayoutControlItem.CustomizationFormText = "Confirm password:";
            this.confirmPasswordUserLayoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.confirmPasswordUserLayoutControlItem.Name = "confirmPasswordUserLayoutControlItem";
            this.confirmPasswordUserLayoutControlItem.Size = new System.Drawing.Size(297, 24);
            this.confirmPasswordUserLayoutControlItem.Text = "Confirm password:";
            this.confirmPasswordUserLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // nameUserLayoutControlItem
            // 
            this.nameUserLayoutControlItem.Control = this.newUserNameTextEdit;
            this.nameUserLayoutControlItem.CustomizationFormText = "Full name:";
            this.nameUserLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.nameUserLayoutControlItem.Name = "nameUserLayoutControlItem";
            this.nameUserLayoutControlItem.Size = new System.Drawing.Size(297, 24);
            this.nameUserLayoutControlItem.Text = "Full name:";
            this.nameUserLayoutControlItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // noteUserLayoutControlItem
            // 
            this.noteUserLayoutControlItem.Control = this.userNoteLabelControl;
            this.noteUserLayoutControlItem.CustomizationFormText = "noteUserLayoutControlItem";
            this.noteUserLayoutControlItem.Location = new System.Drawing.Point(0, 146);
            this.noteUserLayoutControlItem.Name = "noteUserLayoutControlItem";
            this.noteUserLayoutControlItem.Size = new System.Drawing.Size(468, 17);
            this.noteUserLayoutControlItem.Text = "noteUserLayoutControlItem";
            this.noteUserLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.noteUserLayoutControlItem.TextToControlDistance = 0;
            this.noteUserLayoutControlItem.TextVisible = false;
            // 
            // userLayoutEmptySpaceItem3
            // 
            this.userLayoutEmptySpaceItem3.AllowHotTrack = false;
            this.userLayoutEmptySpaceItem3.CustomizationFormText = "userLayoutEmptySpaceItem3";
            this.userLayoutEmptySpaceItem3.Location = new System.Drawing.Point(0, 163);
            this.userLayoutEmptySpaceItem3.Name = "userLayoutEmptySpaceItem3";
            this.userLayoutEmptySpaceItem3.Size = new System.Drawing.Size(468, 74);
            this.userLayoutEmptySpaceItem3.Text = "userLayoutEmptySpaceItem3";
            this.userLayoutEmptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // userLayoutEmptySpaceItem2
            // 
            this.userLayoutEmptySpaceItem2.AllowHotTrack = false;
            this.userLayoutEmptySpaceItem2.CustomizationFormText = "emptySpaceItem1";
            this.userLayoutEmptySpaceItem2.Location = new System.Drawing.Point(0, 96);
            this.userLayoutEmptySpaceItem2.Name = "userLayoutEmptySpaceItem2";
            this.userLayoutEmptySpaceItem2.Size = new System.Drawing.Size(468, 50);
            this.userLayoutEmptySpaceItem2.Text = "userLayoutEmptySpaceItem2";
            this.userLayoutEmptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // userLayoutEmptySpaceItem1
            // 
            this.userLayoutEmptySpaceItem1.AllowHotTrack = false;
            this.userLayoutEmptySpaceItem1.CustomizationFormText = "userLayoutEmptySpaceItem1";
            this.userLayoutEmptySpaceItem1.Location = new System.Drawing.Point(297, 0);
            this.userLayoutEmptySpaceItem1.Name = "userLayoutEmptySpaceItem1";
            this.userLayoutEmptySpaceItem1.Size = new System.Drawing.Size(171, 96);
            this.userLayoutEmptySpaceItem1.Text = "userLayoutEmptySpaceItem1";
            this.userLayoutEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // upgradeWizardPage
            // 
            this.upgradeWizardPage.Controls.Add(this.layoutControl1);
            this.upgradeWizardPage.DescriptionText = "Repository needs to be upgraded";
            this.upgradeWizardPage.Name = "upgradeWizardPage";
            this.upgradeWizardPage.Size = new System.Drawing.Size(468, 237);
            this.upgradeWizardPage.Text = "Upgarde repository";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.refreshButton);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.upgradeGrid);
            this.layoutControl1.Controls.Add(this.upgradeMessageLabel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-624, 233, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(468, 237);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // refreshButton
            // 
            this.refreshButton.Image = global::Brivitro.Properties.Resources.refresh_16;
            this.refreshButton.Location = new System.Drawing.Point(398, 213);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(68, 22);
            this.refreshButton.StyleController = this.layoutControl1;
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(2, 213);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(392, 22);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "All users listed above must be disconnected";
            // 
            // upgradeGrid
            // 
            this.upgradeGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.upgradeGrid.DataSource = this.connectedUserBindingSource;
            this.upgradeGrid.Location = new System.Drawing.Point(2, 50);
            this.upgradeGrid.MainView = this.upgradeGridView;
            this.upgradeGrid.Name = "upgradeGrid";
            this.upgradeGrid.Size = new System.Drawing.Size(464, 159);
            this.upgradeGrid.TabIndex = 1;
            this.upgradeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.upgradeGridView});
            // 
            // connectedUserBindingSource
            // 
            this.connectedUserBindingSource.DataSource = typeof(RepositoryCreator.Data.ConnectedUser);
            // 
            // upgradeGridView
            // 
            this.upgradeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.hostUpgradeGridColumn,
            this.loginUpgradeGridColumn,
            this.applicationUpgradeGridColumn});
            this.upgradeGridView.GridControl = this.upgradeGrid;
            this.upgradeGridView.Name = "upgradeGridView";
            this.upgradeGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.upgradeGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.upgradeGridView.OptionsBehavior.Editable = false;
            this.upgradeGridView.OptionsBehavior.ReadOnly = true;
            this.upgradeGridView.OptionsView.ShowGroupPanel = false;
            this.upgradeGridView.OptionsView.ShowIndicator = false;
            // 
            // hostUpgradeGridColumn
            // 
            this.hostUpgradeGridColumn.Caption = "Host";
            this.hostUpgradeGridColumn.FieldName = "Host";
            this.hostUpgradeGridColumn.Name = "hostUpgradeGridColumn";
            this.hostUpgradeGridColumn.Visible = true;
            this.hostUpgradeGridColumn.VisibleIndex = 0;
            this.hostUpgradeGridColumn.Width = 91;
            // 
            // loginUpgradeGridColumn
            // 
            this.loginUpgradeGridColumn.Caption = "Login";
            this.loginUpgradeGridColumn.FieldName = "Login";
            this.loginUpgradeGridColumn.Name = "loginUpgradeGridColumn";
            this.loginUpgradeGridColumn.Visible = true;
            this.loginUpgradeGridColumn.VisibleIndex = 1;
            this.loginUpgradeGridColumn.Width = 117;
            // 
            // applicationUpgradeGridColumn
            // 
            this.applicationUpgradeGridColumn.Caption = "Application";
            this.applicationUpgradeGridColumn.FieldName = "Application";
            this.applicationUpgradeGridColumn.Name = "applicationUpgradeGridColumn";
            this.applicationUpgradeGridColumn.Visible = true;
            this.applicationUpgradeGridColumn.VisibleIndex = 2;
            this.applicationUpgradeGridColumn.Width = 254;
            // 
            // upgradeMessageLabel
            // 
            this.upgradeMessageLabel.AllowHtmlString = true;
            this.upgradeMessageLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.upgradeMessageLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.upgradeMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.upgradeMessageLabel.Location = new System.Drawing.Point(2, 2);
            this.upgradeMessageLabel.Name = "upgradeMessageLabel";
            this.upgradeMessageLabel.Size = new System.Drawing.Size(464, 44);
            this.upgradeMessageLabel.StyleController = this.layoutControl1;
            this.upgradeMessageLabel.TabIndex = 0;
            this.upgradeMessageLabel.Text = "Your repository is in version {0} which is uncompatible with the program version. You need to upgrade it to version {1}. It is recommended to backup all your data. Click next to upgrade.";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageUpgradeLayoutControlItem,
            this.gridUpgradeLayoutControlItem,
            this.refreshUpgradeLayoutControlItem,
            this.message2UpgradeLayoutControlItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(468, 237);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // messageUpgradeLayoutControlItem
            // 
            this.messageUpgradeLayoutControlItem.Control = this.upgradeMessageLabel;
            this.messageUpgradeLayoutControlItem.CustomizationFormText = "messageUpgradeLayoutControlItem";
            this.messageUpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.messageUpgradeLayoutControlItem.MinSize = new System.Drawing.Size(15, 17);
            this.messageUpgradeLayoutControlItem.Name = "messageUpgradeLayoutControlItem";
            this.messageUpgradeLayoutControlItem.Size = new System.Drawing.Size(468, 48);
            this.messageUpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.messageUpgradeLayoutControlItem.Text = "messageUpgradeLayoutControlItem";
            this.messageUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageUpgradeLayoutControlItem.TextToControlDistance = 0;
            this.messageUpgradeLayoutControlItem.TextVisible = false;
            // 
            // gridUpgradeLayoutControlItem
            // 
            this.gridUpgradeLayoutControlItem.Control = this.upgradeGrid;
            this.gridUpgradeLayoutControlItem.CustomizationFormText = "gridUpgradeLayoutControlItem";
            this.gridUpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 48);
            this.gridUpgradeLayoutControlItem.MinSize = new System.Drawing.Size(104, 24);
            this.gridUpgradeLayoutControlItem.Name = "gridUpgradeLayoutControlItem";
            this.gridUpgradeLayoutControlItem.Size = new System.Drawing.Size(468, 163);
            this.gridUpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.gridUpgradeLayoutControlItem.Text = "gridUpgradeLayoutControlItem";
            this.gridUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridUpgradeLayoutControlItem.TextToControlDistance = 0;
            this.gridUpgradeLayoutControlItem.TextVisible = false;
            // 
            // refreshUpgradeLayoutControlItem
            // 
            this.refreshUpgradeLayoutControlItem.Control = this.refreshButton;
            this.refreshUpgradeLayoutControlItem.CustomizationFormText = "refreshUpgradeLayoutControlItem";
            this.refreshUpgradeLayoutControlItem.Location = new System.Drawing.Point(396, 211);
            this.refreshUpgradeLayoutControlItem.Name = "refreshUpgradeLayoutControlItem";
            this.refreshUpgradeLayoutControlItem.Size = new System.Drawing.Size(72, 26);
            this.refreshUpgradeLayoutControlItem.Text = "refreshUpgradeLayoutControlItem";
            this.refreshUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.refreshUpgradeLayoutControlItem.TextToControlDistance = 0;
            this.refreshUpgradeLayoutControlItem.TextVisible = false;
            // 
            // message2UpgradeLayoutControlItem
            // 
            this.message2UpgradeLayoutControlItem.Control = this.labelControl1;
            this.message2UpgradeLayoutControlItem.CustomizationFormText = "message2UpgradeLayoutControlItem";
            this.message2UpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 211);
            this.message2UpgradeLayoutControlItem.MinSize = new System.Drawing.Size(67, 17);
            this.message2UpgradeLayoutControlItem.Name = "message2UpgradeLayoutControlItem";
            this.message2UpgradeLayoutControlItem.Size = new System.Drawing.Size(396, 26);
            this.message2UpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.message2UpgradeLayoutControlItem.Text = "message2UpgradeLayoutControlItem";
            this.message2UpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.message2UpgradeLayoutControlItem.TextToControlDistance = 0;
            this.message2UpgradeLayoutControlItem.TextVisible = false;
            // 
            // scriptBackgroundWorker
            // 
            this.scriptBackgroundWorker.WorkerReportsProgress = true;
            this.scriptBackgroundWorker.WorkerSupportsCancellation = true;
            this.scriptBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scriptBackgroundWorker_DoWork);
            this.scriptBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.scriptBackgroundWorker_ProgressChanged);
            this.scriptBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scriptBackgroundWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 382);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Brivitro Repository Creator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).EndInit();
            this.loginLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectMessageLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLablelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsCheckLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buyProLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutEmptySpaceItem3)).EndInit();
            this.progressWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControl)).EndInit();
            this.progressLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarProgressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptProgressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsProgressLayoutControlItem)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.finishLayoutControl)).EndInit();
            this.finishLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.runBrivitroCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.finishLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMessageFinishLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runFinishLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.administratorMessageFinishLayoutControlItem)).EndInit();
            this.errorWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControl)).EndInit();
            this.errorLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageErrorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsErrorLayoutControlItem)).EndInit();
            this.userWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutControl)).EndInit();
            this.userLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newUserNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserConfirmPasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserPasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newUserLoginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginUserLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordUserLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordUserLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameUserLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteUserLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLayoutEmptySpaceItem1)).EndInit();
            this.upgradeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectedUserBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.message2UpgradeLayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage progressWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraLayout.LayoutControl loginLayoutControl;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit hostTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup loginLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem hostTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl progressLayoutControl;
        private System.Windows.Forms.TextBox scriptTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup progressLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem scriptProgressLayoutControlItem;
        private System.ComponentModel.BackgroundWorker scriptBackgroundWorker;
        private DevExpress.XtraEditors.LabelControl userCreatedLabel;
        private DevExpress.XtraWizard.WizardPage errorWizardPage;
        private DevExpress.XtraLayout.LayoutControl errorLayoutControl;
        private DevExpress.XtraEditors.LabelControl scriptMessageLabel;
        private System.Windows.Forms.TextBox exceptionsTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup errorLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem messageErrorLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem exceptionsErrorLayoutControlItem;
        private DevExpress.XtraWizard.WizardPage userWizardPage;
        private DevExpress.XtraLayout.LayoutControl userLayoutControl;
        private DevExpress.XtraEditors.TextEdit newUserNameTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserConfirmPasswordTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserPasswordTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserLoginTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup userLayoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem loginUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem confirmPasswordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nameUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl finishLayoutControl;
        private DevExpress.XtraEditors.CheckEdit runBrivitroCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup finishLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem userMessageFinishLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem runFinishLayoutControlItem;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraLayout.LayoutControlItem progressBarProgressLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem databaseTextLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl connectMessageLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem connectMessageLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl userNoteLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem noteUserLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit showDetailsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem showDetailsProgressLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl administratorLicenseMessageLabel;
        private DevExpress.XtraLayout.LayoutControlItem administratorMessageFinishLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem loginLayoutEmptySpaceItem1;
        private DevExpress.Utils.ToolTipController customToolTipController;
        private DevExpress.XtraEditors.PictureEdit loginHelpPictureEdit;
        private DevExpress.XtraEditors.PictureEdit databaseHelpPictureEdit;
        private DevExpress.XtraEditors.PictureEdit hostHelpPictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem hostHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginHelpLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl passwordLabelControl;
        private DevExpress.XtraEditors.LabelControl loginLabelControl;
        private DevExpress.XtraEditors.LabelControl databaseLabelControl;
        private DevExpress.XtraEditors.LabelControl hostLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem hostLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLablelLoginLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem loginLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem1;
        private DevExpress.XtraEditors.CheckEdit windowsAuthenticationCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem windowsCheckLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl buyProLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem buyProLoginLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem loginLayoutEmptySpaceItem3;
        private DevExpress.XtraWizard.WizardPage upgradeWizardPage;
        private DevExpress.XtraEditors.LabelControl upgradeMessageLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraGrid.GridControl upgradeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView upgradeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn hostUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn loginUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn applicationUpgradeGridColumn;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem messageUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem gridUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshUpgradeLayoutControlItem;
        private System.Windows.Forms.BindingSource connectedUserBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem message2UpgradeLayoutControlItem;
    }
}
