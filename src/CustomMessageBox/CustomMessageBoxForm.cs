/*
 * Shows a modal message dialog. A private constructor lays out an optional system icon, a
 * MarkupLabel holding the wrapped, partly bold text, a right-aligned row of buttons and a hidden
 * details box, and the static Show overloads build the form, run ShowDialog and dispose it. The
 * label is measured before anything else is placed, because its size fixes the form width and the
 * top of the button row. MarkupLabel runs one word-placing pass both to measure and to paint, so
 * the two agree on where lines break.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CustomMessageBox
{
    /// <summary>
    /// The programs' message box: the text beside the icon, optional details behind a Details button,
    /// and the buttons MessageBoxButtons names. It is modal and returns the pressed button's result.
    /// </summary>
    public class CustomMessageBoxForm : Form
    {
        /// <summary>
        /// Width in pixels at which the message wraps; the label then gets only the width of its
        /// widest line, not this full width.
        /// </summary>
        private const int MaxTextWidth = 420;

        private readonly TextBox detailsTextBox;
        /// <summary>
        /// Client height with the details hidden; ToggleDetails adds the details box height to it
        /// and takes it away again.
        /// </summary>
        private readonly int collapsedHeight;

        private CustomMessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details, int defaultButton)
        {
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // The login window stays on top, so the message does too.
            TopMost = true;

            // MessageBoxIcon.None and unlisted values give null, so there is no picture box and
            // the text starts at 12; with an icon the text starts at 56, to the right of the
            // 32-pixel image.
            Icon systemIcon = GetSystemIcon(icon);
            int left = 12;
            if (systemIcon != null)
            {
                Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Bounds = new Rectangle(12, 16, 32, 32), Name = "iconPictureBox" });
                left = 56;
            }

            MarkupLabel messageLabel = new MarkupLabel { Name = "messageLabel", Text = text, UseMnemonic = false };
            Size textSize = messageLabel.Measure(MaxTextWidth);
            // The 4 extra pixels each way keep the drawn words inside the label, whose OnPaint
            // places them again at the label's own width.
            messageLabel.Bounds = new Rectangle(left, 16, textSize.Width + 4, textSize.Height + 4);
            Controls.Add(messageLabel);

            List<Button> buttonList = CreateButtons(buttons);
            if (!string.IsNullOrEmpty(details))
            {
                // The Details button has no DialogResult, so clicking it resizes the form without
                // closing it.
                Button detailsButton = new Button { Text = "&Details", Name = "detailsButton" };
                detailsButton.Click += delegate { ToggleDetails(); };
                // Inserting at 0 puts Details leftmost and moves every other button's index up by
                // one, which the default-button code below allows for.
                buttonList.Insert(0, detailsButton);
            }

            // Each button is 75 wide with a 6-pixel gap, so 81 per button; e.g. the label ends at
            // 360 with OKCancel: width = max(376, 186, 260) = 376, x starts at 208, and the
            // buttons sit at 208 and 289, the last ending 12 in from the right edge, as it always
            // does.
            int buttonsWidth = buttonList.Count * 81;
            int width = Math.Max(Math.Max(messageLabel.Right + 16, buttonsWidth + 24), 260);
            // The row starts 16 pixels below whichever is lower, the label or the 48-pixel bottom
            // of the icon.
            int buttonTop = Math.Max(messageLabel.Bottom, systemIcon != null ? 48 : 0) + 16;
            int x = width - 12 - buttonsWidth + 6;
            foreach (Button button in buttonList)
            {
                button.Bounds = new Rectangle(x, buttonTop, 75, 23);
                Controls.Add(button);
                x += 81;
            }
            // Button top, plus the 23-pixel button height, plus a 12-pixel bottom margin.
            collapsedHeight = buttonTop + 23 + 12;
            ClientSize = new Size(width, collapsedHeight);

            detailsTextBox = new TextBox
            {
                Name = "detailsTextBox", Text = details, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Bounds = new Rectangle(12, collapsedHeight, width - 24, 160), Visible = false
            };
            Controls.Add(detailsTextBox);

            // Buttons are counted from 1, as in MessageBoxDefaultButton; anything else picks the first.
            int first = string.IsNullOrEmpty(details) ? 0 : 1;
            // E.g. with details and OKCancel the list is Details, OK, Cancel: defaultButton 2
            // gives index 2 (Cancel), while 3 or 0 falls back to index 1 (OK), so Details never
            // becomes the default.
            int index = defaultButton >= 1 && first + defaultButton - 1 < buttonList.Count ? first + defaultButton - 1 : first;
            AcceptButton = buttonList[index];
            ActiveControl = buttonList[index];
            Button cancel = buttonList.Find(b => b.DialogResult == DialogResult.Cancel);
            // With OK alone, Esc presses OK; for YesNo or AbortRetryIgnore no button takes Esc,
            // though the close box still ends ShowDialog with Cancel.
            if (cancel == null && buttonList.Count - first == 1) cancel = buttonList[first];
            CancelButton = cancel;
        }

        private void ToggleDetails()
        {
            detailsTextBox.Visible = !detailsTextBox.Visible;
            // Shown, the height grows by the 160-pixel box and a 12-pixel margin below it; the box
            // was placed at collapsedHeight, just under the buttons.
            ClientSize = new Size(ClientSize.Width, collapsedHeight + (detailsTextBox.Visible ? detailsTextBox.Height + 12 : 0));
        }

        private static List<Button> CreateButtons(MessageBoxButtons buttons)
        {
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                // MessageBoxButtons.OK and any unlisted value give a single OK button.
                default: results = new[] { DialogResult.OK }; break;
            }
            List<Button> buttonList = new List<Button>();
            foreach (DialogResult result in results)
                buttonList.Add(new Button { Text = "&" + result, DialogResult = result, Name = result.ToString().ToLowerInvariant() + "Button" });
            return buttonList;
        }

        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                // The alias members Hand and Stop share Error's value, Exclamation shares
                // Warning's and Asterisk shares Information's, so they map here too.
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, null, 1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, null, 1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details)
        {
            return Show(text, caption, buttons, icon, details, 1);
        }

        /// <summary>Shows the message modally; defaultButton counts the buttons from 1.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details, int defaultButton)
        {
            // The using block disposes the form and its controls once ShowDialog returns the
            // pressed button's result.
            using (CustomMessageBoxForm form = new CustomMessageBoxForm(text, caption, buttons, icon, details, defaultButton))
                return form.ShowDialog();
        }
    }

    /// <summary>
    /// A message with bold parts marked by &lt;b&gt;...&lt;/b&gt;; its Text keeps the markup, other text shows
    /// as it is. Words wrap at the width the label is measured for.
    /// </summary>
    internal class MarkupLabel : Label
    {
        /// <summary>
        /// Tokens are the b tags in any case, a newline, a run of other whitespace (a "\r"
        /// included), a word without "&lt;" or whitespace, or a lone "&lt;"; so "a&lt;i&gt;" splits
        /// into "a", "&lt;" and "i&gt;", and unknown tags show as text.
        /// </summary>
        private static readonly Regex Token = new Regex(@"</?b>|\n|[^\S\n]+|[^<\s]+|<", RegexOptions.IgnoreCase);

        /// <summary>
        /// Runs the placement without a Graphics, so nothing is drawn; empty text gives Size.Empty.
        /// </summary>
        public Size Measure(int maxWidth)
        {
            Size size = Size.Empty;
            PlaceWords(maxWidth, null, ref size);
            return size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size size = Size.Empty;
            // Base painting is skipped so the raw markup is never drawn. The label was sized to
            // the measured width plus 4, so every measured line fits and no word moves to a new
            // line here; Math.Max keeps the width at least 1.
            PlaceWords(Math.Max(ClientSize.Width, 1), e.Graphics, ref size);
        }

        /// <summary>Places the words line by line, drawing them when a graphics is given.</summary>
        private void PlaceWords(int maxWidth, Graphics graphics, ref Size size)
        {
            // A bold copy of the label font is made per pass and disposed at its end; font
            // switches between it and Font as the tags appear.
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Font font = Font;
                int x = 0, y = 0, lineHeight = Font.Height;
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | TextFormatFlags.NoClipping;
                foreach (Match token in Token.Matches(Text ?? string.Empty))
                {
                    string value = token.Value;
                    if (value.Equals("<b>", StringComparison.OrdinalIgnoreCase)) { font = bold; continue; }
                    if (value.Equals("</b>", StringComparison.OrdinalIgnoreCase)) { font = Font; continue; }
                    if (value == "\n") { x = 0; y += lineHeight; continue; }
                    // Measuring and drawing use the same flags, so the widths match what is drawn.
                    int width = TextRenderer.MeasureText(value, font, Size.Empty, flags).Width;
                    if (char.IsWhiteSpace(value[0]))
                    {
                        // Whitespace only advances x inside a line; at a line start it is dropped,
                        // so wrapped and new lines never begin with spaces.
                        if (x > 0) x += width;
                        continue;
                    }
                    // A word that would pass maxWidth starts a new line, e.g. x = 400 and width 30
                    // with 420 wraps; a word at x = 0 never wraps, so one wider than maxWidth
                    // overflows and widens the size.
                    if (x > 0 && x + width > maxWidth) { x = 0; y += lineHeight; }
                    if (graphics != null)
                        TextRenderer.DrawText(graphics, value, font, new Point(x, y), ForeColor, flags);
                    x += width;
                    // Size counts words only, so trailing spaces and newlines add neither width
                    // nor height.
                    size = new Size(Math.Max(size.Width, x), y + lineHeight);
                }
            }
        }
    }
}
