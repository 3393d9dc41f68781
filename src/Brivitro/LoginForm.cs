/*
 * Logs a user in to a repository database, then hands over to the main window. InitializeComponent
 * builds the four fields and two buttons in code. Load fills host, database and login from an XML
 * file under the AppData folder, and a login that connects writes them back. Login runs its steps
 * in a fixed order: test the connection, store the connection string and last-connection values,
 * save the fields, check the repository version, read the login's licence row, then set the
 * functionality from the key's type. The click handler waits for the warm-up thread, hides this
 * form and shows MainForm modally only after every step passes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AdministratorPanel.Helpers;
using CustomMessageBox;
using DevExpress.XtraEditors;
using Brivitro.Classes;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.Properties;

namespace Brivitro
{
    /// <summary>
    /// Logs in to a repository: connects, checks the repository's version and the login's licence,
    /// then opens the main window. The last host, database and login are kept in the "brivitro"
    /// section of the connection file the other programs share.
    /// </summary>
    public class LoginForm : XtraForm
    {
        /// <summary>
        /// The file's brivitro section holds host, database and login as child elements of the info
        /// root.
        /// </summary>
        private readonly string CONF_PATH = Environment.GetEnvironmentVariable("appdata") + @"\Brivitro\BrivitroConnectionInfo.xml";

        /// <summary>
        /// The main window's warm-up, run meanwhile; joined before the real window is made.
        /// </summary>
        private readonly Thread mainFormThread;

        private TextEdit hostTextEdit;
        private TextEdit databaseTextEdit;
        private TextEdit loginTextEdit;
        /// <summary>
        /// SaveLoginValues never writes this field back, so it is always empty when the form opens.
        /// </summary>
        private TextEdit passwordTextEdit;
        private SimpleButton loginButton;
        private SimpleButton cancelButton;

        /// <summary>
        /// The thread is only stored here; loginButton_Click joins it after a successful login, so
        /// MainForm(true) is built only once the warm-up has ended.
        /// </summary>
        public LoginForm(Thread mainFormThread)
        {
            this.mainFormThread = mainFormThread;
            InitializeComponent();
        }

        /// <summary>
        /// Rows are 30 pixels apart starting at 14 (tops 14, 44, 74 and 104), each label 3 pixels
        /// lower than its field; the buttons sit at 142, below the last field, which ends at 125.
        /// Enter presses Log in and Escape presses Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            hostTextEdit = new TextEdit { Name = "hostTextEdit" };
            databaseTextEdit = new TextEdit { Name = "databaseTextEdit" };
            loginTextEdit = new TextEdit { Name = "loginTextEdit" };
            passwordTextEdit = new TextEdit { Name = "passwordTextEdit" };
            passwordTextEdit.Properties.UseSystemPasswordChar = true;
            loginButton = new SimpleButton { Name = "loginButton", Text = "Log in", Bounds = new Rectangle(150, 142, 90, 25) };
            cancelButton = new SimpleButton { Name = "cancelButton", Text = "Cancel", Bounds = new Rectangle(250, 142, 90, 25), DialogResult = DialogResult.Cancel };
            loginButton.Click += loginButton_Click;
            cancelButton.Click += (sender, e) => Close();

            int top = 14;
            foreach (Control[] row in new[] {
                new Control[] { new LabelControl { Text = "Host:" }, hostTextEdit },
                new Control[] { new LabelControl { Text = "Database:" }, databaseTextEdit },
                new Control[] { new LabelControl { Text = "Login:" }, loginTextEdit },
                new Control[] { new LabelControl { Text = "Password:" }, passwordTextEdit } })
            {
                row[0].Bounds = new Rectangle(14, top + 3, 120, 18);
                row[1].Bounds = new Rectangle(150, top, 190, 21);
                Controls.AddRange(row);
                top += 30;
            }
            Controls.Add(loginButton);
            Controls.Add(cancelButton);
            AcceptButton = loginButton;
            CancelButton = cancelButton;
            Name = "LoginForm";
            Text = "Brivitro - log in to the repository";
            ClientSize = new Size(356, 182);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += LoginForm_Load;
        }

        /// <summary>
        /// Fills the fields from the file and focuses the first empty one; a missing or unreadable
        /// file leaves them empty.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            // Any failure, such as a missing file or malformed XML, leaves the fields as they
            // were.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CONF_PATH);
                hostTextEdit.Text = GetLoginValue(doc, "host");
                databaseTextEdit.Text = GetLoginValue(doc, "database");
                loginTextEdit.Text = GetLoginValue(doc, "login");
            }
            catch (Exception)
            { }
            // The password always meets the condition, so focus goes to the first empty field
            // among host, database and login, otherwise to the password. For example, when all
            // three were read from the file, the password gets the focus.
            foreach (TextEdit textEdit in new[] { hostTextEdit, databaseTextEdit, loginTextEdit, passwordTextEdit })
                if (String.IsNullOrEmpty(textEdit.Text.Trim()) || textEdit == passwordTextEdit)
                {
                    ActiveControl = textEdit;
                    break;
                }
        }

        /// <summary>
        /// Looks up info/brivitro/&lt;name&gt;; a missing element gives an empty string, and a
        /// found one is trimmed.
        /// </summary>
        private static string GetLoginValue(XmlDocument doc, string name)
        {
            XmlNode node = doc.SelectSingleNode("info/brivitro/" + name);
            return node != null ? node.InnerText.Trim() : String.Empty;
        }

        /// <summary>
        /// Writes the brivitro section, keeping the file's other sections; never the password.
        /// </summary>
        private void SaveLoginValues()
        {
            // Any failure to create the folder, read the file or write it is swallowed, so keeping
            // the file never stops a login.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CONF_PATH));
                XmlDocument doc = new XmlDocument();
                // A new file is seeded with an empty admin_panel section beside the brivitro one.
                if (File.Exists(CONF_PATH))
                    doc.Load(CONF_PATH);
                else
                    doc.LoadXml("<info><admin_panel><host></host><database></database><login></login></admin_panel><brivitro></brivitro></info>");
                // An existing file without a brivitro section gets one appended under the root.
                XmlNode section = doc.SelectSingleNode("info/brivitro") ?? doc.DocumentElement.AppendChild(doc.CreateElement("brivitro"));
                // Each value is written into its element, which is created if absent. Values are
                // stored untrimmed; GetLoginValue trims them on reading.
                foreach (string[] value in new[] { new[] { "host", hostTextEdit.Text }, new[] { "database", databaseTextEdit.Text }, new[] { "login", loginTextEdit.Text } })
                    (section.SelectSingleNode(value[0]) ?? section.AppendChild(doc.CreateElement(value[0]))).InnerText = value[1];
                doc.Save(CONF_PATH);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Join blocks the UI thread until the warm-up has ended. The login form is hidden while
        /// the main window runs modally, and it closes once that window closes.
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            if (Login())
            {
                mainFormThread.Join();
                Hide();
                using (MainForm mainForm = new MainForm(true))
                    mainForm.ShowDialog();
                Close();
            }
        }

        /// <summary>
        /// True once the repository is connected and of the program's version, and the login's
        /// licence key gave the licence's tier. Each refusal is told to the user.
        /// </summary>
        private bool Login()
        {
            string login = loginTextEdit.Text;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                ApplicationName = Assembly.GetExecutingAssembly().GetName().Name,
                DataSource = hostTextEdit.Text,
                InitialCatalog = databaseTextEdit.Text,
                UserID = login,
                Password = passwordTextEdit.Text
            };
            // A failed connection returns before anything is stored, so the settings and the file
            // keep their previous values.
            if (!TryConnection(builder.ConnectionString))
                return false;

            // DBTreeMenu's queries read this connection string. Host, database and login are saved
            // even if the version or licence check below refuses the login.
            Settings.Default.MetadataConnection = builder.ConnectionString;
            LastConnectionInfo.LAST_HOST = hostTextEdit.Text;
            LastConnectionInfo.LAST_DATABASE = databaseTextEdit.Text;
            LastConnectionInfo.LAST_LOGIN = login;
            SaveLoginValues();

            if (!Licenses.CheckRepositoryVersion())
                return false;

            DataRowView licence;
            try
            {
                // Any exception from the lookup, not only a missing row, is reported as a missing
                // licence.
                licence = new LicencesDB().GetDataByLogin(login);
            }
            catch (Exception)
            {
                CustomMessageBoxForm.Show("User <b>" + login + "</b> has no licence in this repository. Ask its administrator to add one.",
                    "No licence", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            try
            {
                // An error in parsing the key or in mapping its type through int to the tier is
                // reported with the exception's message.
                LicenseKey licenseKey = new LicenseKey(PrepareValue.ToString(licence["key"]));
                Licence.SetFunctionality((LicenseTypeEnum.LicenseType)(int)licenseKey.Type);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("The licence key of user <b>" + login + "</b> is not valid.\nDetails: " + ex.Message,
                    "Licence", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens and closes a connection; a failure is explained by the server's error number.
        /// </summary>
        private bool TryConnection(string connectionString)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                    connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                // Only a SqlException has error numbers; any other exception shows its own message
                // with no hint.
                SqlException sqlException = ex as SqlException;
                string hint = null;
                // Only the first error's number chooses a hint. Any other number leaves hint null,
                // which the concatenation treats as empty.
                if (sqlException != null)
                    switch (sqlException.Errors[0].Number)
                    {
                        case 53: hint = "Check server name and try again.\n"; break;
                        case 4060: hint = "Check repository name and try again.\n"; break;
                        case 18456: hint = "Check login and password and try again.\n"; break;
                    }
                CustomMessageBoxForm.Show("Unable to connect to repository!\n" + hint + "Details:\n"
                    + (sqlException != null ? sqlException.Errors[0].Message : ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }
    }
}
