using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.TestSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using RepositoryCreator.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RepositoryCreator.Tests
{
    /// <summary>
    /// The wizard's first page: what Next does before and at the server.
    /// </summary>
    public class WizardTests
    {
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
            Button next = (Button)typeof(WizardControl).GetField("btnNext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            return Ui.AnswerMessages(() => next.PerformClick());
        }

        private static void Close(MainForm form)
        {
            form.Hide();
            form.Dispose();
        }

        [Fact]
        public void NextWithAnEmptyHostIsRefused()
        {
            MainForm form = Open();
            try
            {
                Assert.Equal("brivitro", Ui.Find<TextEdit>(form, "databaseTextEdit").Text);
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = "sa";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = "secret";

                Assert.Equal("All fields are required", ClickNext(form).Single());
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
    }
}
