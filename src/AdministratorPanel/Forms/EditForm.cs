/*
 * Provides a dialog that adds a new licence user or edits an existing one. It writes the result to
 * the database and to the list or grid the caller passed in. The constructor picks the mode: a
 * null row means add, and the form appends to licensesList; a non-null row means edit, and the
 * form copies into that row and refreshes gridView. The active check box, the Free/Key radio group
 * and the key box interact through SetControlsEnabled and the two change handlers, which together
 * decide whether the key box is visible. saveButton_Click validates the passwords and the key,
 * then either counts licences and inserts, or parses the key, updates, activates the user and may
 * change the password, before closing.
 */
using AdministratorPanel.DataClasses;
using AdministratorPanel.Helpers;
using CustomMessageBox;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AdministratorPanel.Forms
{
    /// <summary>
    /// Brivitro user license edit window
    /// </summary>
    public class EditForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The key stored for every free licence. It is also compared against to tell free rows
        /// from key rows.
        /// </summary>
        internal const string FREE_KEY = "LPDEDKDFLJABJKLCOCBBONBKJCIMDBMAKCMDPPAKIPHFEGKFCOCNBABGAHMKJKAJKNGBHIPDEIHIFOGAJEKMLFHHDEEEHOGJEHLLEMJLJAAOLALLABLOMJPJPHEIDALBDBLJNPKCMMDPCBOPGNDBJJFNAAJFNOOACOOBIMCAPLEEIFMNJHJJDDDBIAENLCJHLHPDNHFKPEFKOMJNAAAEPEPBNDOLDBKGPFEFECFKAGNNPHNDNIOKPPGEHCLGCEAD";

        /// <summary>
        /// The edited licence, or null in add mode. The save handler and the radio group handler
        /// both branch on whether it is null.
        /// </summary>
        LicenseDB row;
        /// <summary>
        /// Both this and databaseName are passed unchanged to the helper calls in saveButton_Click.
        /// </summary>
        string connectionString;
        string databaseName;
        GridView gridView;
        /// <summary>
        /// The caller's bound list. A new row is appended here so that views bound to it pick it
        /// up.
        /// </summary>
        BindingList<LicenseDB> licensesList;

        public EditForm(string connectionString, string databaseName, GridView gridView, BindingList<LicenseDB> licenses, LicenseDB row)
        {
            // Must run before any control is touched below, since the controls are created and
            // their event handlers wired there.
            InitializeComponent();
            this.connectionString = connectionString;
            this.databaseName = databaseName;

            // A null row means adding. gridView is kept only when editing and licensesList only
            // when adding.
            if (row != null)
            {
                // we are editing
                loginTextEdit.Properties.ReadOnly = true;
                // Assign the row before SetEditedRow, because setting the radio group there fires
                // licenseTypeRadioGroup_SelectedIndexChanged, which reads row to refill the key
                // box.
                this.row = row;
                this.gridView = gridView;

                // SetEditedRow sets the key box visibility again, so the final visibility comes
                // from it and from the radio group handler it may trigger.
                SetControlsEnabled(row.IsActive);
                SetEditedRow(row);
            }
            else
            {
                // we are adding
                licenseTypeRadioGroup.SelectedIndex = 0;
                // row stays null in add mode, so the radio group handler clears the key box rather
                // than restoring a stored key.
                licensesList = licenses;
            }
        }

        /// <summary>
        /// Setter for edited row
        /// </summary>
        /// <param name="row"></param>
        private void SetEditedRow(LicenseDB row)
        {
            // The password boxes get HiddenPass rather than a real password, and the save handler
            // compares against it to tell whether the password changed.
            loginTextEdit.Text = row.Login;
            nameTextEdit.Text = row.Name;
            passwordTextEdit.Text = row.HiddenPass;
            passwordConfirmTextEdit.Text = row.HiddenPass;
            keyMemoEdit.Text = row.Key;
            // A null LicenseType hides the key box without reading Key.
            keyLayoutControlItem.ContentVisible = row.LicenseType != null ? row.Key.Equals(FREE_KEY) : false;
            isActiveCheckEdit.Checked = row.IsActive;
            // Index 0 is Free: used for FREE_KEY or an empty licence type. Index 1 is Key.
            licenseTypeRadioGroup.SelectedIndex = row.LicenseType != null ? (row.Key.Equals(FREE_KEY) || String.IsNullOrEmpty(row.LicenseType)? 0 : 1) : 0;
        }

        /// <summary>
        /// Sets controls enabled/disabled
        /// </summary>
        /// <param name="active"></param>
        private void SetControlsEnabled(bool active)
        {
            // The chained assignment gives all four editors the same enabled state. The login box
            // and the key box are not part of it.
            nameTextEdit.Enabled = passwordTextEdit.Enabled = passwordConfirmTextEdit.Enabled = licenseTypeRadioGroup.Enabled
                = active; 
            // The key box is shown only for an active user with the Key option selected.
            keyLayoutControlItem.ContentVisible = active && licenseTypeRadioGroup.SelectedIndex != 0;
        }

        #region Events

        private void saveButton_Click(object sender, EventArgs e)
        {
            // A user who was inactive and is left inactive has nothing to save, so the form closes
            // with no database call. This check comes before the password check, so mismatched
            // passwords are ignored in that case.
            if (!isActiveCheckEdit.Checked && row != null && !row.IsActive)
                { Close(); return; }

            // When editing, both boxes start with the same HiddenPass, so an untouched pair passes
            // this check.
            if (!passwordTextEdit.Text.Equals(passwordConfirmTextEdit.Text))
            {
                CustomMessageBoxForm.Show("Passwords don't match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A free licence is saved under FREE_KEY, so the key box is filled with it before
            // validation and counting. Free users therefore share one key and one count.
            if (isActiveCheckEdit.Checked && (licenseTypeRadioGroup.SelectedIndex == 0))
                keyMemoEdit.Text = FREE_KEY;

            // Inactive users skip key validation, so the key box text is stored as it is.
            if (isActiveCheckEdit.Checked && !LicenseHelper.IsKeyValid(keyMemoEdit.Text))
            {
                CustomMessageBoxForm.Show("Wrong license key\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // new user
            if (row == null)
            {
                // Counts the existing licences under this key. For free users this counts the rows
                // stored with FREE_KEY.
                int licensesCount = LicenseHelper.GetLicensesCount(connectionString, keyMemoEdit.Text);
                // An inactive user uses no key number, so the limit is int.MaxValue and the count
                // check passes. With a key allowing 5 and 5 already counted, 5 < 5 fails and the
                // add is refused.
                int licensesMax = isActiveCheckEdit.Checked ? new LicenseKey(keyMemoEdit.Text).Number : int.MaxValue;
                if (licensesCount < licensesMax)
                {
                    // The last argument marks the row as free when the key box holds FREE_KEY,
                    // which is the case for every active user with Free selected.
                    LicenseDB newRow = new LicenseDB(loginTextEdit.Text, nameTextEdit.Text, passwordTextEdit.Text, keyMemoEdit.Text, isActiveCheckEdit.Checked, 
                        true, keyMemoEdit.Text.Equals(FREE_KEY));

                    // This runs after the licence count, so a full key is reported before any
                    // missing fields.
                    if (!newRow.IsComplete())
                    {
                        CustomMessageBoxForm.Show("All fields are required!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // If the insert returns false, no message is shown here and the form still
                    // closes.
                    if (DatabaseHelper.AddLicenseToDatabase(connectionString, databaseName, newRow))
                    {
                        // The row is added to the bound list only after the database insert
                        // succeeds.
                        licensesList.Add(newRow);
                        CustomMessageBoxForm.Show("User " + newRow.Login + " added succesfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else CustomMessageBoxForm.Show("There are no remaining licenses", "No license", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // edit existing user
            else
            {
                // This stays true for domain users, so the row is still copied and refreshed
                // without a password change.
                bool updated = true; // don't edit user's windows password
                // Login comes from the stored row, since the login box is read-only when editing.
                LicenseDB newRow = new LicenseDB(row.Login, nameTextEdit.Text, passwordTextEdit.Text, keyMemoEdit.Text, isActiveCheckEdit.Checked, false,
                    keyMemoEdit.Text.Equals(FREE_KEY));
                // This stays 0 when the user is inactive, because no key is parsed then.
                int oldLicenseNo = 0;
                LicenseKey licenseKey = null;
                if (isActiveCheckEdit.Checked)
                {
                    // Parsing the key can throw. The form then stays open so the key can be
                    // corrected.
                    try
                    {
                        licenseKey = new LicenseKey(keyMemoEdit.Text);
                        oldLicenseNo = licenseKey.Number;
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBoxForm.Show("Unable to decrypt license key\n" + ex.Message, "Error", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // A false result skips both activation and the password change, and the form still
                // closes.
                if (DatabaseHelper.UpdateLicenseInDatabase(connectionString, newRow, keyMemoEdit.Text, oldLicenseNo))
                {
                    // Sets the user's active state separately from the licence update. Both calls
                    // must succeed before the grid row is refreshed.
                    if (LicenseHelper.ActivateUser(connectionString, databaseName, newRow.Login, newRow.IsActive))
                    {
                        // if windows login without domain
                        if (!newRow.IsDomainUser)
                        {
                            // The password boxes start out holding HiddenPass, so an unchanged box
                            // means the password is left alone. Only a different value is sent to
                            // ChangeUserPassword.
                            if (passwordTextEdit.Text.Equals(newRow.HiddenPass))
                                updated = true;
                            else
                                updated = LicenseHelper.ChangeUserPassword(connectionString, newRow.Login, newRow.Pass);
                        }

                        // If the password change fails, the grid row is not refreshed, even though
                        // the licence update and activation already went through.
                        if (updated)
                        {
                            // This updates the object the grid already shows, so RefreshData is
                            // enough to show the new values.
                            row.Copy(newRow);
                            gridView.RefreshData();
                            CustomMessageBoxForm.Show("User " + newRow.Login + " updated succesfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            // Every path that gets this far closes the form, whether or not the database calls
            // succeeded. Only validation failures return earlier and keep it open.
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void isActiveCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the new state from the sender, which InitializeComponent wires to
            // isActiveCheckEdit.
            SetControlsEnabled((sender as DevExpress.XtraEditors.CheckEdit).Checked);
        }

        private void licenseTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.RadioGroup radioGroup =  (sender as DevExpress.XtraEditors.RadioGroup);
            // Switching the licence type restores the stored key unless it is FREE_KEY. Otherwise
            // the box is cleared, so FREE_KEY is never offered as a typed key.
            keyMemoEdit.Text = (row != null && !row.Key.Equals(FREE_KEY)) ? row.Key : "";
            // Applies the same visibility rule as SetControlsEnabled after the key text has been
            // reset.
            keyLayoutControlItem.ContentVisible = isActiveCheckEdit.Checked && radioGroup.SelectedIndex != 0;
        }
        #endregion

        /// <summary>
        /// Catches Escape at form level, so it closes the dialog whichever editor has focus. An
        /// exception raised while closing is shown as a warning instead of propagating.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    // Escape closes the form, but the key is still passed on to the base handler.
                    case Keys.Escape:
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Keyboard error:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Designer

        /// <summary>
        /// The controls created, laid out and wired by InitializeComponent.
        /// </summary>
        private LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit passwordConfirmTextEdit;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.RadioGroup licenseTypeRadioGroup;
        private DevExpress.XtraEditors.CheckEdit isActiveCheckEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.MemoEdit keyMemoEdit;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem loginLayoutControlItem;
        private LayoutControlItem passwordLayoutControlItem;
        private LayoutControlItem licenseTypeLayoutControlItem;
        private LayoutControlItem keyLayoutControlItem;
        private LayoutControlItem isActiveLayoutControlItem;
        private LayoutControlItem cancelLayoutControlItem;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem passwordConfirmLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private LayoutControlItem saveLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private LayoutControlItem nameLayoutControlItem;
        /// <summary>
        /// Stays null unless a component container is created, which is why Dispose checks it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Releases the component container if there is one, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors, places them in a single-column layout control, and wires the four
        /// event handlers. The radio items are added in Free, Key order, which the index checks
        /// elsewhere rely on. isActiveCheckEdit starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditForm));
            this.layoutControl = new LayoutControl();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordConfirmTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenseTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.isActiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.keyMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup = new LayoutControlGroup();
            this.loginLayoutControlItem = new LayoutControlItem();
            this.passwordLayoutControlItem = new LayoutControlItem();
            this.licenseTypeLayoutControlItem = new LayoutControlItem();
            this.keyLayoutControlItem = new LayoutControlItem();
            this.isActiveLayoutControlItem = new LayoutControlItem();
            this.cancelLayoutControlItem = new LayoutControlItem();
            this.saveLayoutControlItem = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.passwordConfirmLayoutControlItem = new LayoutControlItem();
            this.nameLayoutControlItem = new LayoutControlItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.passwordConfirmTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.licenseTypeRadioGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.isActiveCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.keyMemoEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((ISupportInitialize)(this.loginLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.passwordLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.licenseTypeLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.keyLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.isActiveLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.cancelLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.saveLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.passwordConfirmLayoutControlItem)).BeginInit();
            ((ISupportInitialize)(this.nameLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.nameTextEdit);
            this.layoutControl.Controls.Add(this.passwordConfirmTextEdit);
            this.layoutControl.Controls.Add(this.cancelButton);
            this.layoutControl.Controls.Add(this.saveButton);
            this.layoutControl.Controls.Add(this.licenseTypeRadioGroup);
            this.layoutControl.Controls.Add(this.isActiveCheckEdit);
            this.layoutControl.Controls.Add(this.loginTextEdit);
            this.layoutControl.Controls.Add(this.passwordTextEdit);
            this.layoutControl.Controls.Add(this.keyMemoEdit);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(671, 234, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(360, 299);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl2";
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Location = new Point(101, 36);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Size = new Size(247, 20);
            this.nameTextEdit.StyleController = this.layoutControl;
            this.nameTextEdit.TabIndex = 13;
            // 
            // passwordConfirmTextEdit
            // 
            this.passwordConfirmTextEdit.Location = new Point(101, 84);
            this.passwordConfirmTextEdit.Name = "passwordConfirmTextEdit";
            this.passwordConfirmTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordConfirmTextEdit.Size = new Size(247, 20);
            this.passwordConfirmTextEdit.StyleController = this.layoutControl;
            this.passwordConfirmTextEdit.TabIndex = 12;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(277, 265);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(71, 22);
            this.cancelButton.StyleController = this.layoutControl;
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new Point(202, 265);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(71, 22);
            this.saveButton.StyleController = this.layoutControl;
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // licenseTypeRadioGroup
            // 
            this.licenseTypeRadioGroup.Location = new Point(101, 127);
            this.licenseTypeRadioGroup.Margin = new System.Windows.Forms.Padding(0);
            this.licenseTypeRadioGroup.Name = "licenseTypeRadioGroup";
            this.licenseTypeRadioGroup.Properties.Appearance.BackColor = Color.Transparent;
            this.licenseTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.licenseTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.licenseTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Free"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Key")});
            this.licenseTypeRadioGroup.Size = new Size(247, 49);
            this.licenseTypeRadioGroup.StyleController = this.layoutControl;
            this.licenseTypeRadioGroup.TabIndex = 10;
            this.licenseTypeRadioGroup.SelectedIndexChanged += new EventHandler(this.licenseTypeRadioGroup_SelectedIndexChanged);
            // 
            // isActiveCheckEdit
            // 
            this.isActiveCheckEdit.EditValue = true;
            this.isActiveCheckEdit.Location = new Point(101, 108);
            this.isActiveCheckEdit.Name = "isActiveCheckEdit";
            this.isActiveCheckEdit.Properties.Caption = "";
            this.isActiveCheckEdit.Size = new Size(247, 19);
            this.isActiveCheckEdit.StyleController = this.layoutControl;
            this.isActiveCheckEdit.TabIndex = 5;
            this.isActiveCheckEdit.CheckedChanged += new EventHandler(this.isActiveCheckEdit_CheckedChanged);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.Location = new Point(101, 12);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new Size(247, 20);
            this.loginTextEdit.StyleController = this.layoutControl;
            this.loginTextEdit.TabIndex = 0;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new Point(101, 60);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new Size(247, 20);
            this.passwordTextEdit.StyleController = this.layoutControl;
            this.passwordTextEdit.TabIndex = 1;
            // 
            // keyMemoEdit
            // 
            this.keyMemoEdit.Location = new Point(101, 180);
            this.keyMemoEdit.Name = "keyMemoEdit";
            this.keyMemoEdit.Properties.ScrollBars = ScrollBars.None;
            this.keyMemoEdit.Size = new Size(247, 81);
            this.keyMemoEdit.StyleController = this.layoutControl;
            this.keyMemoEdit.TabIndex = 6;
            this.keyMemoEdit.UseOptimizedRendering = true;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                this.loginLayoutControlItem,
                this.passwordLayoutControlItem,
                this.licenseTypeLayoutControlItem,
                this.keyLayoutControlItem,
                this.isActiveLayoutControlItem,
                this.cancelLayoutControlItem,
                this.saveLayoutControlItem,
                this.emptySpaceItem1,
                this.passwordConfirmLayoutControlItem,
                this.nameLayoutControlItem});
            this.layoutControlGroup.Location = new Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new Size(360, 299);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // loginLayoutControlItem
            // 
            this.loginLayoutControlItem.Control = this.loginTextEdit;
            this.loginLayoutControlItem.CustomizationFormText = "User";
            this.loginLayoutControlItem.Location = new Point(0, 0);
            this.loginLayoutControlItem.MaxSize = new Size(0, 24);
            this.loginLayoutControlItem.MinSize = new Size(103, 24);
            this.loginLayoutControlItem.Name = "loginLayoutControlItem";
            this.loginLayoutControlItem.Size = new Size(340, 24);
            this.loginLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.loginLayoutControlItem.Text = "Login";
            this.loginLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // passwordLayoutControlItem
            // 
            this.passwordLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordLayoutControlItem.CustomizationFormText = "Password";
            this.passwordLayoutControlItem.Location = new Point(0, 48);
            this.passwordLayoutControlItem.MaxSize = new Size(0, 24);
            this.passwordLayoutControlItem.MinSize = new Size(103, 24);
            this.passwordLayoutControlItem.Name = "passwordLayoutControlItem";
            this.passwordLayoutControlItem.Size = new Size(340, 24);
            this.passwordLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.passwordLayoutControlItem.Text = "Password";
            this.passwordLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // licenseTypeLayoutControlItem
            // 
            this.licenseTypeLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.licenseTypeLayoutControlItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.licenseTypeLayoutControlItem.Control = this.licenseTypeRadioGroup;
            this.licenseTypeLayoutControlItem.CustomizationFormText = "License key";
            this.licenseTypeLayoutControlItem.Location = new Point(0, 115);
            this.licenseTypeLayoutControlItem.MinSize = new Size(143, 42);
            this.licenseTypeLayoutControlItem.Name = "licenseTypeLayoutControlItem";
            this.licenseTypeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.licenseTypeLayoutControlItem.Size = new Size(340, 53);
            this.licenseTypeLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.licenseTypeLayoutControlItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.licenseTypeLayoutControlItem.Text = "License key";
            this.licenseTypeLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // keyLayoutControlItem
            // 
            this.keyLayoutControlItem.Control = this.keyMemoEdit;
            this.keyLayoutControlItem.CustomizationFormText = "Key";
            this.keyLayoutControlItem.Location = new Point(0, 168);
            this.keyLayoutControlItem.MinSize = new Size(103, 20);
            this.keyLayoutControlItem.Name = "keyLayoutControlItem";
            this.keyLayoutControlItem.Size = new Size(340, 85);
            this.keyLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.keyLayoutControlItem.Text = " ";
            this.keyLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // isActiveLayoutControlItem
            // 
            this.isActiveLayoutControlItem.Control = this.isActiveCheckEdit;
            this.isActiveLayoutControlItem.CustomizationFormText = "Is Brivitro user";
            this.isActiveLayoutControlItem.Location = new Point(0, 96);
            this.isActiveLayoutControlItem.MaxSize = new Size(0, 19);
            this.isActiveLayoutControlItem.MinSize = new Size(55, 19);
            this.isActiveLayoutControlItem.Name = "isActiveLayoutControlItem";
            this.isActiveLayoutControlItem.Size = new Size(340, 19);
            this.isActiveLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.isActiveLayoutControlItem.Text = "Is Brivitro user";
            this.isActiveLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // cancelLayoutControlItem
            // 
            this.cancelLayoutControlItem.Control = this.cancelButton;
            this.cancelLayoutControlItem.CustomizationFormText = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Location = new Point(265, 253);
            this.cancelLayoutControlItem.MaxSize = new Size(75, 26);
            this.cancelLayoutControlItem.MinSize = new Size(75, 26);
            this.cancelLayoutControlItem.Name = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Size = new Size(75, 26);
            this.cancelLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.cancelLayoutControlItem.Text = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.TextSize = new Size(0, 0);
            this.cancelLayoutControlItem.TextToControlDistance = 0;
            this.cancelLayoutControlItem.TextVisible = false;
            // 
            // saveLayoutControlItem
            // 
            this.saveLayoutControlItem.Control = this.saveButton;
            this.saveLayoutControlItem.CustomizationFormText = "saveLayoutControlItem";
            this.saveLayoutControlItem.Location = new Point(190, 253);
            this.saveLayoutControlItem.MaxSize = new Size(75, 26);
            this.saveLayoutControlItem.MinSize = new Size(75, 26);
            this.saveLayoutControlItem.Name = "saveLayoutControlItem";
            this.saveLayoutControlItem.Size = new Size(75, 26);
            this.saveLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.saveLayoutControlItem.Text = "saveLayoutControlItem";
            this.saveLayoutControlItem.TextSize = new Size(0, 0);
            this.saveLayoutControlItem.TextToControlDistance = 0;
            this.saveLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0, 253);
            this.emptySpaceItem1.MinSize = new Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(190, 26);
            this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // passwordConfirmLayoutControlItem
            // 
            this.passwordConfirmLayoutControlItem.Control = this.passwordConfirmTextEdit;
            this.passwordConfirmLayoutControlItem.CustomizationFormText = "Confirm";
            this.passwordConfirmLayoutControlItem.Location = new Point(0, 72);
            this.passwordConfirmLayoutControlItem.Name = "passwordConfirmLayoutControlItem";
            this.passwordConfirmLayoutControlItem.Size = new Size(340, 24);
            this.passwordConfirmLayoutControlItem.Text = "Confirm password";
            this.passwordConfirmLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // nameLayoutControlItem
            // 
            this.nameLayoutControlItem.Control = this.nameTextEdit;
            this.nameLayoutControlItem.CustomizationFormText = "Full name";
            this.nameLayoutControlItem.Location = new Point(0, 24);
            this.nameLayoutControlItem.Name = "nameLayoutControlItem";
            this.nameLayoutControlItem.Size = new Size(340, 24);
            this.nameLayoutControlItem.Text = "Full name";
            this.nameLayoutControlItem.TextSize = new Size(86, 13);
            // 
            // EditForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 299);
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "EditForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Details";
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.passwordConfirmTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.licenseTypeRadioGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.isActiveCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.keyMemoEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((ISupportInitialize)(this.loginLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.passwordLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.licenseTypeLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.keyLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.isActiveLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.cancelLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.saveLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.passwordConfirmLayoutControlItem)).EndInit();
            ((ISupportInitialize)(this.nameLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
