// Stand-in for the DevExpress WinForms library (DevExpress.Utils with .Win and .Drawing, DevExpress.LookAndFeel, DevExpress.Data,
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
    /// <summary>
    /// Imitates the library's utility types on plain WinForms: most members here are plain
    /// properties or enums, and the parts with behaviour work through events and wrapped WinForms
    /// objects. ItemCollection and AppearanceObject raise Changed after an insert, removal or
    /// clear, and after a colour or font assignment. ApplyTo copies only the values that are set,
    /// so Color.Empty or a null font leaves the control's own value in place.
    /// ToolTipController.Attach maps mouse moves over an inner surface to client points of the
    /// outer control and asks GetActiveObjectInfo for the tip. It resets the WinForms tip only when
    /// the reported object differs from the last one, after HtmlText has turned br tags into line
    /// breaks and dropped the other tags. ImageCollectionImages keeps images and key names in
    /// parallel lists and clamps insert positions into range (index 9 into two images lands at 2),
    /// then rebuilds the whole ImageList after each insert so that indexes match what the controls
    /// show.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum ToolTipType { Default, Standard, SuperTip }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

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

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; private set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows the tool tips of the editors that name it, on a WinForms ToolTip; over the grids and trees
    /// that name it, GetActiveObjectInfo gives the tip of the object under the mouse.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        internal static readonly ToolTipController Default = new ToolTipController();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Asks for the tip as the mouse moves over the surface, which lies inside the control.</summary>
        internal void Attach(Control control, Control surface)
        {
            object shown = null;
            surface.MouseMove += (sender, e) =>
            {
                if (GetActiveObjectInfo == null) return;
                Point position = control.PointToClient(surface.PointToScreen(e.Location));
                ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
                GetActiveObjectInfo(this, args);
                object current = args.Info != null ? args.Info.Object : null;
                if (object.Equals(current, shown)) return;
                shown = current;
                toolTip.SetToolTip(surface, args.Info != null ? HtmlText.ToPlain(args.Info.Text) : null);
            };
        }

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

    /// <summary>The images of an ImageCollection, found by index or by key name.</summary>
    public class ImageCollectionImages : IEnumerable<Image>
    {
        private readonly ImageList imageList;
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        internal ImageCollectionImages(ImageList imageList) { this.imageList = imageList; }

        public int Count { get { return images.Count; } }
        public Image this[int index] { get { return images[index]; } }
        public Image this[string key] { get { int index = keys.IndexOf(key); return index >= 0 ? images[index] : null; } }

        public int IndexOf(Image image)
        {
            return image != null ? images.IndexOf(image) : -1;
        }

        public void Add(Image image) { Insert(images.Count, image, null); }
        public void Add(Image image, string key) { Insert(images.Count, image, key); }

        internal void Insert(int index, Image image, string key)
        {
            index = Math.Max(0, Math.Min(index, images.Count));
            images.Insert(index, image);
            keys.Insert(index, key);
            imageList.Images.Clear();
            foreach (Image each in images) imageList.Images.Add(each);
        }

        /// <summary>Names the image at the index; an index with no image (none loaded from a stream) is left alone.</summary>
        public void SetKeyName(int index, string key)
        {
            if (index >= 0 && index < keys.Count) keys[index] = key;
        }

        public IEnumerator<Image> GetEnumerator() { return images.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The serialized images of a form's resources; no stream is read, so it adds no image.</summary>
    public class ImageCollectionStreamer { }

    /// <summary>Images for the trees, menus and image combos; the WinForms controls show them from an ImageList.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            Images = new ImageCollectionImages(ImageList);
        }

        public ImageCollection(IContainer container) : this() { container.Add(this); }

        internal ImageList ImageList { get; private set; }
        public ImageCollectionImages Images { get; private set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get { return ImageList.ImageSize; } set { ImageList.ImageSize = value; } }

        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            Images.Insert(index, image, name);
        }

        public void InsertImage(Image image, string name, Type resourceType, int index, string resourceName)
        {
            Images.Insert(index, image, name);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ImageList.Dispose();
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

namespace DevExpress.Utils.Win
{
    /// <summary>An editor with a drop-down window.</summary>
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Drawing
{
    // TableUserControl.Designer.cs names this namespace in a using; a namespace exists only through a type of its own.
    public enum ObjectState { Normal, Hot, Pressed, Disabled, Selected }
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
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows no splash screen: the project only creates one.</summary>
    public class SplashScreenManager : Component
    {
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { }
    }
}
