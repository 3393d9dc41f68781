/*
 * Builds a small fixed-size About dialog entirely in code: the product name in bold, the version
 * text read from ProgramVersionHelper once when the form is constructed, and a single OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdministratorPanel.Helpers;

namespace MetadataEditor.Forms
{
    /// <summary>
    /// About window: the product's name and version.
    /// </summary>
    public class AboutForm : DevExpress.XtraEditors.XtraForm
    {
        public AboutForm()
        {
            Label productLabel = new Label { Name = "productLabel", Text = "Brivitro Administration Console", AutoSize = true, Location = new Point(16, 16) };
            // A new Font built from the label's own font keeps its family and size and only adds
            // bold.
            productLabel.Font = new Font(productLabel.Font, FontStyle.Bold);
            Label versionLabel = new Label { Name = "versionLabel", Text = "Version " + ProgramVersionHelper.VersionDescriptive, AutoSize = true, Location = new Point(16, 40) };
            Button okButton = new Button { Text = "OK", Location = new Point(189, 72), Size = new Size(75, 23) };
            okButton.Click += delegate { Close(); };

            Controls.AddRange(new Control[] { productLabel, versionLabel, okButton });
            // OK is both the accept and the cancel button, so Enter and Escape also close the
            // dialog.
            AcceptButton = CancelButton = okButton;
            ClientSize = new Size(280, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About";
        }
    }
}
