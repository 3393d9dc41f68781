// Stand-in for the DevExpress WinForms library (DevExpress.XtraEditors and its Controls, Repository and DXErrorProvider
// namespaces): each editor is the matching WinForms control, and its Properties object hands the
// settings the project uses on to it. Cosmetic members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A control whose look other controls share (the layout control is one).</summary>
    public interface IStyleController { }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A label; with AllowHtmlString its markup is shown as plain text, links in blue.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); Invalidate(); };
        }

        public bool AllowHtmlString { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public IStyleController StyleController { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            string text = AllowHtmlString ? HtmlText.ToPlain(Text) : Text;
            bool link = AllowHtmlString && Text != null && Text.Contains("<href");
            bool wrap = Appearance.TextOptions.WordWrap == WordWrap.Wrap || AutoSizeMode == LabelAutoSizeMode.Vertical
                || text.Contains("\n");
            TextFormatFlags flags = TextFormatFlags.NoPrefix | (wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            flags |= wrap || Appearance.TextOptions.VAlignment == VertAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, link ? Color.Blue : ForeColor, flags);
        }
    }

    public class BaseButton : Button
    {
        public IStyleController StyleController { get; set; }
    }

    public class SimpleButton : BaseButton
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;

        /// <summary>Set while the editor is open inside a tree or grid cell.</summary>
        internal bool InplaceActive { get; set; }
        public bool IsEditorActive { get { return InplaceActive || ContainsFocus; } }

        public virtual object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>Whether the text is the value (not so for the popup editors, which show their value's text).</summary>
        protected virtual bool TextIsValue { get { return true; } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (TextIsValue) OnEditValueChanged();
        }

        protected void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit(this);
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public bool UseOptimizedRendering { get; set; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && Convert.ToBoolean(value); }
        }
    }

    /// <summary>Radio buttons built from Properties.Items, stacked; SelectedIndex starts at -1.</summary>
    public class RadioGroup : Panel
    {
        private int selectedIndex = -1;

        public RadioGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; private set; }
        public IStyleController StyleController { get; set; }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        internal void RebuildItems()
        {
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, Checked = i == selectedIndex };
                button.CheckedChanged += delegate { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
                Controls[i].Bounds = new Rectangle(2, i * ClientSize.Height / count, ClientSize.Width - 4, ClientSize.Height / count);
        }
    }

    public class PictureEdit : PictureBox
    {
        private string toolTip;
        private SuperToolTip superTip;
        private ToolTipController toolTipController;

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Properties = new RepositoryItemPictureEdit(this);
        }

        public RepositoryItemPictureEdit Properties { get; private set; }
        public IStyleController StyleController { get; set; }

        public object EditValue
        {
            get { return Image; }
            // Only an Image is kept, and any other value, such as a byte array, leaves the box
            // empty. DevExpress PictureEdit also accepts the bytes of an image as its value.
            set { Image = value as Image; }
        }

        public string ToolTip { get { return toolTip; } set { toolTip = value; UpdateToolTip(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateToolTip(); } }
        public ToolTipController ToolTipController { get { return toolTipController; } set { toolTipController = value; UpdateToolTip(); } }

        private void UpdateToolTip()
        {
            string text = !string.IsNullOrEmpty(toolTip) ? toolTip : superTip != null ? superTip.Text : null;
            (toolTipController ?? ToolTipController.Default).SetToolTip(this, text);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; private set; }
        public IStyleController StyleController { get; set; }

        /// <summary>The position, boxed as an int.</summary>
        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToInt32(value); }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ProgressViewStyle { Broken, Solid }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Delete, OK, Plus, Minus }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { ImageIndex = -1; }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
    }

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode)
        {
            Value = value;
            AcceptValue = acceptValue;
            CloseMode = closeMode;
        }

        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items) Add(item);
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; when it belongs to an editor, the settings are applied to it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem() : this(null) { }

        internal RepositoryItem(Control owner)
        {
            OwnerEdit = owner;
            AutoHeight = true;
            LookAndFeel = new UserLookAndFeel();
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { if (OwnerEdit != null) Appearance.ApplyTo(OwnerEdit); };
        }

        internal Control OwnerEdit { get; private set; }
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(TextBox owner) : base(owner) { }

        /// <summary>
        /// MaxLength is only stored and never reaches the text box, so typing is not limited by it
        /// as it is in a DevExpress editor.
        /// </summary>
        public int MaxLength { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        /// <summary>
        /// These events fire only for an editor handed to Attach, and Validating only through
        /// RaiseValidating, so a standalone TextEdit's own events never reach them; in DevExpress,
        /// a handler on an editor's Properties events also runs for that editor.
        /// </summary>
        public event EventHandler EditValueChanged;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;

        /// <summary>Raises these settings' events for an in-place editor, with the editor as sender.</summary>
        internal void Attach(TextEdit editor)
        {
            editor.EditValueChanged += (s, e) => { if (EditValueChanged != null) EditValueChanged(s, e); };
            editor.KeyDown += (s, e) => { if (KeyDown != null) KeyDown(s, e); };
            editor.KeyUp += (s, e) => { if (KeyUp != null) KeyUp(s, e); };
            editor.Leave += (s, e) => { if (Leave != null) Leave(s, e); };
        }

        internal void RaiseValidating(object editor, CancelEventArgs e)
        {
            if (Validating != null) Validating(editor, e);
        }

        private bool useSystemPasswordChar, readOnly;
        private TextBox Box { get { return (TextBox)OwnerEdit; } }

        public bool UseSystemPasswordChar
        {
            get { return useSystemPasswordChar; }
            set { useSystemPasswordChar = value; if (Box != null) Box.UseSystemPasswordChar = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; if (Box != null && !(Box is PopupBaseEdit)) Box.ReadOnly = value; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemMemoEdit(TextBox owner) : base(owner)
        {
            AppearanceReadOnly = new AppearanceObject();
            AppearanceReadOnly.Changed += delegate { if (ReadOnly) AppearanceReadOnly.ApplyTo(owner); };
        }

        public AppearanceObject AppearanceReadOnly { get; private set; }

        public ScrollBars ScrollBars
        {
            get { return ((TextBox)OwnerEdit).ScrollBars; }
            set { ((TextBox)OwnerEdit).ScrollBars = value; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }

        public RepositoryItemCheckEdit() { }
        internal RepositoryItemCheckEdit(CheckBox owner) : base(owner) { }

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(RadioGroup owner) : base(owner)
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += delegate { owner.RebuildItems(); };
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private Padding padding;

        public RepositoryItemPictureEdit() { }
        internal RepositoryItemPictureEdit(PictureBox owner) : base(owner) { }

        public bool AllowFocused { get; set; }

        public Padding Padding
        {
            get { return OwnerEdit != null ? OwnerEdit.Padding : padding; }
            set { padding = value; if (OwnerEdit != null) OwnerEdit.Padding = value; }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal RepositoryItemProgressBar(ProgressBar owner) : base(owner) { }

        private ProgressBar Bar { get { return (ProgressBar)OwnerEdit; } }
        public int Maximum { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        public int Step { get { return Bar.Step; } set { Bar.Step = value; } }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ShowTitle { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.Utils.Win;

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        public SplitGroupPanel()
        {
            Dock = DockStyle.Fill;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Two panels side by side (or one above the other), on a WinForms SplitContainer.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int splitterPosition = -1;
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private bool dragging;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitterMoved += KeepSplitterPosition;
        }

        public new SplitGroupPanel Panel1 { get; private set; }
        public new SplitGroupPanel Panel2 { get; private set; }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set { fixedPanel = value; base.FixedPanel = (FixedPanel)(int)value; ApplySplitterPosition(); }
        }

        /// <summary>The fixed panel's width (or height); Panel1's when neither is fixed.</summary>
        public int SplitterPosition
        {
            get { return splitterPosition >= 0 ? splitterPosition : SplitterDistance; }
            set { splitterPosition = value; ApplySplitterPosition(); }
        }

        private void ApplySplitterPosition()
        {
            int size = Orientation == Orientation.Vertical ? Width : Height;
            if (splitterPosition < 0 || size <= SplitterWidth) return;
            int distance = fixedPanel == SplitFixedPanel.Panel2 ? size - SplitterWidth - splitterPosition : splitterPosition;
            distance = Math.Max(Panel1MinSize, Math.Min(distance, size - SplitterWidth - Panel2MinSize));
            if (distance >= 0 && distance != SplitterDistance) SplitterDistance = distance;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragging = e.Button == MouseButtons.Left;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        /// <summary>Follows the user's drags only, not the moves made while laying out.</summary>
        private void KeepSplitterPosition(object sender, SplitterEventArgs e)
        {
            int size = Orientation == Orientation.Vertical ? Width : Height;
            if (dragging && splitterPosition >= 0)
                splitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? size - SplitterWidth - SplitterDistance : SplitterDistance;
        }

        public new void BeginInit() { base.BeginInit(); }
        public new void EndInit() { base.EndInit(); ApplySplitterPosition(); }
    }

    /// <summary>A read-only text box showing its value's text, with a drop-down opened by a click, F4 or Alt+Down.</summary>
    public abstract class PopupBaseEdit : TextEdit, IPopupControl
    {
        private ToolStripDropDown dropDown;
        private Panel popupWindow;
        private object editValue;

        protected PopupBaseEdit()
        {
            base.ReadOnly = true;
            BackColor = SystemColors.Window;
            Cursor = Cursors.Default;
        }

        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;
        public Control PopupWindow { get { return popupWindow; } }
        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }
        protected override bool TextIsValue { get { return false; } }

        private bool PopupAllowed { get { return Enabled && !Properties.ReadOnly; } }

        public void ShowPopup()
        {
            if (!PopupAllowed || IsPopupOpen) return;
            popupWindow = new Panel { Size = new Size(Math.Max(Width, 160), 150), BackColor = SystemColors.Window };
            FillPopup(popupWindow);
            ToolStripControlHost host = new ToolStripControlHost(popupWindow) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = popupWindow.Size };
            if (dropDown != null) dropDown.Dispose();
            dropDown = new PopupDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                OnPopupClosed(e.CloseReason != ToolStripDropDownCloseReason.Keyboard);
                // Disposed here, on the window's thread: a finalized control host crashes Mono's X11 driver.
                ToolStripDropDown closed = (ToolStripDropDown)s;
                if (closed == dropDown) dropDown = null;
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(closed.Dispose));
                else closed.Dispose();
            };
            // Popup is raised before the drop-down is shown, while DevExpress raises it after the
            // popup window has opened.
            if (Popup != null) Popup(this, EventArgs.Empty);
            dropDown.Show(this, new Point(0, Height));
        }

        public void ClosePopup()
        {
            if (dropDown != null) dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        /// <summary>The value; the text shows the display field of its rows.</summary>
        public override object EditValue
        {
            get { return editValue; }
            set
            {
                bool changed = !SameValue(value, editValue);
                editValue = value;
                RefreshText();
                if (changed) OnEditValueChanged();
            }
        }

        /// <summary>Shows the text of the value.</summary>
        internal void RefreshText()
        {
            Text = ((RepositoryItemLookUpEdit)Properties).GetDisplayText(editValue);
        }

        /// <summary>Puts the value's choices into the drop-down.</summary>
        protected abstract void FillPopup(Control window);

        /// <summary>The value the drop-down holds when it closes.</summary>
        protected abstract object PopupValue { get; }

        private void OnPopupClosed(bool accept)
        {
            CloseUpEventArgs args = new CloseUpEventArgs(PopupValue, accept, accept ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
            if (CloseUp != null) CloseUp(this, args);
            if (args.AcceptValue) EditValue = args.Value;
            if (Closed != null) Closed(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) ShowPopup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null) dropDown.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Mono leaves a drop-down closed by Close() holding the keyboard capture; a strip's item click releases it.</summary>
        private class PopupDropDown : ToolStripDropDown
        {
            protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
            {
                if (Items.Count > 0) OnItemClicked(new ToolStripItemClickedEventArgs(Items[0]));
                base.OnClosed(e);
            }
        }

        internal static IEnumerable<object> Rows(object dataSource)
        {
            IListSource source = dataSource as IListSource;
            IEnumerable list = source != null ? source.GetList() : dataSource as IEnumerable;
            if (list != null && !(list is string))
                foreach (object row in list) yield return row;
        }

        internal static object Field(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(name, true);
            return property != null ? property.GetValue(row) : null;
        }

        /// <summary>Values are equal when they are, or when they read the same (an int id against a long one).</summary>
        internal static bool SameValue(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            return object.Equals(a, b) || (a != null && b != null && a.ToString() == b.ToString());
        }
    }

    /// <summary>Picks one row of Properties.DataSource: EditValue is its ValueMember, the text its DisplayMember.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private ListBox list;

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemLookUpEdit(this);
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected override void FillPopup(Control window)
        {
            // The drop-down is one plain list of DisplayMember texts: Properties.Columns,
            // ShowHeader, ShowFooter, ShowLines and Buttons are not used. A DevExpress lookup
            // shows the listed columns in a grid-like popup.
            list = new ListBox { Font = Font, Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (object row in Rows(Properties.DataSource))
            {
                int index = list.Items.Add(new Choice(Field(row, Properties.ValueMember), Convert.ToString(Field(row, Properties.DisplayMember))));
                if (SameValue(((Choice)list.Items[index]).Value, EditValue)) list.SelectedIndex = index;
            }
            window.Height = Math.Min(Math.Max(list.Items.Count, 1), Properties.DropDownRows > 0 ? Properties.DropDownRows : 7) * list.ItemHeight + 4;
            list.Click += delegate { ClosePopup(); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); };
            window.Controls.Add(list);
        }

        protected override object PopupValue
        {
            get { return list != null && list.SelectedItem != null ? ((Choice)list.SelectedItem).Value : EditValue; }
        }

        private class Choice
        {
            public Choice(object value, string text) { Value = value; Text = text; }
            public object Value { get; private set; }
            public string Text { get; private set; }
            public override string ToString() { return Text; }
        }
    }

    /// <summary>Ticks rows of Properties.DataSource: EditValue is their ValueMember values joined by ", ".</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private CheckedListBox list;

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemCheckedComboBoxEdit(this);
        }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        /// <summary>The checked list fills the drop-down above a footer, which comes first in its controls.</summary>
        protected override void FillPopup(Control window)
        {
            List<string> values = RepositoryItemCheckedComboBoxEdit.Split(EditValue);
            itemValues.Clear();
            // No "select all" entry is added, whatever SelectAllItemVisible says, unlike
            // DevExpress, which shows one when that setting is on.
            list = new CheckedListBox { Font = Font, CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (object row in Rows(Properties.DataSource))
            {
                object value = Field(row, Properties.ValueMember);
                int index = list.Items.Add(Convert.ToString(Field(row, Properties.DisplayMember)));
                list.SetItemChecked(index, values.Contains(Convert.ToString(value)));
                itemValues.Add(value);
            }
            int rows = Math.Min(Math.Max(list.Items.Count, 1), Properties.DropDownRows > 0 ? Properties.DropDownRows : 7);
            window.Height = rows * list.ItemHeight + 44;
            // The footer is an empty panel, so ShowButtons and ShowPopupCloseButton change nothing
            // here, while DevExpress shows OK and Cancel buttons there. The list is closed only by
            // clicking outside it or by Escape, and Escape (a keyboard close) discards the ticks.
            Panel footer = new Panel { Bounds = new Rectangle(window.Width - 60, window.Height - 34, 56, 30), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            list.Bounds = new Rectangle(0, 0, window.Width, window.Height - 38);
            list.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            window.Controls.Add(footer);
            window.Controls.Add(list);
        }

        private readonly List<object> itemValues = new List<object>();

        protected override object PopupValue
        {
            get
            {
                if (list == null) return EditValue;
                List<string> values = new List<string>();
                for (int i = 0; i < list.Items.Count; i++)
                    if (list.GetItemChecked(i)) values.Add(Convert.ToString(itemValues[i]));
                // The same items ticked give back the value as it was.
                List<string> old = RepositoryItemCheckedComboBoxEdit.Split(EditValue);
                if (values.Count == old.Count && values.TrueForAll(old.Contains)) return EditValue;
                return values.Count > 0 ? string.Join(", ", values.ToArray()) : null;
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Error marks beside controls, on a WinForms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly List<Control> marked = new List<Control>();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container.Add(this); }

        public ContainerControl ContainerControl { get; set; }
        public bool HasErrors { get { return marked.Count > 0; } }

        public void SetError(Control control, string text)
        {
            SetError(control, text, ErrorType.Default);
        }

        /// <summary>
        /// errorType is not used, so every mark shows the ErrorProvider's single icon, while
        /// DevExpress picks a different icon for warning, information and critical errors.
        /// </summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            provider.SetError(control, text ?? string.Empty);
            marked.Remove(control);
            if (!string.IsNullOrEmpty(text)) marked.Add(control);
        }

        public string GetError(Control control)
        {
            return provider.GetError(control);
        }

        public void ClearErrors()
        {
            provider.Clear();
            marked.Clear();
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) provider.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A lookup's data: the rows, their value and display fields.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        private object dataSource;

        public RepositoryItemLookUpEdit()
        {
            Buttons = new ItemCollection<EditorButton>();
            Columns = new ItemCollection<LookUpColumnInfo>();
        }

        internal RepositoryItemLookUpEdit(TextBox owner) : base(owner)
        {
            Buttons = new ItemCollection<EditorButton>();
            Columns = new ItemCollection<LookUpColumnInfo>();
        }

        public ItemCollection<EditorButton> Buttons { get; private set; }
        public ItemCollection<LookUpColumnInfo> Columns { get; private set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public int DropDownRows { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowLines { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                PopupBaseEdit owner = OwnerEdit as PopupBaseEdit;
                if (owner != null) owner.RefreshText();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Tells the grid columns using these settings to list the new rows.</summary>
        internal event EventHandler DataSourceChanged;

        /// <summary>The display field of the row whose value field holds the value; NullText when none does.</summary>
        public virtual string GetDisplayText(object value)
        {
            foreach (object row in PopupBaseEdit.Rows(dataSource))
                if (PopupBaseEdit.SameValue(PopupBaseEdit.Field(row, ValueMember), value))
                    return Convert.ToString(PopupBaseEdit.Field(row, DisplayMember));
            return value == null || value is DBNull || dataSource != null ? NullText ?? string.Empty : value.ToString();
        }
    }

    /// <summary>A checked combo's data: the rows, their value and display fields; values are separated by commas.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEdit
    {
        public RepositoryItemCheckedComboBoxEdit() { }
        internal RepositoryItemCheckedComboBoxEdit(TextBox owner) : base(owner) { }

        public bool PopupSizeable { get; set; }
        public bool SelectAllItemVisible { get; set; }
        public bool ShowButtons { get; set; }
        public bool ShowPopupCloseButton { get; set; }

        internal static List<string> Split(object value)
        {
            List<string> values = new List<string>();
            if (value != null && !(value is DBNull))
                foreach (string part in value.ToString().Split(','))
                    if (part.Trim().Length > 0) values.Add(part.Trim());
            return values;
        }

        /// <summary>The display texts of the rows whose values are listed, joined by ", ".</summary>
        public override string GetDisplayText(object value)
        {
            List<string> texts = new List<string>();
            foreach (string part in Split(value)) texts.Add(base.GetDisplayText(part));
            return string.Join(", ", texts.ToArray());
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public RepositoryItemImageComboBox()
        {
            Buttons = new ItemCollection<EditorButton>();
            Items = new ItemCollection<ImageComboBoxItem>();
        }

        public ItemCollection<EditorButton> Buttons { get; private set; }
        public ItemCollection<ImageComboBoxItem> Items { get; private set; }
        public object SmallImages { get; set; }

        /// <summary>The image of the item holding the value.</summary>
        internal Image GetImage(object value)
        {
            ImageCollection images = SmallImages as ImageCollection;
            foreach (ImageComboBoxItem item in Items)
                if (PopupBaseEdit.SameValue(item.Value, value))
                    return images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count ? images.Images[item.ImageIndex] : null;
            return null;
        }
    }
}
