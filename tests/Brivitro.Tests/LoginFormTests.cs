using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Properties;
using Brivitro.TestSupport;
using DevExpress.XtraEditors;
using Xunit;

namespace Brivitro.Tests
{
    /// <summary>
    /// The login window against the repository on the stand-in, with %appdata% pointed at a folder of
    /// the test's own. Every licence key is refused, so no login gets past the licence check.
    /// </summary>
    [Collection("repository")]
    public class LoginFormTests : IDisposable
    {
        /// <summary>
        /// Shared across the "repository" collection; xUnit runs tests of one collection one at a
        /// time, so the process-wide environment variable and settings changes below do not race.
        /// </summary>
        private readonly RepositoryFixture repository;
        /// <summary>
        /// A new GUID per test instance keeps each test's connection file apart from the others and
        /// from leftovers.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "brivitro-login-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction so Dispose can put the setting back after a login attempt.
        /// </summary>
        private readonly string connection = Settings.Default.MetadataConnection;

        public LoginFormTests(RepositoryFixture repository)
        {
            this.repository = repository;
            Directory.CreateDirectory(Path.Combine(appData, "Brivitro"));
            // The brivitro section carries the fixture's own database name, which LogIn later
            // expects to see in the database field.
            File.WriteAllText(Path.Combine(appData, "Brivitro", "BrivitroConnectionInfo.xml"),
                "<info><admin_panel><host>h</host><database>d</database><login>admin</login></admin_panel>"
                + "<brivitro><host>127.0.0.1</host><database>" + repository.Database + "</database><login>sa</login></brivitro></info>");
            Environment.SetEnvironmentVariable("appdata", appData);
            // Clearing sa's licence rows makes "no licence row" the starting state;
            // TheLicenceKeyIsRefused adds its own row.
            repository.Sql("delete from licenses where login = 'sa'");
        }

        public void Dispose()
        {
            // Restores the metadata connection so later tests in the collection read the setting
            // as it was before this one.
            Settings.Default.MetadataConnection = connection;
            repository.Sql("delete from licenses where login = 'sa'");
            Directory.Delete(appData, true);
        }

        /// <summary>
        /// Logs in with the file's host, database and login and the password; the messages shown.
        /// </summary>
        private List<string> LogIn(string password)
        {
            // LoginForm takes a thread; an empty one that has already been started gives it one
            // that finishes at once.
            Thread warmUp = new Thread(() => { });
            warmUp.Start();
            using (LoginForm form = new LoginForm(warmUp))
            {
                form.Show();
                Ui.Pump();
                // Proves the form read the file written in the constructor, not some other
                // connection info.
                Assert.Equal(repository.Database, Ui.Find<TextEdit>(form, "databaseTextEdit").Text);
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = password;
                List<string> messages = Ui.AnswerMessages(() => Ui.Find<SimpleButton>(form, "loginButton").PerformClick());
                // Every case here ends in a refusal, so the login window must still be open and no
                // MainForm may have been created.
                Assert.True(form.Visible);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is MainForm);
                return messages;
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Assert.StartsWith("Unable to connect to repository!\nCheck login and password", LogIn("wrong").Single());
        }

        [Fact]
        public void ALoginWithoutALicenceRowIsRefused()
        {
            Assert.Equal("User <b>sa</b> has no licence in this repository. Ask its administrator to add one.", LogIn("Admin-Pass1").Single());
            // The login name is remembered even though the login itself is refused.
            Assert.Equal("sa", LastConnectionInfo.LAST_LOGIN);
        }

        [Fact]
        public void TheLicenceKeyIsRefused()
        {
            repository.Sql("insert into licenses (login, user_name, [key]) values ('sa', 'Administrator', 'ABCDEF')");
            Assert.StartsWith("The licence key of user <b>sa</b> is not valid.", LogIn("Admin-Pass1").Single());
        }

        [Fact]
        public void ARepositoryOfAnotherVersionIsRefused()
        {
            // Marks the repository as a different version; the finally block sets it back, because
            // the other tests share this database.
            repository.Sql("update [version] set [update] = 1");
            try
            {
                Assert.Contains("newer than this program's", LogIn("Admin-Pass1").Single());
            }
            finally
            {
                repository.Sql("update [version] set [update] = 0");
            }
        }
    }
}
