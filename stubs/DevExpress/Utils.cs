// Stand-in for the DevExpress WinForms library (DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Data,
// DevExpress.XtraSplashScreen): only the types and members this project's files use, written on plain
// WinForms. Cosmetic members are plain properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum ToolTipType { Default, Standard, SuperTip }

    /// <summary>A list the designer fills with AddRange; Changed fires on every change.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public VertAlignment VAlignment { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours and font of a part of a control; Changed tells the owner to apply them.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public event EventHandler Changed;
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>Copies the set colours and font onto a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (font != null) control.Font = font;
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public SuperToolTip() { Items = new List<ToolTipItem>(); }
        public List<ToolTipItem> Items { get; private set; }

        internal string Text
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (ToolTipItem item in Items) lines.Add(item.Text);
                return string.Join(Environment.NewLine, lines.ToArray());
            }
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>Shows the tool tips of the editors that name it, on a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        internal static readonly ToolTipController Default = new ToolTipController();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
#pragma warning disable 67 // WinForms tool tips hold no clickable links
        public event HyperlinkClickEventHandler HyperlinkClick;
#pragma warning restore 67

        internal void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, HtmlText.ToPlain(text));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The library's HTML-like text (&lt;b&gt;, &lt;href=...&gt;, &lt;br&gt;) shown as plain text.</summary>
    internal static class HtmlText
    {
        private static readonly Regex Tag = new Regex("<[^>]*>");

        public static string ToPlain(string text)
        {
            if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
            text = Regex.Replace(text, "<br/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            return Tag.Replace(text, string.Empty);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public UserLookAndFeel() { UseDefaultLookAndFeel = true; Style = LookAndFeelStyle.Skin; }
        public bool UseDefaultLookAndFeel { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public string SkinName { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows no splash screen: the project only creates one.</summary>
    public class SplashScreenManager : Component
    {
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { }
    }
}
