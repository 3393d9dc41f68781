/*
 * Tests how the login window prefills the last connection from the connection file and how it
 * handles a server that can't be reached. Each test instance makes its own folder under the temp
 * directory, points %appdata% there, and deletes it in Dispose. Tests in the assembly run one at a
 * time because %appdata% is process-wide and the windows share the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdministratorPanel;
using Brivitro.TestSupport;
using DevExpress.XtraEditors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdministratorPanel.Tests
{
    /// <summary>
    /// The login window, with %appdata% pointed at a folder of the test's own.
    /// </summary>
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a folder of its own.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "ap-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string connectionFile;

        public LoginTests()
        {
            Directory.CreateDirectory(Path.Combine(appData, "Brivitro"));
            connectionFile = Path.Combine(appData, "Brivitro", "BrivitroConnectionInfo.xml");
            // Set in the constructor, before any test opens the login window.
            Environment.SetEnvironmentVariable("appdata", appData);
        }

        public void Dispose()
        {
            Directory.Delete(appData, true);
        }

        private static LoginForm Open()
        {
            LoginForm form = new LoginForm();
            form.Show();
            Ui.Pump();
            return form;
        }

        [Fact]
        public void LoginFormFillsTheLastConnectionFromTheFile()
        {
            // The file holds an admin_panel section and a brivitro section; the window must use
            // only the admin_panel values.
            File.WriteAllText(connectionFile, "<info><admin_panel><host>dbhost</host><database>repo</database><login>admin</login></admin_panel>"
                + "<brivitro><host>h</host><database>d</database><login>editor</login></brivitro></info>");

            using (LoginForm form = Open())
            {
                Assert.Equal("dbhost", Ui.Find<TextEdit>(form, "hostTextEdit").Text);
                Assert.Equal("repo", Ui.Find<TextEdit>(form, "databaseTextEdit").Text);
                Assert.Equal("admin", Ui.Find<TextEdit>(form, "loginTextEdit").Text);
                // The password is never prefilled.
                Assert.Equal("", Ui.Find<TextEdit>(form, "passwordTextEdit").Text);
                // With the other fields filled, focus goes to the password box.
                Assert.True(Ui.Find<TextEdit>(form, "passwordTextEdit").Focused);
            }
        }

        [Fact]
        public void UnreachableServerIsReportedAndTheLoginWindowStays()
        {
            using (LoginForm form = Open())
            {
                Assert.Equal("", Ui.Find<TextEdit>(form, "hostTextEdit").Text);
                // Port 1 on the local host, where no server answers, so connecting fails.
                Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1,1";
                Ui.Find<TextEdit>(form, "databaseTextEdit").Text = "repo";
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = "admin";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = "secret";

                List<string> messages = Ui.AnswerMessages(() => Ui.Find<SimpleButton>(form, "loginButton").PerformClick());

                Assert.StartsWith("Unable to connect to repository!", messages.Single());
                Assert.True(form.Visible);
                // A failed login opens no users window.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MainForm);
                // A failed login writes no connection file.
                Assert.False(File.Exists(connectionFile));
            }
        }
    }
}
