/*
 * Shows a one-line banner whose leading text is a link that opens a fixed web page. The
 * Description setter fills the label and sets the link area, and OnLayout recentres the label
 * vertically.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.Tools;

namespace Brivitro.Common
{
    /// <summary>
    /// A banner naming what the Pro version adds, with a link to buy it.
    /// </summary>
    public class LinkUserControl : UserControl
    {
        private const string BuyProLink = "http://www.vendor.example#pricing";
        private readonly LinkLabel descriptionLinkLabel;

        public LinkUserControl()
        {
            descriptionLinkLabel = new LinkLabel { Name = "descriptionLinkLabel", AutoSize = true, Location = new Point(8, 10) };
            descriptionLinkLabel.LinkClicked += descriptionLinkLabel_LinkClicked;
            Controls.Add(descriptionLinkLabel);
            BackColor = Colors.ColorOfDisabledFunctionalities;
            Size = new Size(600, 36);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // When the label is taller than the control, Top stays 0 instead of going negative;
            // for example, height 36 and a 13-pixel label give Top 11.
            descriptionLinkLabel.Top = Math.Max(0, (ClientSize.Height - descriptionLinkLabel.Height) / 2);
        }

        public string Description
        {
            get { return descriptionLinkLabel.Text; }
            set
            {
                descriptionLinkLabel.Text = value;
                // Only the "Upgrade to Pro Version" part is the link.
                int end = (value ?? String.Empty).IndexOf(':');
                // The link runs up to the first colon, so "Abc: more" links "Abc". With no colon,
                // or one at the start, the whole text is the link, and null gives an empty area.
                descriptionLinkLabel.LinkArea = new LinkArea(0, end > 0 ? end : (value ?? String.Empty).Length);
            }
        }

        private void descriptionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any failure to open the page is shown as a message, not thrown.
                System.Diagnostics.Process.Start(BuyProLink);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessage("Unable to open the web page: ", ex);
            }
        }
    }
}
