/*
 * Drives the repository wizard end to end through its real controls, then checks what it left on
 * the server and on disk. Helpers open a MainForm, fill page fields found by name with Ui.Find,
 * and press the wizard's private Next, Back and Cancel buttons, which they reach by reflection,
 * collecting any message boxes shown. Progress is read from SelectedPageIndex, which in these
 * tests means 0 connection, 1 upgrade, 2 progress, 3 error, 4 first user and 5 last page. Sql runs
 * direct scalar queries to set up state and verify results. Every test makes fresh names, and in
 * finally closes its form before Drop clears the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Brivitro.TestSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;
using RepositoryCreator.Data;
using RepositoryCreator.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RepositoryCreator.Tests
{
    /// <summary>
    /// The wizard as the user goes through it, against the SQL Server stand-in (stubs/SqlServer); each
    /// test makes its own database and login names and drops them.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Admin connection used by Sql. With pooling off, each setup or check connection really
        /// closes on dispose, so none of the test's own sessions keep a database busy when Drop
        /// runs.
        /// </summary>
        private const string Server = "Data Source=127.0.0.1;User ID=sa;Password=Admin-Pass1;Pooling=false";
        /// <summary>
        /// Given to every login a test creates; AddUser types it into both password boxes unless
        /// another confirmation is passed.
        /// </summary>
        private const string Password = "User-Pass1";

        /// <summary>
        /// Pumping after Show lets the form's load handling and first page settle before a test
        /// touches the controls.
        /// </summary>
        private static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            Ui.Pump();
            return form;
        }

        /// <summary>Clicks Next through the wizard's own button, as the user does.</summary>
        private static List<string> ClickNext(MainForm form)
        {
            WizardControl wizard = Ui.Find<WizardControl>(form, "wizardControl");
            // Clicking the wizard's private Next button goes through its own page-change handling
            // and validation, which setting SelectedPageIndex would bypass.
            Button next = (Button)typeof(WizardControl).GetField("btnNext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            // An empty list means the click raised no message box.
            return Ui.AnswerMessages(() => next.PerformClick());
        }

        private static void Close(MainForm form)
        {
            // Close is called twice on some forms, for example once in the test and once in
            // finally, or after Cancel has disposed the form; this check makes repeat calls do
            // nothing.
            if (form.IsDisposed)
                return;
            form.Hide();
            form.Dispose();
        }

        private static WizardControl Wizard(MainForm form)
        {
            return Ui.Find<WizardControl>(form, "wizardControl");
        }

        private static T Field<T>(MainForm form, string name)
        {
            // Throws if MainForm has no such private instance field, since GetField then returns
            // null.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string NewName()
        {
            // "rc_" plus the first 10 hex digits of a new GUID gives a 13-character name, for
            // example "rc_3f9a0c12be", fresh for each test run.
            return "rc_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Fills the first page and clicks Next; returns the messages shown.</summary>
        private static List<string> Connect(MainForm form, string database, string login = "sa", string password = "Admin-Pass1")
        {
            // The texts are set directly; the checks happen only when Next is clicked.
            Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1";
            Ui.Find<TextEdit>(form, "databaseTextEdit").Text = database;
            Ui.Find<TextEdit>(form, "loginTextEdit").Text = login;
            Ui.Find<TextEdit>(form, "passwordTextEdit").Text = password;
            return ClickNext(form);
        }

        /// <summary>Fills the user page and clicks Next; returns the messages shown.</summary>
        private static List<string> AddUser(MainForm form, string login, string confirmPassword = Password)
        {
            Ui.Find<TextEdit>(form, "newUserLoginTextEdit").Text = login;
            Ui.Find<TextEdit>(form, "newUserNameTextEdit").Text = "Ann O'Neil";
            Ui.Find<TextEdit>(form, "newUserPasswordTextEdit").Text = Password;
            Ui.Find<TextEdit>(form, "newUserConfirmPasswordTextEdit").Text = confirmPassword;
            return ClickNext(form);
        }

        /// <summary>Lets the script run on the progress page; returns the page it then goes to.</summary>
        private static int AfterProgress(MainForm form)
        {
            // Pumps while the progress page (2) is shown, at most 600 times. If the script never
            // ends, the index stays 2 and the caller's assertion fails instead of the test
            // hanging.
            for (int i = 0; i < 600 && Wizard(form).SelectedPageIndex == 2; i++)
                Ui.Pump();
            return Wizard(form).SelectedPageIndex;
        }

        /// <summary>Creates a repository with its first user in an empty database; the wizard is left on its last page.</summary>
        private static MainForm CreateRepository(string database, string user)
        {
            // The database is created empty first, so the wizard finds no repository there and
            // runs the creation script.
            Sql(null, "CREATE DATABASE [" + database + "]");
            MainForm form = Open();
            Assert.Empty(Connect(form, database));
            // Page 4 is the first-user page, which is reached only when the script succeeds.
            Assert.Equal(4, AfterProgress(form));
            Assert.Empty(AddUser(form, user));
            Assert.Equal(5, Wizard(form).SelectedPageIndex);
            return form;
        }

        private static object Sql(string database, string sql, string connectionString = Server)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            // With null, the catalog from the connection string is kept, which is needed for
            // server-level statements such as CREATE DATABASE and CREATE LOGIN.
            if (database != null)
                builder.InitialCatalog = database;
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                // Returns the first column of the first row, or null for statements with no result
                // set; tests compare it with the int results of IS_MEMBER and COUNT.
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Drops the database once the wizard's pooled sessions have left it, and the logins (those
        /// a failed test never made are passed over). The stand-in keeps a database role as the
        /// PostgreSQL role "database$role", which outlives the database; DROP ROLE reaches
        /// PostgreSQL as it is.
        /// </summary>
        private static void Drop(string database, params string[] logins)
        {
            SqlConnection.ClearAllPools();
            // Each failed drop is retried 250 ms later. The exception filter stops catching at i
            // == 40, so after 40 retries, about 10 seconds, the next SqlException propagates and
            // fails the test.
            for (int i = 0; ; i++)
                try
                {
                    Sql(null, "DROP DATABASE IF EXISTS [" + database + "]");
                    break;
                }
                catch (SqlException) when (i < 40)
                {
                    Thread.Sleep(250);
                }
            // Any failure to drop a login is swallowed, so the remaining logins and the role are
            // still dropped.
            foreach (string login in logins)
                try
                {
                    Sql(null, "DROP LOGIN [" + login + "]");
                }
                catch (SqlException)
                {
                }
            // IF EXISTS lets this pass for tests whose script never created the role.
            Sql(null, "DROP ROLE IF EXISTS [" + database + "$users]");
        }

        [Fact]
        public void NextWithAnEmptyHostIsRefused()
        {
            MainForm form = Open();
            try
            {
                // The database name comes prefilled. The host is left empty, so Next must refuse.
                Assert.Equal("brivitro", Ui.Find<TextEdit>(form, "databaseTextEdit").Text);
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = "sa";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = "secret";

                Assert.Equal("All fields are required", ClickNext(form).Single());
                // A refused Next keeps the wizard on the connection page.
                Assert.Equal(0, Ui.Find<WizardControl>(form, "wizardControl").SelectedPageIndex);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void NextWithAnUnreachableServerShowsTheConnectionError()
        {
            MainForm form = Open();
            try
            {
                // The host,port form with port 1 points at a port where no server answers, so the
                // connection attempt fails.
                Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1,1";
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = "sa";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = "secret";

                Assert.StartsWith("Unable to connect to server!", ClickNext(form).Single());
                Assert.Equal(0, Ui.Find<WizardControl>(form, "wizardControl").SelectedPageIndex);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ConnectRefusesANonAdministratorAndTakesACurrentRepositoryToItsLastPage()
        {
            string database = NewName(), login = NewName(), user = NewName();
            MainForm form = null;
            try
            {
                // A server login with no admin rights, used to show that the wizard checks the
                // login's role.
                Sql(null, "CREATE LOGIN [" + login + "] WITH PASSWORD = '" + Password + "'");
                form = Open();
                Assert.Equal("User " + login + " is not an administrator.\nTo create a repository please use an administrator account.",
                    Connect(form, database, login, Password).Single());
                Assert.Equal(0, Wizard(form).SelectedPageIndex);
                // The refused form is closed so the repository can be created with a new one; form
                // is then reassigned, so finally closes only the latest form.
                Close(form);

                Close(CreateRepository(database, user));
                form = Open();
                // Connecting to a repository that is already current goes straight to the last
                // page.
                Assert.Empty(Connect(form, database));
                Assert.Equal(5, Wizard(form).SelectedPageIndex);
                Assert.Equal("Connected to repository", Ui.Find<CompletionWizardPage>(form, "completionWizardPage").Text);
            }
            finally
            {
                if (form != null)
                    Close(form);
                Drop(database, login, user);
            }
        }

        [Fact]
        public void AFailingScriptBatchLeadsToTheErrorPageAndTheDetailsShowTheBatchesRun()
        {
            string database = NewName();
            MainForm form = Open();
            try
            {
                // An empty database that already has a role "users": the script's CREATE ROLE fails.
                Sql(null, "CREATE DATABASE [" + database + "]");
                // The role is made inside the new database, so the script's CREATE ROLE batch hits
                // an existing name.
                Sql(database, "CREATE ROLE [users]");
                // The details box is checked before connecting, so the run records its batches in
                // scriptTextBox.
                Ui.Find<CheckEdit>(form, "showDetailsCheckEdit").Checked = true;

                Assert.Empty(Connect(form, database));
                Assert.Equal(3, AfterProgress(form));
                Assert.Contains("'users' already exists", Ui.Find<TextBox>(form, "exceptionsTextBox").Text);
                // The script details stay visible on the error page.
                Assert.True(Field<LayoutControlItem>(form, "scriptProgressLayoutControlItem").ContentVisible);
                string details = Ui.Find<TextBox>(form, "scriptTextBox").Text;
                // The licenses table batch ran before the failure, while the failing CREATE ROLE
                // batch does not appear in the details.
                Assert.Contains("CREATE TABLE [licenses]", details);
                Assert.DoesNotContain("CREATE ROLE", details);
            }
            finally
            {
                Close(form);
                Drop(database);
            }
        }

        [Fact]
        public void AServerLostAsTheScriptStartsLeadsToTheErrorPage()
        {
            string database = NewName();
            MainForm form = Open();
            try
            {
                // The run's connection is made for a port where no server answers.
                BackgroundWorker worker = Field<BackgroundWorker>(form, "scriptBackgroundWorker");
                // The form's private handler is wrapped in an equal delegate so it can be
                // unsubscribed and added again behind a new handler. Handlers run in subscription
                // order, so the data source is switched before the run opens its connection.
                DoWorkEventHandler run = (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), form,
                    typeof(MainForm).GetMethod("scriptBackgroundWorker_DoWork", BindingFlags.NonPublic | BindingFlags.Instance));
                worker.DoWork -= run;
                // Only the run sees port 1; Connect has already reached the real server on the
                // first page.
                worker.DoWork += (s, e) => Field<SqlConnectionStringBuilder>(form, "connectionStringBuilder").DataSource = "127.0.0.1,1";
                worker.DoWork += run;

                Assert.Empty(Connect(form, database));
                Assert.Equal(3, AfterProgress(form));
                Assert.NotEmpty(Ui.Find<TextBox>(form, "exceptionsTextBox").Text);
            }
            finally
            {
                Close(form);
                Drop(database);
            }
        }

        /// <summary>
        /// The upgrade script's last batch has no GO after it, and fails while its table is missing;
        /// the user goes back to the upgrade page and runs it again.
        /// </summary>
        [Fact]
        public void AFailedUpgradeRunsAgainFromItsPage()
        {
            string database = NewName(), user = NewName(), folder = Path.Combine(Path.GetTempPath(), NewName()), directory = Environment.CurrentDirectory;
            MainForm form = null;
            try
            {
                Close(CreateRepository(database, user));
                // Setting the stored version back to 2 makes the wizard treat the repository as
                // older and offer the upgrade.
                Sql(database, "UPDATE [version] SET [version] = 2");
                Directory.CreateDirectory(Path.Combine(folder, "Scripts"));
                // The upgrade script is read from Scripts under the working directory, so this
                // file replaces it. It queries a table that does not exist yet, so the first run
                // fails.
                File.WriteAllText(Path.Combine(folder, "Scripts", "upgrade_repository_2_1.sql"), "SELECT COUNT(*) FROM upgrade_notes");
                Environment.CurrentDirectory = folder;
                form = Open();
                Assert.Empty(Connect(form, database));
                // Next on the upgrade page starts the script run.
                Assert.Empty(ClickNext(form));
                Assert.Equal(3, AfterProgress(form));

                // With the table now present, the same script succeeds on the second run.
                Sql(database, "CREATE TABLE upgrade_notes (note nvarchar(50))");
                ((Button)typeof(WizardControl).GetField("btnBack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Wizard(form))).PerformClick();
                // Back from the error page returns to the upgrade page, where Next runs the script
                // again.
                Assert.Equal(1, Wizard(form).SelectedPageIndex);
                Assert.Empty(ClickNext(form));
                Assert.Equal(4, AfterProgress(form));
            }
            finally
            {
                // The working directory is process-wide, so it is restored before the temporary
                // folder is deleted.
                Environment.CurrentDirectory = directory;
                if (form != null)
                    Close(form);
                Drop(database, user);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnOlderRepositoryListsItsConnectedUsersAndIsUpgraded()
        {
            string database = NewName(), user = NewName();
            MainForm form = null;
            try
            {
                Close(CreateRepository(database, user));
                Sql(database, "UPDATE [version] SET [version] = 2");
                form = Open();
                GridControl grid = Ui.Find<GridControl>(form, "upgradeGrid");
                // A session opened with this Application Name stays open while the wizard
                // connects, so the upgrade grid must list it as a connected user.
                using (SqlConnection editor = new SqlConnection(Server + ";Initial Catalog=" + database + ";Application Name=Brivitro"))
                {
                    editor.Open();
                    Assert.Empty(Connect(form, database));
                    Assert.Equal(1, Wizard(form).SelectedPageIndex);
                    Assert.Equal("Brivitro", ((ConnectedUser)((IList)grid.DataSource)[0]).Application);
                }
                // Refresh, as the user would until the editor's session has ended.
                for (int i = 0; i < 50 && ((IList)grid.DataSource).Count > 0; i++)
                {
                    // Refreshes up to 50 times at 100 ms intervals, because the server may keep
                    // the closed session listed for a while.
                    Thread.Sleep(100);
                    Ui.Find<SimpleButton>(form, "refreshButton").PerformClick();
                }
                Assert.Empty((IList)grid.DataSource);

                // Once no connected users remain, Next starts the upgrade run.
                Assert.Empty(ClickNext(form));
                Assert.Equal(4, AfterProgress(form));
            }
            finally
            {
                if (form != null)
                    Close(form);
                Drop(database, user);
            }
        }

        [Fact]
        public void TheFirstUserGetsALoginADatabaseUserTheUsersRoleAndAFreeLicenceAsTheCreatorDoes()
        {
            string database = NewName(), user = NewName();
            MainForm form = Open();
            try
            {
                // A database that does not exist yet is created.
                Assert.Empty(Connect(form, database));
                // The wizard created the missing database and ran the creation script.
                Assert.Equal(4, AfterProgress(form));

                // A confirmation that differs from the password is refused and keeps the wizard on
                // the user page.
                Assert.Equal("Passwords not match", AddUser(form, user, "other").Single());
                Assert.Equal(4, Wizard(form).SelectedPageIndex);
                Assert.Empty(AddUser(form, user));
                Assert.Equal(5, Wizard(form).SelectedPageIndex);

                // Connecting as the new login shows that the login, the database user and the
                // users role membership were all created.
                string asUser = new SqlConnectionStringBuilder(Server) { UserID = user, Password = Password }.ConnectionString;
                Assert.Equal(1, Sql(database, "SELECT IS_MEMBER('users')", asUser));
                // Expects two licence rows, one for the admin login and one for the new user with
                // the name typed on the page; the doubled quote escapes the apostrophe inside the
                // SQL literal.
                Assert.Equal(2, Sql(database, "SELECT COUNT(*) FROM licenses WHERE [login] IN ('sa', '" + user + "') AND user_name IN ('sa', 'Ann O''Neil')"));
            }
            finally
            {
                Close(form);
                Drop(database, user);
            }
        }

        [Fact]
        public void AUserWhoseLicenceRowIsAlreadyThereStillGetsALoginAndTheUsersRole()
        {
            string database = NewName(), user = NewName();
            MainForm form = Open();
            try
            {
                Sql(null, "CREATE DATABASE [" + database + "]");
                Assert.Empty(Connect(form, database));
                Assert.Equal(4, AfterProgress(form));
                // As in a repository brought from another server: licence rows without logins.
                Sql(database, "INSERT INTO licenses([login], user_name) VALUES ('sa', 'sa'), ('" + user + "', 'Ann')");

                // The rows already exist, yet the wizard must still create the login and add it to
                // the role.
                Assert.Empty(AddUser(form, user));
                string asUser = new SqlConnectionStringBuilder(Server) { UserID = user, Password = Password }.ConnectionString;
                Assert.Equal(1, Sql(database, "SELECT IS_MEMBER('users')", asUser));
            }
            finally
            {
                Close(form);
                Drop(database, user);
            }
        }

        [Fact]
        public void FinishWritesTheConnectionFileAndStartsBrivitro()
        {
            string database = NewName(), user = NewName(), appData = Path.Combine(Path.GetTempPath(), NewName());
            // The build puts Brivitro.exe, with all it needs, beside the wizard; the wizard starts it from there.
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar), directory = Environment.CurrentDirectory;
            MainForm form = null;
            // The test's own process is excluded, so only a separately started process can match.
            int started = 0, self = System.Diagnostics.Process.GetCurrentProcess().Id;
            try
            {
                // Points the appdata variable at a temporary folder, so the connection file is
                // written there.
                Environment.SetEnvironmentVariable("appdata", appData);
                form = CreateRepository(database, user);
                // The wizard starts the program from its working directory, so the directory is
                // set to the build output.
                Environment.CurrentDirectory = folder;
                Assert.Empty(ClickNext(form));

                XElement info = XDocument.Load(Path.Combine(appData, "Brivitro", "BrivitroConnectionInfo.xml")).Root;
                // The admin_panel element holds the admin login and the brivitro element the new
                // user. Each lists host, database and login in that order.
                Assert.Equal(new[] { "127.0.0.1", database, "sa" }, info.Element("admin_panel").Elements().Select(e => e.Value));
                Assert.Equal(new[] { "127.0.0.1", database, user }, info.Element("brivitro").Elements().Select(e => e.Value));
                // Started: a Brivitro.exe process that has loaded the editor's libraries from that folder.
                for (int i = 0; i < 150 && started == 0; i++, Thread.Sleep(100))
                    foreach (string process in Directory.GetDirectories("/proc"))
                    {
                        int id;
                        // Scans /proc, at most 150 times at 100 ms intervals (about 15 seconds). A
                        // process matches when its command line names the executable and its
                        // memory maps include DevExpress.dll from this folder.
                        if (int.TryParse(Path.GetFileName(process), out id) && id != self
                            && Read(Path.Combine(process, "cmdline")).Contains("Brivitro.exe")
                            && Read(Path.Combine(process, "maps")).Contains(Path.Combine(folder, "DevExpress.dll")))
                            started = id;
                    }
                Assert.NotEqual(0, started);
            }
            finally
            {
                if (started != 0)
                    System.Diagnostics.Process.GetProcessById(started).Kill();
                Environment.CurrentDirectory = directory;
                if (form != null)
                    Close(form);
                Drop(database, user);
                if (Directory.Exists(appData))
                    Directory.Delete(appData, true);
            }
        }

        /// <summary>A file of /proc, empty when the process has ended meanwhile.</summary>
        private static string Read(string file)
        {
            try
            {
                // The process may exit between listing /proc and reading its file, so any read
                // error returns empty text.
                return File.ReadAllText(file);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        [Fact]
        public void CancelAsksAndQuits()
        {
            MainForm form = Open();
            try
            {
                BaseButton cancel = (BaseButton)typeof(WizardControl).GetField("btnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Wizard(form));
                // Answers Yes to the confirmation box; its text must be the only message shown.
                Assert.Equal("Are you sure want to cancel installation?", Ui.AnswerMessages(() => cancel.PerformClick(), DialogResult.Yes).Single());
                Ui.Pump();
                // The form may be either disposed or just hidden once the cancel is confirmed, so
                // both are accepted.
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                Close(form);
            }
        }
    }
}
