using System;
using System.Windows.Forms;

namespace Brivitro.UserControls
{
    /// <summary>
    /// The editor of an object's description. The description is kept as the repository holds it
    /// (HTML, or plain text, which the exports also accept) and edited as text.
    /// </summary>
    public class HtmlUserControl : UserControl
    {
        private readonly TextBox htmlTextBox;
        private bool isSetting;

        public HtmlUserControl()
        {
            htmlTextBox = new TextBox { Name = "htmlTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, AcceptsTab = true };
            htmlTextBox.TextChanged += htmlTextBox_TextChanged;
            Controls.Add(htmlTextBox);
        }

        /// <summary>
        /// Raised when the user edits the description, not when HtmlText is set.
        /// </summary>
        public event EventHandler HtmlChanged;

        /// <summary>
        /// Set by the designers; the text editor has no document events to switch on or off.
        /// </summary>
        public bool CanListen { get; set; }

        public string HtmlText
        {
            get { return htmlTextBox.Text; }
            set
            {
                isSetting = true;
                try
                {
                    htmlTextBox.Text = value ?? String.Empty;
                }
                finally
                {
                    isSetting = false;
                }
            }
        }

        private void htmlTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!isSetting && HtmlChanged != null)
                HtmlChanged(this, EventArgs.Empty);
        }
    }
}
