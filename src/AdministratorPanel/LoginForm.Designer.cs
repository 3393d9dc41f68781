namespace AdministratorPanel
{
    partial class LoginForm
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
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.loginLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.buyProLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.windowsAuthenticationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.messageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.loginButton = new DevExpress.XtraEditors.SimpleButton();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.hostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.serverLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.cancelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.messageLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.windowsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buyProLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.loginLabel = new DevExpress.XtraEditors.LabelControl();
            this.loginPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).BeginInit();
            this.loginLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buyProLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginPictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // loginLayoutControl
            // 
            this.loginLayoutControl.AllowCustomizationMenu = false;
            this.loginLayoutControl.BackColor = System.Drawing.Color.Transparent;
            this.loginLayoutControl.Controls.Add(this.buyProLabelControl);
            this.loginLayoutControl.Controls.Add(this.windowsAuthenticationCheckEdit);
            this.loginLayoutControl.Controls.Add(this.messageLabelControl);
            this.loginLayoutControl.Controls.Add(this.cancelButton);
            this.loginLayoutControl.Controls.Add(this.loginButton);
            this.loginLayoutControl.Controls.Add(this.passwordTextEdit);
            this.loginLayoutControl.Controls.Add(this.loginTextEdit);
            this.loginLayoutControl.Controls.Add(this.databaseTextEdit);
            this.loginLayoutControl.Controls.Add(this.hostTextEdit);
            this.loginLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginLayoutControl.Location = new System.Drawing.Point(0, 136);
            this.loginLayoutControl.Name = "loginLayoutControl";
            this.loginLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(927, 222, 250, 350);
            this.loginLayoutControl.Root = this.layoutControlGroup;
            this.loginLayoutControl.Size = new System.Drawing.Size(449, 193);
            this.loginLayoutControl.TabIndex = 0;
            this.loginLayoutControl.Text = "layoutControl1";
            // 
            // buyProLabelControl
            // 
            this.buyProLabelControl.AllowHtmlString = true;
            this.buyProLabelControl.Location = new System.Drawing.Point(239, 125);
            this.buyProLabelControl.Name = "buyProLabelControl";
            this.buyProLabelControl.Size = new System.Drawing.Size(187, 19);
            this.buyProLabelControl.StyleController = this.loginLayoutControl;
            this.buyProLabelControl.TabIndex = 19;
            this.buyProLabelControl.Text = "Buy pro";
            this.buyProLabelControl.Click += new System.EventHandler(this.buyProLabelControl_Click);
            // 
            // windowsAuthenticationCheckEdit
            // 
            this.windowsAuthenticationCheckEdit.Enabled = false;
            this.windowsAuthenticationCheckEdit.Location = new System.Drawing.Point(98, 125);
            this.windowsAuthenticationCheckEdit.Name = "windowsAuthenticationCheckEdit";
            this.windowsAuthenticationCheckEdit.Properties.Caption = "Windows authentication";
            this.windowsAuthenticationCheckEdit.Size = new System.Drawing.Size(137, 19);
            this.windowsAuthenticationCheckEdit.StyleController = this.loginLayoutControl;
            this.windowsAuthenticationCheckEdit.TabIndex = 17;
            this.windowsAuthenticationCheckEdit.CheckedChanged += new System.EventHandler(this.windowsAuthenticationCheckEdit_CheckedChanged);
            // 
            // messageLabelControl
            // 
            this.messageLabelControl.Location = new System.Drawing.Point(98, 2);
            this.messageLabelControl.Name = "messageLabelControl";
            this.messageLabelControl.Size = new System.Drawing.Size(168, 13);
            this.messageLabelControl.StyleController = this.loginLayoutControl;
            this.messageLabelControl.TabIndex = 16;
            this.messageLabelControl.Text = "Please log in to Brivitro repository";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(358, 158);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(78, 22);
            this.cancelButton.StyleController = this.loginLayoutControl;
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(278, 158);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(76, 22);
            this.loginButton.StyleController = this.loginLayoutControl;
            this.loginButton.TabIndex = 14;
            this.loginButton.Text = "OK";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new System.Drawing.Point(151, 101);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(285, 20);
            this.passwordTextEdit.StyleController = this.loginLayoutControl;
            this.passwordTextEdit.TabIndex = 11;
            this.passwordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.Location = new System.Drawing.Point(151, 77);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(285, 20);
            this.loginTextEdit.StyleController = this.loginLayoutControl;
            this.loginTextEdit.TabIndex = 10;
            this.loginTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.Location = new System.Drawing.Point(151, 53);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(285, 20);
            this.databaseTextEdit.StyleController = this.loginLayoutControl;
            this.databaseTextEdit.TabIndex = 9;
            this.databaseTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // hostTextEdit
            // 
            this.hostTextEdit.Location = new System.Drawing.Point(151, 29);
            this.hostTextEdit.Name = "hostTextEdit";
            this.hostTextEdit.Size = new System.Drawing.Size(285, 20);
            this.hostTextEdit.StyleController = this.loginLayoutControl;
            this.hostTextEdit.TabIndex = 8;
            this.hostTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.serverLayoutControlItem,
            this.databaseLayoutControlItem,
            this.loginLayoutControlItem,
            this.passwordLayoutControlItem,
            this.okLayoutControlItem,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem2,
            this.cancelLayoutControlItem,
            this.messageLayoutControlItem,
            this.emptySpaceItem5,
            this.windowsLayoutControlItem,
            this.buyProLayoutControlItem,
            this.emptySpaceItem6});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 11, 0, 11);
            this.layoutControlGroup.Size = new System.Drawing.Size(449, 193);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // serverLayoutControlItem
            // 
            this.serverLayoutControlItem.Control = this.hostTextEdit;
            this.serverLayoutControlItem.CustomizationFormText = "Server:";
            this.serverLayoutControlItem.Location = new System.Drawing.Point(85, 27);
            this.serverLayoutControlItem.Name = "serverLayoutControlItem";
            this.serverLayoutControlItem.Size = new System.Drawing.Size(342, 24);
            this.serverLayoutControlItem.Text = "Server:";
            this.serverLayoutControlItem.TextSize = new System.Drawing.Size(50, 13);
            // 
            // databaseLayoutControlItem
            // 
            this.databaseLayoutControlItem.Control = this.databaseTextEdit;
            this.databaseLayoutControlItem.CustomizationFormText = "Database:";
            this.databaseLayoutControlItem.Location = new System.Drawing.Point(85, 51);
            this.databaseLayoutControlItem.Name = "databaseLayoutControlItem";
            this.databaseLayoutControlItem.Size = new System.Drawing.Size(342, 24);
            this.databaseLayoutControlItem.Text = "Database:";
            this.databaseLayoutControlItem.TextSize = new System.Drawing.Size(50, 13);
            // 
            // loginLayoutControlItem
            // 
            this.loginLayoutControlItem.Control = this.loginTextEdit;
            this.loginLayoutControlItem.CustomizationFormText = "Login:";
            this.loginLayoutControlItem.Location = new System.Drawing.Point(85, 75);
            this.loginLayoutControlItem.Name = "loginLayoutControlItem";
            this.loginLayoutControlItem.Size = new System.Drawing.Size(342, 24);
            this.loginLayoutControlItem.Text = "Login:";
            this.loginLayoutControlItem.TextSize = new System.Drawing.Size(50, 13);
            // 
            // passwordLayoutControlItem
            // 
            this.passwordLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordLayoutControlItem.CustomizationFormText = "Password:";
            this.passwordLayoutControlItem.Location = new System.Drawing.Point(85, 99);
            this.passwordLayoutControlItem.Name = "passwordLayoutControlItem";
            this.passwordLayoutControlItem.Size = new System.Drawing.Size(342, 24);
            this.passwordLayoutControlItem.Text = "Password:";
            this.passwordLayoutControlItem.TextSize = new System.Drawing.Size(50, 13);
            // 
            // okLayoutControlItem
            // 
            this.okLayoutControlItem.Control = this.loginButton;
            this.okLayoutControlItem.CustomizationFormText = "okLayoutControlItem";
            this.okLayoutControlItem.Location = new System.Drawing.Point(265, 156);
            this.okLayoutControlItem.MaxSize = new System.Drawing.Size(80, 26);
            this.okLayoutControlItem.MinSize = new System.Drawing.Size(80, 26);
            this.okLayoutControlItem.Name = "okLayoutControlItem";
            this.okLayoutControlItem.Size = new System.Drawing.Size(80, 26);
            this.okLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.okLayoutControlItem.Text = "okLayoutControlItem";
            this.okLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.okLayoutControlItem.TextToControlDistance = 0;
            this.okLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(253, 156);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(12, 26);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(12, 26);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(12, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(85, 156);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(168, 26);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(85, 147);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(85, 147);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(85, 182);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(85, 146);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(342, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // cancelLayoutControlItem
            // 
            this.cancelLayoutControlItem.Control = this.cancelButton;
            this.cancelLayoutControlItem.CustomizationFormText = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Location = new System.Drawing.Point(345, 156);
            this.cancelLayoutControlItem.Name = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Size = new System.Drawing.Size(82, 26);
            this.cancelLayoutControlItem.Text = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayoutControlItem.TextToControlDistance = 0;
            this.cancelLayoutControlItem.TextVisible = false;
            // 
            // messageLayoutControlItem
            // 
            this.messageLayoutControlItem.Control = this.messageLabelControl;
            this.messageLayoutControlItem.CustomizationFormText = "messageLayoutControlItem";
            this.messageLayoutControlItem.Location = new System.Drawing.Point(85, 0);
            this.messageLayoutControlItem.Name = "messageLayoutControlItem";
            this.messageLayoutControlItem.Size = new System.Drawing.Size(342, 17);
            this.messageLayoutControlItem.Text = "messageLayoutControlItem";
            this.messageLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageLayoutControlItem.TextToControlDistance = 0;
            this.messageLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(85, 17);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(342, 10);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // windowsLayoutControlItem
            // 
            this.windowsLayoutControlItem.Control = this.windowsAuthenticationCheckEdit;
            this.windowsLayoutControlItem.CustomizationFormText = "windowsLayoutControlItem";
            this.windowsLayoutControlItem.Location = new System.Drawing.Point(85, 123);
            this.windowsLayoutControlItem.Name = "windowsLayoutControlItem";
            this.windowsLayoutControlItem.Size = new System.Drawing.Size(141, 23);
            this.windowsLayoutControlItem.Text = "windowsLayoutControlItem";
            this.windowsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.windowsLayoutControlItem.TextToControlDistance = 0;
            this.windowsLayoutControlItem.TextVisible = false;
            // 
            // buyProLayoutControlItem
            // 
            this.buyProLayoutControlItem.Control = this.buyProLabelControl;
            this.buyProLayoutControlItem.CustomizationFormText = "buyProLayoutControlItem";
            this.buyProLayoutControlItem.Location = new System.Drawing.Point(226, 123);
            this.buyProLayoutControlItem.MinSize = new System.Drawing.Size(41, 17);
            this.buyProLayoutControlItem.Name = "buyProLayoutControlItem";
            this.buyProLayoutControlItem.Size = new System.Drawing.Size(191, 23);
            this.buyProLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buyProLayoutControlItem.Text = "buyProLayoutControlItem";
            this.buyProLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.buyProLayoutControlItem.TextToControlDistance = 0;
            this.buyProLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(417, 123);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(0, 23);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(10, 23);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(10, 23);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // loginLabel
            // 
            this.loginLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loginLabel.Location = new System.Drawing.Point(47, 67);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.Size = new System.Drawing.Size(0, 13);
            this.loginLabel.TabIndex = 2;
            // 
            // loginPictureEdit
            // 
            this.loginPictureEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.loginPictureEdit.EditValue = global::Brivitro.Properties.Resources.admin_login;
            this.loginPictureEdit.Location = new System.Drawing.Point(0, 0);
            this.loginPictureEdit.Name = "loginPictureEdit";
            this.loginPictureEdit.Properties.AllowFocused = false;
            this.loginPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.loginPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.loginPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.loginPictureEdit.Properties.Padding = new System.Windows.Forms.Padding(11);
            this.loginPictureEdit.Size = new System.Drawing.Size(449, 136);
            this.loginPictureEdit.TabIndex = 3;
            // 
            // LoginForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(449, 329);
            this.Controls.Add(this.loginLabel);
            this.Controls.Add(this.loginLayoutControl);
            this.Controls.Add(this.loginPictureEdit);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Brivitro Administration Console";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).EndInit();
            this.loginLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buyProLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginPictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl loginLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraEditors.TextEdit hostTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem serverLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem databaseLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton loginButton;
        private DevExpress.XtraLayout.LayoutControlItem okLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.PictureEdit loginPictureEdit;
        private DevExpress.XtraEditors.LabelControl loginLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl messageLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem messageLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.CheckEdit windowsAuthenticationCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem windowsLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl buyProLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem buyProLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
    }
}
