/*
 * Drives the administrator console's own windows against a repository database that JobRepository
 * builds once and shares across all JobTests. Users are created through DatabaseHelper with the
 * free licence key, which is read from EditForm by reflection, so rows look like those the
 * repository creator writes. Windows are shown, pumped with Ui.Pump and driven through their named
 * controls, and Ui.AnswerMessages collects any message boxes. Results are checked through the
 * windows' bound lists, through LicenseHelper queries, and through connections opened as the new
 * login. Logins from NewLogin are recorded so that Dispose drops them together with the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdministratorPanel.DataClasses;
using AdministratorPanel.Forms;
using AdministratorPanel.Helpers;
using Brivitro.TestSupport;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace AdministratorPanel.Tests
{
    /// <summary>
    /// A repository made by RepositoryCreator's script on the SQL Server stand-in; it and the logins the tests
    /// create are dropped at the end.
    /// </summary>
    public class JobRepository : StandInRepository, IDisposable
    {
        /// <summary>
        /// Every login handed out by NewLogin, to be dropped in Dispose; logins named any other way
        /// are not dropped.
        /// </summary>
        private readonly List<string> logins = new List<string>();

        public string NewLogin()
        {
            // "apj" plus the first 10 hex digits of a new GUID gives a 13-character name, distinct
            // on every call in practice.
            string login = "apj" + Guid.NewGuid().ToString("N").Substring(0, 10);
            logins.Add(login);
            return login;
        }

        public void Dispose()
        {
            // Pooled connections can keep sessions open in the test database, which makes DROP
            // DATABASE fail. Clearing the pools first releases them.
            SqlConnection.ClearAllPools();
            using (SqlConnection connection = new SqlConnection("Data Source=127.0.0.1;User ID=sa;Password=Admin-Pass1"))
            {
                connection.Open();
                // Runs the database drop first, then one DROP LOGIN per recorded login, all on one
                // connection as sa.
                foreach (string sql in new[] { "drop database [" + Database + "]" }.Concat(logins.Select(l => "drop login [" + l + "]")))
                    using (SqlCommand command = new SqlCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// The administrator console's jobs through its own windows, against the SQL Server stand-in.
    /// </summary>
    public class JobTests : IClassFixture<JobRepository>
    {
        private const string Password = "Pass-w0rd";
        /// <summary>
        /// Reads EditForm's private static FREE_KEY by reflection. If that field were renamed or
        /// made non-static, GetField would return null and the class's static initialisation would
        /// throw.
        /// </summary>
        private static readonly string FreeKey = (string)typeof(EditForm).GetField("FREE_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly JobRepository repository;

        public JobTests(JobRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// A login with a database user in the repository; an active one also gets the users role and a licence row
        /// with the free key, as RepositoryCreator writes them (so a test starts behind the licence check).
        /// </summary>
        private string AddUser(bool active)
        {
            // Taken from NewLogin so the fixture drops the login afterwards.
            string login = repository.NewLogin();
            Assert.True(DatabaseHelper.AddLicenseToDatabase(repository.ConnectionString, repository.Database,
                new LicenseDB(login, "Ann Smith", Password, FreeKey, active, true, true)));
            return login;
        }

        private MainForm OpenUsersWindow()
        {
            // The window loads its rows when it is shown, so the pump must run before Rows is
            // read.
            MainForm form = new MainForm(repository.ConnectionString, repository.Database);
            form.Show();
            Ui.Pump();
            return form;
        }

        private static BindingList<LicenseDB> Rows(MainForm form)
        {
            // The grid is bound to a BindingList, so rows read here are the same objects the
            // window edits and refreshes.
            return (BindingList<LicenseDB>)Ui.Find<GridControl>(form, "usersGrid").DataSource;
        }

        private static void Click(MainForm form, string caption)
        {
            // Single throws if no ribbon item, or more than one, has this caption.
            Ui.Find<RibbonControl>(form, "ribbonControl").Items.Single(i => i.Caption == caption).PerformClick();
            Ui.Pump();
        }

        private static List<string> Save(Form form)
        {
            // The list is empty when saving shows no message box, for example when the window just
            // closes.
            return Ui.AnswerMessages(() => Ui.Find<SimpleButton>(form, "saveButton").PerformClick());
        }

        private static string Scalar(string connectionString, string sql, string login)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@login", login);
                // Convert.ToString turns a null or DBNull result into an empty string.
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        [Fact]
        public void AdministratorLogsInAndTheConnectionIsPrefilledNextTime()
        {
            // The connection file's path is fixed the first time it is used in this process; %appdata% is set to match it.
            Environment.SetEnvironmentVariable("appdata", Path.Combine(Path.GetTempPath(), "ap-jobs-" + Guid.NewGuid().ToString("N")));
            // CONF_PATH is a static string computed the first time it is used. Reading it here
            // fixes it to the fresh folder, unless an earlier test already fixed it. Stripping the
            // fixed suffix gives the folder actually in use: X\Brivitro\BrivitroConnectionInfo.xml
            // yields X, and appdata is then pointed at X.
            string confPath = (string)typeof(ConfigurationFileHelper).GetField("CONF_PATH", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string appData = confPath.Substring(0, confPath.Length - @"\Brivitro\BrivitroConnectionInfo.xml".Length);
            Environment.SetEnvironmentVariable("appdata", appData);
            // An inactive user can exist as a login but must not be accepted as an administrator.
            string user = AddUser(false);
            try
            {
                using (LoginForm form = new LoginForm())
                {
                    form.Show();
                    Ui.Pump();
                    // Fills all four fields and clicks login, returning the messages shown. The
                    // form is reused between attempts.
                    Func<string, string, List<string>> logIn = (login, password) =>
                    {
                        Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1";
                        Ui.Find<TextEdit>(form, "databaseTextEdit").Text = repository.Database;
                        Ui.Find<TextEdit>(form, "loginTextEdit").Text = login;
                        Ui.Find<TextEdit>(form, "passwordTextEdit").Text = password;
                        return Ui.AnswerMessages(() => Ui.Find<SimpleButton>(form, "loginButton").PerformClick());
                    };
                    // Right credentials for a non-admin login are refused with their own message,
                    // not a connection failure.
                    Assert.Equal("User " + user + " is not an admin", logIn(user, Password).Single());
                    // A wrong password and an empty password both fail at connecting.
                    Assert.StartsWith("Unable to connect to repository!\nCheck login and password", logIn("sa", "wrong").Single());
                    Assert.StartsWith("Unable to connect to repository!\nCheck login and password", logIn("sa", "").Single());

                    MainForm opened = null;
                    bool listed = false;
                    // The test relies on the successful click not returning while the users window
                    // is open. A timer polling every 100 ms finds the window from inside that
                    // message loop, records whether the user is listed, and closes it.
                    using (Timer timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += delegate
                        {
                            opened = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                            if (opened == null)
                                return;
                            timer.Stop();
                            listed = Rows(opened).Any(x => x.Login == user);
                            // Closing the users window ends the application; the test run goes on without that handler.
                            opened.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), opened, "MainForm_FormClosed");
                            opened.Close();
                        };
                        timer.Start();
                        // A successful administrator login shows no message box.
                        Assert.Empty(logIn("sa", "Admin-Pass1"));
                    }
                    Assert.True(listed);
                }
                // A new login window must read the connection saved by the successful login and
                // prefill host, database and login.
                using (LoginForm next = new LoginForm())
                {
                    next.Show();
                    Ui.Pump();
                    Assert.Equal("127.0.0.1", Ui.Find<TextEdit>(next, "hostTextEdit").Text);
                    Assert.Equal(repository.Database, Ui.Find<TextEdit>(next, "databaseTextEdit").Text);
                    Assert.Equal("sa", Ui.Find<TextEdit>(next, "loginTextEdit").Text);
                }
            }
            finally
            {
                // Deletes the folder and the connection file written into it, even when an
                // assertion fails.
                Directory.Delete(appData, true);
            }
        }

        [Fact]
        public void RefreshListsNewLoginsWithFullNameLicenceAndBrivitroUser()
        {
            using (MainForm form = OpenUsersWindow())
            {
                // The user is added after the window has loaded, so only Refresh can bring it into
                // the list.
                string login = AddUser(true);
                Assert.DoesNotContain(Rows(form), x => x.Login == login);

                Click(form, "Refresh");

                LicenseDB row = Rows(form).Single(x => x.Login == login);
                Assert.Equal("Ann Smith", row.Name);
                Assert.Equal(FreeKey, row.Key);
                Assert.Equal("", row.LicenseType);
                Assert.True(row.IsActive);
            }
        }

        [Fact]
        public void AddingAnInactiveUserCreatesItsLoginAndDatabaseUser()
        {
            BindingList<LicenseDB> licenses = new BindingList<LicenseDB>();
            // Taken from NewLogin because saving creates a real login that the fixture must drop.
            string login = repository.NewLogin();
            using (EditForm form = new EditForm(repository.ConnectionString, repository.Database, null, licenses, null))
            {
                form.Show();
                Ui.Pump();
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = login;
                Ui.Find<TextEdit>(form, "nameTextEdit").Text = "Bob Jones";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = Password;
                Ui.Find<TextEdit>(form, "passwordConfirmTextEdit").Text = Password;
                // Unchecking active lets saving go ahead without a licence key the form accepts,
                // as the next test shows for active users.
                Ui.Find<CheckEdit>(form, "isActiveCheckEdit").Checked = false;

                Assert.Equal("User " + login + " added succesfully", Save(form).Single());
            }
            Assert.Equal(login, licenses.Single().Login);
            // The user is stored as inactive.
            Assert.False(LicenseHelper.IsUserActive(repository.ConnectionString, login, repository.Database));
            string own = DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, login, Password, false);
            // Signing in as the new login with its password, user_name() returns the login itself,
            // which shows the login has a database user of the same name.
            Assert.Equal(login, Scalar(own, "select user_name()", login));
        }

        [Fact]
        public void AddingRefusesAnActiveUserAtTheLicenceKeyAndEmptyFields()
        {
            // Not recorded for dropping, because this test expects no login to be created.
            string login = "apj" + Guid.NewGuid().ToString("N").Substring(0, 10);
            using (EditForm form = new EditForm(repository.ConnectionString, repository.Database, null, new BindingList<LicenseDB>(), null))
            {
                form.Show();
                Ui.Pump();
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = login;
                Ui.Find<TextEdit>(form, "nameTextEdit").Text = "Bob Jones";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = Password;
                Ui.Find<TextEdit>(form, "passwordConfirmTextEdit").Text = Password;
                // An active user with matching passwords is refused at the licence key check; the
                // message ends with a newline.
                Assert.Equal("Wrong license key\n", Save(form).Single());

                Ui.Find<CheckEdit>(form, "isActiveCheckEdit").Checked = false;
                // The chained assignment empties both password fields.
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = Ui.Find<TextEdit>(form, "passwordConfirmTextEdit").Text = "";
                Assert.Equal("All fields are required!", Save(form).Single());
                Assert.True(form.Visible);
            }
            // Neither refusal created the login.
            Assert.False(LicenseHelper.CheckIfUserExists(repository.ConnectionString, login));
        }

        [Fact]
        public void EditingDeactivatesAUserAndActivatingIsRefusedAtTheLicenceKey()
        {
            // Row is the grid's own object: EditForm receives it and edits it in place, which the
            // IsActive assertions below read.
            string login = AddUser(true);
            using (MainForm main = OpenUsersWindow())
            {
                LicenseDB row = Rows(main).Single(x => x.Login == login);
                GridView view = (GridView)Ui.Find<GridControl>(main, "usersGrid").MainView;
                // Each call opens a new edit window on the same row, sets the active box, saves,
                // and disposes the window.
                Func<bool, List<string>> saveActive = active =>
                {
                    using (EditForm form = new EditForm(repository.ConnectionString, repository.Database, view, Rows(main), row))
                    {
                        form.Show();
                        Ui.Pump();
                        Ui.Find<CheckEdit>(form, "isActiveCheckEdit").Checked = active;
                        return Save(form);
                    }
                };

                // Deactivating succeeds and removes both the licence and the active state in the
                // database.
                Assert.Equal("User " + login + " updated succesfully", saveActive(false).Single());
                Assert.False(row.IsActive);
                Assert.False(LicenseHelper.CheckIfUserHasLicense(repository.ConnectionString, login));
                Assert.False(LicenseHelper.IsUserActive(repository.ConnectionString, login, repository.Database));

                // Reactivating needs a key the form accepts. It is refused here and the user stays
                // inactive.
                Assert.Equal("Wrong license key\n", saveActive(true).Single());
                Assert.False(LicenseHelper.IsUserActive(repository.ConnectionString, login, repository.Database));
                // An inactive user saved unchanged: the window just closes.
                Assert.Empty(saveActive(false));
            }
        }

        [Fact]
        public void ActiveUsersFullNameAndPasswordChangeBehindTheLicenceCheck()
        {
            string login = AddUser(true);

            // What saving the edit window does once it has accepted the key (every key is refused here).
            Assert.True(DatabaseHelper.UpdateLicenseInDatabase(repository.ConnectionString,
                new LicenseDB(login, "Ann Brown", "New-Pass2", FreeKey, true, false, true), FreeKey, 5));
            Assert.True(LicenseHelper.ChangeUserPassword(repository.ConnectionString, login, "New-Pass2"));

            string own = DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, login, "New-Pass2", false);
            // Connecting as the login with the new password and reading its licence row shows that
            // both the password and the full name changed.
            Assert.Equal("Ann Brown", Scalar(own, "select user_name from licenses where [login] = @login", login));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (MainForm main = OpenUsersWindow())
            {
                Click(main, "About");
                // Single requires exactly one About window to be open after the click; it is
                // disposed once checked.
                using (Form about = Application.OpenForms.OfType<MetadataEditor.Forms.AboutForm>().Single())
                    Assert.Matches(@"^Version \d+\.\d+\.\d+$", Ui.Find<Label>(about, "versionLabel").Text);
            }
        }
    }
}
