// Stand-in for the DevExpress WinForms library (DevExpress.XtraTab): XtraTabControl and XtraTabPage on the
// WinForms TabControl and TabPage. Cosmetic members are plain properties.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// XtraTabControl raises SelectedPageChanged only when a selection change leaves a page other
    /// than the last recorded one; BeginInit is empty, and EndInit records the current page
    /// silently.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { UseVisualStyleBackColor = true; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage previous;

        public XtraTabControl() { Appearance = new AppearanceObject(); }

        public new AppearanceObject Appearance { get; private set; }
        public event TabPageChangedEventHandler SelectedPageChanged;

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            if (page != previous && SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(previous, page));
            previous = page;
        }

        public void BeginInit() { }
        public void EndInit() { previous = SelectedTabPage; }
    }
}
