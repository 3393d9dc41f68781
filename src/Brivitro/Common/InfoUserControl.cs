using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Common
{
    /// <summary>
    /// A banner with a notice about the object shown, such as its removal from the database.
    /// </summary>
    public class InfoUserControl : UserControl
    {
        private readonly Label descriptionLabel;

        public InfoUserControl()
        {
            descriptionLabel = new Label { Name = "descriptionLabel", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
            Controls.Add(descriptionLabel);
            BackColor = Color.FromArgb(255, 255, 244, 204);
            Size = new Size(600, 30);
        }

        public string Description
        {
            get { return descriptionLabel.Text; }
            set { descriptionLabel.Text = value; }
        }
    }
}
