// Stand-in for the DevExpress WinForms library (DevExpress.XtraBars, .Ribbon and .Ribbon.ViewInfo):
// a RibbonControl that shows the selected page's groups side by side, each item as a large button
// raising ItemClick, its group bounds worked out through the overridable view-info classes; popup
// menus of bar items on a WinForms ContextMenuStrip.
// Cosmetic members are plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private string caption;
        private bool enabled = true;

        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        public int Id { get; set; }
        public string Name { get; set; }
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }

        public void PerformClick()
        {
            if (enabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption, int imageIndex)
        {
            Manager = manager;
            Caption = caption;
            ImageIndex = imageIndex;
            if (manager != null) manager.Items.Add(this);
        }

        public BarManager Manager { get; private set; }
        public int ImageIndex { get; set; }
    }

    /// <summary>An empty strip where a bar manager docks its bars; the project docks none.</summary>
    public class BarDockControl : Control
    {
        /// <summary>
        /// Always empty and zero-sized in this stub; in DevExpress a bar dock control holds the
        /// bars docked on its side of the form.
        /// </summary>
        public BarDockControl() { TabStop = false; Size = Size.Empty; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    /// <summary>Holds the items of a form's bars and menus, and the images they take by index.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            Items = new ItemCollection<BarItem>();
            DockControls = new ItemCollection<BarDockControl>();
        }

        public BarManager(IContainer container) : this() { container.Add(this); }

        public Control Form { get; set; }
        public object Images { get; set; }
        public ItemCollection<BarItem> Items { get; private set; }
        public ItemCollection<BarDockControl> DockControls { get; private set; }
        public int MaxItemId { get; set; }

        internal Image GetImage(int index)
        {
            ImageCollection images = Images as ImageCollection;
            return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; the library's BarManager holds back its
        /// updates between them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A context menu of item links, shown on a WinForms ContextMenuStrip; clicking a link raises its ItemClick.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip strip;

        public PopupMenu()
        {
            ItemLinks = new ItemCollection<BarItem>();
            LinksPersistInfo = new ItemCollection<LinkPersistInfo>();
            LinksPersistInfo.Changed += delegate { ItemLinks.Clear(); foreach (LinkPersistInfo info in LinksPersistInfo) ItemLinks.Add(info.Item); };
        }

        public PopupMenu(IContainer container) : this() { container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public ItemCollection<BarItem> ItemLinks { get; private set; }
        public ItemCollection<LinkPersistInfo> LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public string Name { get; set; }

        public void AddItem(BarItem item) { ItemLinks.Add(item); }

        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }

        /// <summary>Shows the links at a point of the screen.</summary>
        public void ShowPopup(Point point)
        {
            // This stub shows the links on a new WinForms ContextMenuStrip and disposes the
            // previous one; DevExpress draws its own popup in the bar manager's look.
            if (strip != null) strip.Dispose();
            strip = new ContextMenuStrip();
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
                strip.Items.Add(new ToolStripLabel(MenuCaption) { Font = new Font(strip.Font, FontStyle.Bold) });
            foreach (BarItem item in ItemLinks)
            {
                BarItem target = item;
                BarButtonItem button = item as BarButtonItem;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                if (button != null && Manager != null) menuItem.Image = Manager.GetImage(button.ImageIndex);
                menuItem.Click += delegate { target.PerformClick(); };
                strip.Items.Add(menuItem);
            }
            strip.Show(point);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null) strip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPage : Component
    {
        public RibbonPage() { Groups = new ItemCollection<RibbonPageGroup>(); }
        public ItemCollection<RibbonPageGroup> Groups { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { ItemLinks = new ItemCollection<BarItem>(); }
        public ItemCollection<BarItem> ItemLinks { get; private set; }
        public bool AllowTextClipping { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get; set; }
    }

    /// <summary>Page headers (unless hidden) above the selected page's groups of large buttons.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 22, CaptionHeight = 18, ButtonMinWidth = 56;
        private RibbonPage selectedPage;
        private readonly List<KeyValuePair<Rectangle, string>> captions = new List<KeyValuePair<Rectangle, string>>();

        public RibbonControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            ExpandCollapseItem = new BarButtonItem();
            Items = new ItemCollection<BarItem>();
            Pages = new ItemCollection<RibbonPage>();
            Toolbar = new RibbonQuickAccessToolbar();
            Pages.Changed += delegate { Rebuild(); };
            Dock = DockStyle.Top;
            Height = 96;
            BackColor = Color.FromArgb(240, 243, 248);
        }

        public BarItem ExpandCollapseItem { get; private set; }
        public ItemCollection<BarItem> Items { get; private set; }
        public ItemCollection<RibbonPage> Pages { get; private set; }
        public int MaxItemId { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowFullScreenButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonPage SelectedPage
        {
            get { return selectedPage ?? (Pages.Count > 0 ? Pages[0] : null); }
            set { selectedPage = value; Rebuild(); }
        }

        protected virtual RibbonViewInfo CreateViewInfo()
        {
            return new RibbonViewInfo(this);
        }

        public void BeginInit() { }
        public void EndInit() { Rebuild(); }

        private bool HeadersShown
        {
            get
            {
                return ShowPageHeadersMode != ShowPageHeadersMode.Hide
                    && (ShowPageHeadersMode != ShowPageHeadersMode.ShowOnMultiplePages || Pages.Count > 1);
            }
        }

        /// <summary>Makes a header button per page and a button per item link of the selected page.</summary>
        private void Rebuild()
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            if (HeadersShown)
                foreach (RibbonPage page in Pages)
                {
                    RibbonPage target = page;
                    Button header = FlatButton(page.Text, null);
                    header.Font = new Font(Font, page == SelectedPage ? FontStyle.Bold : FontStyle.Regular);
                    header.Click += delegate { SelectedPage = target; };
                    Controls.Add(header);
                }
            if (SelectedPage != null)
                foreach (RibbonPageGroup group in SelectedPage.Groups)
                    foreach (BarItem item in group.ItemLinks)
                    {
                        BarItem target = item;
                        // This stub's ribbon shows only LargeGlyph or Glyph and ignores a
                        // BarButtonItem's ImageIndex, while the DevExpress ribbon can take item
                        // images by index from its Images and LargeImages collections.
                        Button button = FlatButton(item.Caption, item.LargeGlyph ?? item.Glyph);
                        button.Tag = item;
                        button.Enabled = item.Enabled;
                        button.TextImageRelation = TextImageRelation.ImageAboveText;
                        button.Click += delegate { target.PerformClick(); };
                        item.Changed += delegate { if (!button.IsDisposed) { button.Text = target.Caption; button.Enabled = target.Enabled; } };
                        Controls.Add(button);
                    }
            ResumeLayout(true);
        }

        private static Button FlatButton(string text, Image image)
        {
            Button button = new Button { Text = text, Image = image, FlatStyle = FlatStyle.Flat, TabStop = false };
            button.FlatAppearance.BorderSize = 0;
            return button;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            captions.Clear();
            int top = 0, index = 0;
            if (HeadersShown)
            {
                int x = 4;
                foreach (RibbonPage page in Pages)
                {
                    Control header = Controls[index++];
                    header.Bounds = new Rectangle(x, 0, TextRenderer.MeasureText(page.Text ?? "", header.Font).Width + 16, HeaderHeight);
                    x = header.Right;
                }
                top = HeaderHeight;
            }
            if (SelectedPage == null) return;

            // Groups go left to right; each group's view info may move the bounds it is given.
            RibbonViewInfo viewInfo = CreateViewInfo();
            viewInfo.Bounds = new Rectangle(0, top, ClientSize.Width, ClientSize.Height - top);
            RibbonPanelViewInfo panel = viewInfo.CreatePanelInfo();
            int left = 0;
            foreach (RibbonPageGroup group in SelectedPage.Groups)
            {
                List<Control> buttons = new List<Control>();
                int width = 0;
                foreach (BarItem item in group.ItemLinks)
                {
                    Control button = Controls[index++];
                    button.Width = Math.Max(ButtonMinWidth, TextRenderer.MeasureText(item.Caption ?? "", Font).Width + 12);
                    width += button.Width;
                    buttons.Add(button);
                }
                width = Math.Max(width, TextRenderer.MeasureText(group.Text ?? "", Font).Width + 12) + 8;
                RibbonPageGroupViewInfo groupInfo = panel.CreateGroupViewInfo(group);
                groupInfo.CalcViewInfo(new Rectangle(left, viewInfo.Bounds.Top, width, viewInfo.Bounds.Height));
                Rectangle bounds = groupInfo.Bounds;
                int x = bounds.Left + 4;
                foreach (Control button in buttons)
                {
                    button.Bounds = new Rectangle(x, bounds.Top + 2, button.Width, bounds.Height - CaptionHeight - 4);
                    x += button.Width;
                }
                captions.Add(new KeyValuePair<Rectangle, string>(bounds, group.Text));
                left += width;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Rectangle, string> caption in captions)
            {
                Rectangle r = caption.Key;
                TextRenderer.DrawText(e.Graphics, caption.Value, Font, new Rectangle(r.Left, r.Bottom - CaptionHeight, r.Width, CaptionHeight),
                    SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                e.Graphics.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top + 4, r.Right - 1, r.Bottom - 4);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonViewInfo
    {
        public RibbonViewInfo(RibbonControl ribbon) { Ribbon = ribbon; }

        public RibbonControl Ribbon { get; private set; }
        public Rectangle Bounds { get; set; }

        protected internal virtual RibbonPanelViewInfo CreatePanelInfo()
        {
            return new RibbonPanelViewInfo(this);
        }
    }

    public class RibbonPanelViewInfo
    {
        public RibbonPanelViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }

        public RibbonViewInfo ViewInfo { get; private set; }

        protected internal virtual RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group)
        {
            return new RibbonPageGroupViewInfo(ViewInfo, group);
        }
    }

    public class RibbonPageGroupViewInfo
    {
        public RibbonPageGroupViewInfo(RibbonViewInfo viewInfo, RibbonPageGroup group)
        {
            ViewInfo = viewInfo;
            PageGroup = group;
        }

        public RibbonViewInfo ViewInfo { get; private set; }
        public RibbonPageGroup PageGroup { get; private set; }
        public Rectangle Bounds { get; private set; }

        /// <summary>Takes the bounds the group is placed in.</summary>
        public virtual void CalcViewInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }
    }
}
