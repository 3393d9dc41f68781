/*
 * Opens the user edit window on a connection string pointing at port 1 of the local host, where
 * nothing can answer. It checks that mismatched passwords are refused before any database work:
 * the window stays open and the licence list stays empty.
 */
using System.ComponentModel;
using System.Linq;
using AdministratorPanel.DataClasses;
using AdministratorPanel.Forms;
using Brivitro.TestSupport;
using DevExpress.XtraEditors;
using Xunit;

namespace AdministratorPanel.Tests
{
    public class EditFormTests
    {
        [Fact]
        public void AddingAUserRefusesPasswordsThatDoNotMatch()
        {
            BindingList<LicenseDB> licenses = new BindingList<LicenseDB>();
            using (EditForm form = new EditForm("Data Source=127.0.0.1,1", "repo", null, licenses, null))
            {
                form.Show();
                Ui.Pump();
                // The licence type selection starts at its first entry.
                Assert.Equal(0, Ui.Find<RadioGroup>(form, "licenseTypeRadioGroup").SelectedIndex);
                Ui.Find<TextEdit>(form, "loginTextEdit").Text = "newuser";
                Ui.Find<TextEdit>(form, "passwordTextEdit").Text = "one";
                Ui.Find<TextEdit>(form, "passwordConfirmTextEdit").Text = "two";

                // Collects the text of every message box shown while Save is clicked.
                var messages = Ui.AnswerMessages(() => Ui.Find<SimpleButton>(form, "saveButton").PerformClick());

                Assert.Equal("Passwords don't match", messages.Single());
                Assert.True(form.Visible);
                Assert.Empty(licenses);
            }
        }
    }
}
