// Stand-in for the DevExpress WinForms library (DevExpress.XtraLayout): a LayoutControl that places each
// item's control where the designer put the item, scaled to the control's size, and draws the item
// captions. Cosmetic members are plain properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    /// <summary>Left, right, top and bottom, in the library's order.</summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) : this()
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        public Padding(int all) : this(all, all, all, all) { }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        internal Rectangle Deflate(Rectangle r)
        {
            return Rectangle.FromLTRB(r.Left + Left, r.Top + Top, Math.Max(r.Left + Left, r.Right - Right), Math.Max(r.Top + Top, r.Bottom - Bottom));
        }
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInGroup }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup root;

        public LayoutControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            OptionsCustomizationForm = new OptionsCustomizationForm();
        }

        public bool AllowCustomizationMenu { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; if (value != null) value.OwnerControl = this; PerformLayout(); }
        }

        /// <summary>
        /// BeginInit does nothing in this stub, and EndInit only runs one layout pass, unlike
        /// DevExpress, whose LayoutControl holds back layout updates between the two calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        /// <summary>
        /// Items are placed here by stretching their designer rectangles in proportion to the
        /// control's size. DevExpress instead computes positions from the item tree, where MinSize,
        /// MaxSize and SizeConstraintsType limit item sizes; this stub stores those three
        /// properties but never reads them.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (root == null) return;
            // Items keep the designer's coordinates inside the root's padding, stretched by the
            // ratio of the control's size to the size the designer gave the root.
            Rectangle content = root.Padding.Deflate(ClientRectangle);
            Rectangle design = root.Padding.Deflate(new Rectangle(Point.Empty, root.Size));
            float sx = design.Width > 0 ? (float)content.Width / design.Width : 1;
            float sy = design.Height > 0 ? (float)content.Height / design.Height : 1;
            // Captions on the left of a group's items line up, as wide as the widest needs.
            Dictionary<LayoutControlGroup, int> captionWidths = new Dictionary<LayoutControlGroup, int>();
            foreach (BaseLayoutItem item in root.AllItems())
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || !controlItem.CaptionShown || item.TextLocation == Locations.Top || item.TextLocation == Locations.Right) continue;
                int width, needed = Math.Max(item.TextSize.Width, TextRenderer.MeasureText(item.Text, Font).Width);
                captionWidths.TryGetValue(item.ParentGroup, out width);
                captionWidths[item.ParentGroup] = Math.Max(width, needed);
            }
            foreach (BaseLayoutItem item in root.AllItems())
            {
                int captionWidth;
                captionWidths.TryGetValue(item.ParentGroup, out captionWidth);
                item.Arrange(content.Location, sx, sy, captionWidth);
            }
            Invalidate();
        }

        /// <summary>
        /// Only the captions of control items are painted in this stub. DevExpress also paints
        /// group borders and group captions when GroupBordersVisible is set, but nothing here draws
        /// a group.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null) return;
            foreach (BaseLayoutItem item in root.AllItems())
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || !controlItem.CaptionShown) continue;
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
                    | (item.AppearanceItemCaption.TextOptions.VAlignment == VertAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(e.Graphics, item.Text, Font, controlItem.CaptionBounds, ForeColor, flags);
            }
        }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private bool contentVisible = true;
        private Padding? padding;

        public BaseLayoutItem()
        {
            TextVisible = true;
            TextToControlDistance = 3;
            AppearanceItemCaption = new AppearanceObject();
        }

        internal LayoutControlGroup ParentGroup { get; set; }
        internal Rectangle Bounds { get; private set; }

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public int TextToControlDistance { get; set; }
        public Locations TextLocation { get; set; }
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; private set; }
        public Padding Spacing { get; set; }

        /// <summary>Inner margin; 2 on each side for items, 10 for groups, unless set.</summary>
        public Padding Padding
        {
            get { return padding ?? new Padding(this is LayoutControlGroup ? 10 : 2); }
            set { padding = value; }
        }

        /// <summary>False hides the item's control and caption but keeps its place.</summary>
        public bool ContentVisible
        {
            get { return contentVisible && Shown; }
            set
            {
                contentVisible = value;
                LayoutControl owner = OwnerControl;
                if (owner != null) owner.PerformLayout();
            }
        }

        /// <summary>Never hides the item, and a group's items with it, as ContentVisible does.</summary>
        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                LayoutControl owner = OwnerControl;
                if (owner != null) owner.PerformLayout();
            }
        }

        private LayoutVisibility visibility;

        private bool Shown
        {
            // Only LayoutVisibility.Never hides an item in this stub, so an item set to
            // OnlyInCustomization still shows at runtime, unlike DevExpress, which shows such an
            // item only in customization mode.
            get { return visibility != LayoutVisibility.Never && (ParentGroup == null || ParentGroup.Shown); }
        }

        public TextAlignModeItem TextAlignMode { get; set; }

        internal virtual LayoutControl OwnerControl
        {
            get { return ParentGroup != null ? ParentGroup.OwnerControl : null; }
            set { }
        }

        /// <summary>Places the item at its designer bounds stretched by the layout control's scale.</summary>
        internal void Arrange(Point origin, float sx, float sy, int captionWidth)
        {
            int x0 = (int)Math.Round(Location.X * sx), x1 = (int)Math.Round((Location.X + Size.Width) * sx);
            int y0 = (int)Math.Round(Location.Y * sy), y1 = (int)Math.Round((Location.Y + Size.Height) * sy);
            Bounds = new Rectangle(origin.X + x0, origin.Y + y0, x1 - x0, y1 - y0);
            ArrangeContent(Spacing.Deflate(Padding.Deflate(Bounds)), captionWidth);
        }

        internal virtual void ArrangeContent(Rectangle client, int captionWidth) { }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public LayoutControlItem()
        {
            FillControlToClientArea = true;
            TrimClientAreaToControl = true;
        }

        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public bool FillControlToClientArea { get; set; }
        public bool TrimClientAreaToControl { get; set; }

        internal bool CaptionShown { get { return TextVisible && ContentVisible && !string.IsNullOrEmpty(Text); } }
        internal Rectangle CaptionBounds { get; private set; }

        internal override void ArrangeContent(Rectangle client, int captionWidth)
        {
            if (Control == null) return;
            if (CaptionShown)
            {
                Size text = TextRenderer.MeasureText(Text, Control.Parent != null ? Control.Parent.Font : Control.Font);
                if (TextLocation == Locations.Top || TextLocation == Locations.Right) captionWidth = 0;
                text = new Size(Math.Max(captionWidth, Math.Max(TextSize.Width, text.Width)), Math.Max(TextSize.Height, text.Height));
                int gap = text.Width + TextToControlDistance;
                switch (TextLocation)
                {
                    case Locations.Top:
                        CaptionBounds = new Rectangle(client.X, client.Y, client.Width, text.Height);
                        client = Rectangle.FromLTRB(client.Left, client.Top + text.Height + TextToControlDistance, client.Right, client.Bottom);
                        break;
                    case Locations.Right:
                        CaptionBounds = new Rectangle(client.Right - text.Width, client.Y, text.Width, client.Height);
                        client.Width = Math.Max(0, client.Width - gap);
                        break;
                    default:
                        CaptionBounds = new Rectangle(client.X, client.Y, text.Width, client.Height);
                        client = Rectangle.FromLTRB(client.Left + gap, client.Top, Math.Max(client.Left + gap, client.Right), client.Bottom);
                        break;
                }
            }
            if (!FillControlToClientArea)
                client = Align(client, Control.Size, ControlAlignment);
            Control.Bounds = client;
            Control.Visible = ContentVisible;
        }

        private static Rectangle Align(Rectangle area, Size size, ContentAlignment alignment)
        {
            size = new Size(Math.Min(size.Width, area.Width), Math.Min(size.Height, area.Height));
            int x = area.X, y = area.Y;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) x += (area.Width - size.Width) / 2;
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) x = area.Right - size.Width;
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) y += (area.Height - size.Height) / 2;
            if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) y = area.Bottom - size.Height;
            return new Rectangle(new Point(x, y), size);
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutControl ownerControl;

        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        public LayoutItemCollection Items { get; private set; }
        public bool GroupBordersVisible { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        internal override LayoutControl OwnerControl
        {
            get { return ownerControl ?? base.OwnerControl; }
            set { ownerControl = value; }
        }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null)
                    foreach (BaseLayoutItem child in group.AllItems()) yield return child;
            }
        }
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;

        internal LayoutItemCollection(LayoutControlGroup group) { this.group = group; }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items) Add(item);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.ParentGroup = group;
            base.InsertItem(index, item);
        }
    }
}
