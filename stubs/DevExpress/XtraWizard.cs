// Stand-in for the DevExpress WinForms library (DevExpress.XtraWizard): a WizardControl showing one page
// at a time with Back, Next (Finish on the completion page) and Cancel buttons and the library's
// events. The Next button is kept in the private field btnNext, which callers read by reflection.
// Cosmetic members are plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Pages added to Pages become child controls that are tied back to the wizard, and only the
    /// selected one is shown. UpdateView runs whenever a page flag, a text or the selection
    /// changes, and it sets the button states and the Finish caption and then redoes layout and
    /// painting. Back and Next raise their event first and then step the selected index by one
    /// unless the handler sets Handled. Finish and Cancel set the result of a modal host form
    /// unless the handler cancels. Exterior pages draw their top and bottom texts themselves and
    /// sit beside the image.
    /// </summary>
    public enum Direction { Forward, Backward }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        /// <summary>True stops the wizard's own move to the next or previous page.</summary>
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class BaseWizardPage : Control
    {
        private bool allowNext = true, allowBack = true;

        public BaseWizardPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Visible = false;
        }

        internal WizardControl Wizard { get; set; }
        public bool AllowNext { get { return allowNext; } set { allowNext = value; UpdateWizard(); } }
        public bool AllowBack { get { return allowBack; } set { allowBack = value; UpdateWizard(); } }

        /// <summary>Exterior pages (welcome, completion) show the wizard's image beside them.</summary>
        internal virtual bool Exterior { get { return false; } }

        protected void UpdateWizard()
        {
            if (Wizard != null) Wizard.UpdateView();
        }
    }

    public class WizardPage : BaseWizardPage
    {
        private string descriptionText;
        public string DescriptionText { get { return descriptionText; } set { descriptionText = value; UpdateWizard(); } }
    }

    /// <summary>A page with a text at its top and another at its bottom, its controls between them.</summary>
    public abstract class ExteriorWizardPage : BaseWizardPage
    {
        internal override bool Exterior { get { return true; } }
        internal abstract string TopText { get; }
        internal abstract string BottomText { get; }

        private int TopHeight
        {
            get
            {
                if (string.IsNullOrEmpty(TopText)) return 0;
                return TextRenderer.MeasureText(TopText, Font, new Size(Math.Max(1, Width), 0), TextFormatFlags.WordBreak).Height + 8;
            }
        }

        private int BottomHeight { get { return string.IsNullOrEmpty(BottomText) ? 0 : Font.Height + 6; } }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, TopHeight, Width, Math.Max(0, Height - TopHeight - BottomHeight)); }
        }

        protected void TextChangedHere()
        {
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, TopText, Font, new Rectangle(0, 0, Width, TopHeight), ForeColor, TextFormatFlags.WordBreak);
            TextRenderer.DrawText(e.Graphics, BottomText, Font, new Rectangle(0, Height - BottomHeight, Width, BottomHeight), ForeColor,
                TextFormatFlags.Bottom | TextFormatFlags.SingleLine);
        }
    }

    public class WelcomeWizardPage : ExteriorWizardPage
    {
        private string introductionText, proceedText = "To continue, click Next";

        public string IntroductionText { get { return introductionText; } set { introductionText = value; TextChangedHere(); } }
        public string ProceedText { get { return proceedText; } set { proceedText = value; TextChangedHere(); } }
        internal override string TopText { get { return introductionText; } }
        internal override string BottomText { get { return proceedText; } }
    }

    public class CompletionWizardPage : ExteriorWizardPage
    {
        private string finishText, proceedText = "To close this wizard, click Finish";

        public string FinishText { get { return finishText; } set { finishText = value; TextChangedHere(); } }
        public string ProceedText { get { return proceedText; } set { proceedText = value; TextChangedHere(); } }
        internal override string TopText { get { return finishText; } }
        internal override string BottomText { get { return proceedText; } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateWizard();
        }
    }

    /// <summary>Shows the selected page; Back, Next and Cancel raise the events, then move unless handled.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private const int ButtonBarHeight = 48, HeaderHeight = 64;
        private readonly BaseButton btnBack, btnNext, btnCancel;
        private BaseWizardPage selectedPage;
        private string nextText = "&Next >";
        private Image image;

        public WizardControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            ImageWidth = 164;
            btnBack = new BaseButton { Text = "< &Back" };
            btnNext = new BaseButton { Text = nextText };
            btnCancel = new BaseButton { Text = "Cancel" };
            btnBack.Click += delegate { Navigate(PrevClick, -1); };
            btnNext.Click += delegate { if (selectedPage is CompletionWizardPage) Finish(); else Navigate(NextClick, 1); };
            btnCancel.Click += delegate { Close(CancelClick, DialogResult.Cancel); };
            Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
            Pages = new ItemCollection<BaseWizardPage>();
            Pages.Changed += delegate { OnPagesChanged(); };
        }

        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public ItemCollection<BaseWizardPage> Pages { get; private set; }
        public int ImageWidth { get; set; }
        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        public bool CancelButtonCausesValidation { get { return btnCancel.CausesValidation; } set { btnCancel.CausesValidation = value; } }
        public string NextText { get { return nextText; } set { nextText = value; UpdateView(); } }

        public BaseWizardPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage || !Pages.Contains(value)) return;
                BaseWizardPage previous = selectedPage;
                selectedPage = value;
                UpdateView();
                if (SelectedPageChanged != null)
                    SelectedPageChanged(this, new WizardPageChangedEventArgs(previous, value,
                        Pages.IndexOf(value) > Pages.IndexOf(previous) ? Direction.Forward : Direction.Backward));
            }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(selectedPage); }
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        public void BeginInit() { }
        public void EndInit() { UpdateView(); }

        private void OnPagesChanged()
        {
            foreach (BaseWizardPage page in Pages)
            {
                page.Wizard = this;
                if (!Controls.Contains(page)) Controls.Add(page);
            }
            if (!Pages.Contains(selectedPage)) selectedPage = Pages.Count > 0 ? Pages[0] : null;
            UpdateView();
        }

        private void Navigate(WizardCommandButtonClickEventHandler handler, int step)
        {
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(selectedPage);
            if (handler != null) handler(this, e);
            if (!e.Handled) SelectedPageIndex = SelectedPageIndex + step;
        }

        private void Finish()
        {
            Close(FinishClick, DialogResult.OK);
        }

        /// <summary>Raises the event; unless cancelled, a modal form holding the wizard closes with the result.</summary>
        private void Close(CancelEventHandler handler, DialogResult result)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (handler != null) handler(this, e);
            Form form = FindForm();
            if (!e.Cancel && form != null && form.Modal) form.DialogResult = result;
        }

        internal void UpdateView()
        {
            foreach (BaseWizardPage page in Pages)
                page.Visible = page == selectedPage;
            bool completion = selectedPage is CompletionWizardPage;
            btnBack.Enabled = SelectedPageIndex > 0 && (selectedPage == null || selectedPage.AllowBack);
            btnNext.Enabled = selectedPage == null || selectedPage.AllowNext;
            btnNext.Text = completion ? "&Finish" : nextText;
            if (selectedPage != null)
                selectedPage.BackColor = selectedPage.Exterior ? Color.White : SystemColors.Control;
            PerformLayout();
            Invalidate();
        }

        private Rectangle TitleBounds
        {
            get
            {
                if (selectedPage == null || !selectedPage.Exterior) return new Rectangle(16, 10, Width - 32, Font.Height + 2);
                int width = Width - ImageWidth - 32;
                using (Font font = TitleFont)
                    return new Rectangle(ImageWidth + 16, 16, width,
                        TextRenderer.MeasureText(selectedPage.Text, font, new Size(Math.Max(1, width), 0), TextFormatFlags.WordBreak).Height);
            }
        }

        private Font TitleFont
        {
            get { return new Font(Font.FontFamily, selectedPage != null && selectedPage.Exterior ? 12 : Font.Size, FontStyle.Bold); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int buttonTop = Height - ButtonBarHeight + 12;
            btnCancel.Bounds = new Rectangle(Width - 11 - 75, buttonTop, 75, 23);
            btnNext.Bounds = new Rectangle(btnCancel.Left - 8 - 75, buttonTop, 75, 23);
            btnBack.Bounds = new Rectangle(btnNext.Left - 2 - 75, buttonTop, 75, 23);
            if (selectedPage == null) return;
            int bottom = Height - ButtonBarHeight - 8;
            if (selectedPage.Exterior)
            {
                Rectangle title = TitleBounds;
                selectedPage.Bounds = new Rectangle(title.Left, title.Bottom + 12, title.Width, Math.Max(0, bottom - title.Bottom - 12));
            }
            else
                selectedPage.Bounds = new Rectangle(16, HeaderHeight + 10, Width - 32, Math.Max(0, bottom - HeaderHeight - 10));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int barTop = Height - ButtonBarHeight;
            if (selectedPage != null && selectedPage.Exterior)
            {
                g.FillRectangle(Brushes.White, 0, 0, Width, barTop);
                g.FillRectangle(Brushes.SteelBlue, 0, 0, ImageWidth, barTop);
                if (image != null) g.DrawImage(image, new Rectangle(0, 0, ImageWidth, barTop));
            }
            else
            {
                g.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
                g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
                string description = selectedPage is WizardPage ? ((WizardPage)selectedPage).DescriptionText : null;
                TextRenderer.DrawText(g, description, Font, new Rectangle(32, 30, Width - 48, HeaderHeight - 32), ForeColor, TextFormatFlags.WordBreak);
            }
            if (selectedPage != null)
                using (Font font = TitleFont)
                    TextRenderer.DrawText(g, selectedPage.Text, font, TitleBounds, ForeColor, TextFormatFlags.WordBreak);
            g.DrawLine(SystemPens.ControlDark, 0, barTop, Width, barTop);
        }
    }
}
