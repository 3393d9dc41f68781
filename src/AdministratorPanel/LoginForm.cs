/*
 * Collects server, database, login and password for a SQL Server repository, checks them by
 * opening a connection and then asking LicenseHelper whether the login is an admin, and on success
 * hides itself and opens MainForm modally with the tested connection string. On load it reads the
 * last saved admin_panel server, database and login from an XML file under the user's
 * application-data folder, and puts focus in the first empty field. Pressing Return with every
 * field filled, or clicking OK, runs the same Login path. After a successful test it writes the
 * admin_panel values back through ConfigurationFileHelper, together with the brivitro values read
 * at load. Connection failures are reported with a message chosen from the SQL error number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using System.Xml;
using AdministratorPanel.DataClasses;
using AdministratorPanel.Helpers;

namespace AdministratorPanel 
{
    public partial class LoginForm : XtraForm
    {
        MainForm mainform;
        /// <summary>
        /// Set only by TryConnection, and only after the admin check passes; Login hands it to
        /// MainForm.
        /// </summary>
        String connectionString;

        /// <summary>
        /// This is a per-user path under %APPDATA%, and it is shared by the admin_panel and brivitro
        /// sections.
        /// </summary>
        string CONF_PATH = Environment.GetEnvironmentVariable("appdata") + "\\Brivitro\\BrivitroConnectionInfo.xml";
        /// <summary>
        /// Load replaces this with an empty LoginInfo before reading the file, so Login has an
        /// object to update even if reading fails.
        /// </summary>
        LoginInfo loginInfo;

        public LoginForm()
        {
            InitializeComponent();
            CenterToScreen();
            // The designer sets AllowHtmlString on this label, so the text renders as a link; the
            // click itself is handled in buyProLabelControl_Click.
            this.buyProLabelControl.Text = "<href=http://www.vendor.example#pricing>(Buy pro)</href> ";
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // Created before the autofill because any error there is swallowed; without this,
            // Login would have no object to write the server, database and login into.
            loginInfo = new LoginInfo();
            AutoFillInLastLoginData();
            BringToFront();
            TopMost = true;
        }

        private void AutoFillInLastLoginData()
        {
            // Any exception, such as a missing or malformed file, is ignored, and the fields stay
            // blank.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CONF_PATH);
                // The admin_panel values fill the fields. The brivitro values are kept only so that
                // CreateConfFile writes them back unchanged.
                loginInfo = new LoginInfo(ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "login"),
                    ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "database"),
                    ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "host"),
                    ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "login"),
                    ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "database"),
                    ConfigurationFileHelper.GetLoginValue(doc, "brivitro", "host"));

                this.hostTextEdit.Text = loginInfo.AdminHost;
                this.databaseTextEdit.Text = loginInfo.AdminDatabase;
                this.loginTextEdit.Text = loginInfo.AdminLogin;

                // Focus goes to the first field that is empty or only whitespace, in the order
                // server, database, login; otherwise to password. For example, a file with server
                // and database but no login selects the login field.
                if (String.IsNullOrEmpty(this.hostTextEdit.Text.Trim()))
                    this.hostTextEdit.Select();
                else if (String.IsNullOrEmpty(this.databaseTextEdit.Text.Trim()))
                    this.databaseTextEdit.Select();
                else if (String.IsNullOrEmpty(this.loginTextEdit.Text.Trim()))
                    this.loginTextEdit.Select();
                else
                    this.passwordTextEdit.Select();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs for every command key before the focused control sees it; only Return is handled,
        /// and the base call still runs afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    case Keys.Return:
                        // Return walks the same order as the autofill but also checks password, so
                        // it moves focus to the first empty field and logs in only when all four
                        // are filled.
                        if (String.IsNullOrEmpty(this.hostTextEdit.Text.Trim()))
                            this.hostTextEdit.Focus();
                        else if (String.IsNullOrEmpty(this.databaseTextEdit.Text.Trim()))
                            this.databaseTextEdit.Focus();
                        else if (String.IsNullOrEmpty(this.loginTextEdit.Text.Trim()))
                            this.loginTextEdit.Focus();
                        else if (String.IsNullOrEmpty(this.passwordTextEdit.Text.Trim()))
                            this.passwordTextEdit.Focus();
                        else
                            this.Login();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions that escape Login on the Return path are shown here, and key
                // processing still continues.
                CustomMessageBox.CustomMessageBoxForm.Show("Keyboard error:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Login()
        {
            // TryConnection shows its own message on failure, so a false result needs no further
            // handling.
            if (TryConnection())
            {
                try
                {
                    // Only the admin_panel values are updated, and the password is never copied
                    // into loginInfo.
                    loginInfo.AdminHost = this.hostTextEdit.Text;
                    loginInfo.AdminDatabase = this.databaseTextEdit.Text;
                    loginInfo.AdminLogin = this.loginTextEdit.Text;
                    ConfigurationFileHelper.CreateConfFile(loginInfo);
                }
                catch (Exception ex)
                {
                    // If the settings cannot be written, the method stops after its message, so the
                    // main window opens only after the last server, database and login have been saved.
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to save login values\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Uses the field that TryConnection set, not a new connection string. ShowDialog
                // blocks here until the main window closes, and this form stays hidden meanwhile.
                mainform = new MainForm(connectionString, this.databaseTextEdit.Text);
                this.Hide();
                mainform.ShowDialog();
            }
        }

        private bool TryConnection()
        {
            // This local shadows the field of the same name; the field receives it only when the
            // admin check succeeds.
            string connectionString = DatabaseHelper.GetConnectionString(this.hostTextEdit.Text,
                this.databaseTextEdit.Text, this.loginTextEdit.Text, this.passwordTextEdit.Text,
                windowsAuthenticationCheckEdit.Checked);
            string login = this.loginTextEdit.Text;
            try
            {
                // Opening and closing the connection only proves that the server, database and
                // credentials are accepted before the admin query runs.
                SqlConnection con = new SqlConnection(connectionString);
                con.Open();
                con.Close();

                if (LicenseHelper.IsUserAdmin(connectionString, login))
                {
                    this.connectionString = connectionString;
                    return true;
                }
                else
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("User " + login + " is not an admin",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // A SqlException gets a message picked by the number of its first error. Any other
                // exception, such as an ArgumentException from a malformed connection string, gets
                // the generic message.
                SqlException sqlex = ex as SqlException;
                if (sqlex != null)
                {
                    // For example, number 18456 adds the hint to check login and password, while a
                    // number not listed falls through to default and shows only the details.
                    switch (sqlex.Errors[0].Number)
                    {
                        case 53:
                            CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                                "Check server name and try again.\n" +
                                "Details:\n" + sqlex.Errors[0].Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                        case 4060:
                            CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                                "Check repository name and try again.\n" +
                                "Details:\n" + sqlex.Errors[0].Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                        case 18452:
                            CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                                "Cannot connect using windows credentials.\n" +
                                "Details:\n" + sqlex.Errors[0].Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                        case 18456:
                            CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                                "Check login and password and try again.\n" +
                                "Details:\n" + sqlex.Errors[0].Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                        default:
                            CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                                "Details:\n" + sqlex.Errors[0].Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                    }
                }
                else
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to connect to repository!\n" +
                        "Details:\n" + ex.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                // Every failing path ends here after its message, so Login neither saves values
                // nor opens the main window.
                return false;
            }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            Login();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
            // Close hides only this form; Application.Exit also ends the application's message
            // loops.
            Application.Exit();
        }

        private void windowsAuthenticationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Hides the login and password editors while Windows authentication is checked and
            // shows them again when it is cleared.
            this.loginLayoutControlItem.ContentVisible = this.passwordLayoutControlItem.ContentVisible = !this.windowsAuthenticationCheckEdit.Checked;
        }

        private void buyProLabelControl_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the pricing page through the shell. A failure, for example when no handler
                // is registered, is shown in a plain MessageBox.
                System.Diagnostics.Process.Start("http://www.vendor.example#pricing");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        // Selects entire text when focus is received
        private void textEdit_Enter(object sender, EventArgs e)
        {
            // The designer attaches this handler only to the Enter events of the four TextEdit
            // fields, so the cast has a TextEdit to work on.
            TextEdit textEdit = sender as TextEdit;
            // Selecting the whole text lets the user type straight over a remembered value.
            textEdit.SelectionStart = 0;
            textEdit.SelectionLength = textEdit.Text.Length;            
        }
    }
}
