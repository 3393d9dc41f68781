// Stand-in for the DevExpress WinForms library (DevExpress.XtraTreeList and its Columns, Nodes and ViewInfo
// namespaces): a TreeList on a WinForms TreeView. Its nodes are the rows of a list data source, linked by
// KeyFieldName and ParentFieldName, shown by the first visible column's FieldName; a binding list's changes
// show at once. It has an in-place text editor (the column's RepositoryItemTextEdit), node drag and drop,
// and the focus, image, style and hit-test members the project uses. Cosmetic members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Unlike the DevExpress TreeList, which paints every visible column, this stub shows one text
    /// per node on a WinForms TreeView: the value of the visible column with the lowest
    /// VisibleIndex. Each TreeListNode wraps a TreeNode whose Tag points back to it. Synchronize
    /// matches rows to nodes by reference, puts each new node under the node whose key equals its
    /// parent value, or at the root, and recomputes every node's text, image and colour, which
    /// DevExpress does on each paint. It runs on setting DataSource, on ForceInitialize, on a list
    /// change outside BeginUpdate and at the outermost EndUpdate.
    /// </summary>
    public enum HitInfoType { None, Empty, Row, Cell, Button, SelectImage }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
        public bool DragNodes { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public TreeListAppearanceCollection() { FocusedCell = new AppearanceObject(); }
        public AppearanceObject FocusedCell { get; private set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node) { FocusedNode = focusedNode; NodeImageIndex = -1; }
        public bool FocusedNode { get; private set; }
        public int NodeImageIndex { get; set; }
    }

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column) : base(node)
        {
            Column = column;
            Appearance = new AppearanceObject();
        }

        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode node, TreeListNode oldNode) : base(node) { OldNode = oldNode; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public bool CanFocus { get; set; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }

    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node, DragEventArgs dragArgs) : base(node) { DragArgs = dragArgs; }
        public DragEventArgs DragArgs { get; private set; }
        public int ImageIndex { get; set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs() { Allow = true; }
        public bool Allow { get; set; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>The rows of the data source as tree nodes; setting DataSource builds them, list changes update them.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private object dataSource;
        private IBindingList boundList;
        private readonly Dictionary<object, TreeListNode> nodesByRow = new Dictionary<object, TreeListNode>();
        private readonly Dictionary<object, TreeListNode> nodesByKey = new Dictionary<object, TreeListNode>();
        private ToolTipController toolTipController;
        private TextEdit editor;
        private bool closingEditor, building;
        private int updateCount;

        public TreeList()
        {
            Columns = new ItemCollection<TreeListColumn>();
            RepositoryItems = new ItemCollection<RepositoryItem>();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsView = new TreeListOptionsView();
            Appearance = new TreeListAppearanceCollection();
            HideSelection = false;
            FullRowSelect = true;
            Nodes = new TreeListNodes(this, base.Nodes);
        }

        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public ItemCollection<TreeListColumn> Columns { get; private set; }
        public ItemCollection<RepositoryItem> RepositoryItems { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListAppearanceCollection Appearance { get; private set; }
        public object SelectImageList { get; set; }
        public new TreeListNodes Nodes { get; private set; }

        public event GetSelectImageEventHandler GetSelectImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
#pragma warning disable 67 // the tree shows no menu of its own
        public event PopupMenuShowingEventHandler PopupMenuShowing;
#pragma warning restore 67

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; if (value != null) value.Attach(this, this); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                dataSource = value;
                boundList = List as IBindingList;
                if (boundList != null) boundList.ListChanged += OnListChanged;
                building = true;
                try
                {
                    base.Nodes.Clear();
                    nodesByRow.Clear();
                    nodesByKey.Clear();
                }
                finally { building = false; }
                Synchronize();
            }
        }

        private IList List
        {
            get
            {
                IListSource source = dataSource as IListSource;
                return source != null ? source.GetList() : dataSource as IList;
            }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode != null ? (TreeListNode)SelectedNode.Tag : null; }
            set { SelectedNode = value != null ? value.Item : null; }
        }

        /// <summary>The column whose value the nodes show and the editor edits.</summary>
        private TreeListColumn TextColumn
        {
            get
            {
                TreeListColumn first = null;
                foreach (TreeListColumn column in Columns)
                    if (column.Visible && (first == null || column.VisibleIndex < first.VisibleIndex)) first = column;
                return first;
            }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null ? node.Row : null;
        }

        public void ForceInitialize()
        {
            Synchronize();
        }

        public new void BeginUpdate()
        {
            updateCount++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            base.EndUpdate();
            if (updateCount > 0 && --updateCount == 0) Synchronize();
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Removes the node's row and its children's rows from the data source, and the node.</summary>
        public void DeleteNode(TreeListNode node)
        {
            // Rows are removed children first. With an IBindingList each Remove resynchronizes and
            // may already drop the node, hence the Item.TreeView check. A read-only or fixed-size
            // list keeps its rows, so the next Synchronize brings the nodes back.
            if (node == null || node.TreeList != this) return;
            IList list = List;
            if (list != null && !list.IsFixedSize && !list.IsReadOnly)
            {
                List<object> rows = new List<object>();
                CollectRows(node, rows);
                foreach (object row in rows) list.Remove(row);
            }
            if (node.Item.TreeView != null) Forget(node);
        }

        private static void CollectRows(TreeListNode node, List<object> rows)
        {
            foreach (TreeListNode child in node.Nodes) CollectRows(child, rows);
            rows.Add(node.Row);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (updateCount == 0) Synchronize();
        }

        private static PropertyDescriptor Field(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
            return properties.Find(name, false) ?? properties.Find(name, true);
        }

        private static object GetValue(object row, string name)
        {
            PropertyDescriptor field = Field(row, name);
            return field != null ? field.GetValue(row) : null;
        }

        /// <summary>Adds nodes for new rows under their parents, drops those of removed rows and redraws them all.</summary>
        private void Synchronize()
        {
            IList list = List;
            Dictionary<object, int> order = new Dictionary<object, int>();
            if (list != null)
                foreach (object row in list)
                    if (row != null && !order.ContainsKey(row)) order.Add(row, order.Count);
            building = true;
            base.BeginUpdate();
            try
            {
                foreach (TreeListNode node in new List<TreeListNode>(nodesByRow.Values))
                    if (!order.ContainsKey(node.Row) && node.Item.TreeView != null) Forget(node);
                List<TreeListNode> added = new List<TreeListNode>();
                foreach (object row in order.Keys)
                {
                    if (nodesByRow.ContainsKey(row)) continue;
                    TreeListNode node = new TreeListNode(this, row);
                    nodesByRow.Add(row, node);
                    object key = GetValue(row, KeyFieldName);
                    if (key != null) nodesByKey[key] = node;
                    added.Add(node);
                }
                foreach (TreeListNode node in added)
                {
                    TreeListNode parent;
                    object parentKey = GetValue(node.Row, ParentFieldName);
                    // A node keeps the parent it got when it was added, and a later change of its
                    // parent value does not move it. All new nodes get their keys before any is
                    // placed, so a child listed before its parent still lands under it. Siblings
                    // follow list order: a row at index 2 goes after a sibling from row 1 and
                    // before those from rows 3 and 5.
                    TreeNodeCollection siblings = parentKey != null && nodesByKey.TryGetValue(parentKey, out parent) && parent != node
                        ? parent.Item.Nodes : base.Nodes;
                    int index = siblings.Count;
                    while (index > 0 && order[((TreeListNode)siblings[index - 1].Tag).Row] > order[node.Row]) index--;
                    siblings.Insert(index, node.Item);
                }
                ImageCollection images = SelectImageList as ImageCollection;
                ImageList = images != null ? images.ImageList : null;
                foreach (TreeListNode node in nodesByRow.Values) UpdateLook(node);
            }
            finally
            {
                base.EndUpdate();
                building = false;
            }
        }

        private void Forget(TreeListNode node)
        {
            foreach (TreeListNode child in new List<TreeListNode>(node.Nodes)) Forget(child);
            nodesByRow.Remove(node.Row);
            object key = GetValue(node.Row, KeyFieldName);
            TreeListNode known;
            if (key != null && nodesByKey.TryGetValue(key, out known) && known == node) nodesByKey.Remove(key);
            node.Item.Remove();
        }

        /// <summary>The node's text, image and colour, as the data and the events give them now.</summary>
        private void UpdateLook(TreeListNode node)
        {
            TreeListColumn column = TextColumn;
            object text = column != null ? GetValue(node.Row, column.FieldName) : null;
            node.Item.Text = text != null ? text.ToString() : string.Empty;
            if (GetSelectImage != null)
            {
                // DevExpress raises GetSelectImage as each node is drawn. Here it runs only from
                // UpdateLook, so FocusedNode reflects the selection at that moment, and a later
                // focus change keeps the old image.
                GetSelectImageEventArgs image = new GetSelectImageEventArgs(node, node.Item == SelectedNode);
                GetSelectImage(this, image);
                node.Item.ImageIndex = node.Item.SelectedImageIndex = image.NodeImageIndex;
            }
            GetCustomNodeCellStyleEventArgs style = new GetCustomNodeCellStyleEventArgs(node, column);
            if (NodeCellStyle != null) NodeCellStyle(this, style);
            // Of the appearance the handlers set, only ForeColor is applied, once per node with
            // the text column, not once per cell.
            node.Item.ForeColor = style.Appearance.ForeColor;
        }

        #region Focus

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (building || e.Node == null || BeforeFocusNode == null) return;
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs((TreeListNode)e.Node.Tag, FocusedNode);
            BeforeFocusNode(this, args);
            e.Cancel = !args.CanFocus;
        }

        private TreeListNode lastFocused;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            HideEditor();
            base.OnAfterSelect(e);
            TreeListNode node = FocusedNode, old = lastFocused;
            lastFocused = node;
            if (!building && node != old && FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        #endregion

        #region Hit test

        /// <summary>What lies under a point in the tree's client coordinates: right of the indent and image is the cell.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            // Only horizontal zones of a row are told apart. Cell starts at Bounds.Left, and
            // SelectImage covers the image width plus 3 pixels to its left. Further left is Button
            // for a node with children and Row otherwise. With 16-pixel images, 10 pixels left of
            // the text is SelectImage, and 25 pixels left is Button or Row.
            TreeListHitInfo info = new TreeListHitInfo { HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(point)) return info;
            info.HitInfoType = HitInfoType.Empty;
            for (TreeNode item = TopNode; item != null && item.Bounds.Top < ClientSize.Height; item = item.NextVisibleNode)
            {
                if (point.Y < item.Bounds.Top || point.Y >= item.Bounds.Bottom) continue;
                info.Node = (TreeListNode)item.Tag;
                info.Column = TextColumn;
                int imageWidth = ImageList != null ? ImageList.ImageSize.Width + 3 : 0;
                info.HitInfoType = point.X >= item.Bounds.Left ? HitInfoType.Cell
                    : point.X >= item.Bounds.Left - imageWidth ? HitInfoType.SelectImage
                    : item.Nodes.Count > 0 ? HitInfoType.Button : HitInfoType.Row;
                break;
            }
            return info;
        }

        #endregion

        #region In-place editor

        /// <summary>Opens the text editor over the focused node, when the tree is editable.</summary>
        public void ShowEditor()
        {
            // Unlike DevExpress, OptionsColumn.AllowEdit is not checked, and only a
            // RepositoryItemTextEdit in ColumnEdit takes part, giving its MaxLength and Attach.
            TreeListNode node = FocusedNode;
            TreeListColumn column = TextColumn;
            if (editor != null || node == null || column == null || !OptionsBehavior.Editable) return;
            RepositoryItemTextEdit item = column.ColumnEdit as RepositoryItemTextEdit;
            editor = new TextEdit { Text = node.Item.Text, InplaceActive = true };
            if (item != null && item.MaxLength > 0) editor.MaxLength = item.MaxLength;
            Rectangle bounds = node.Item.Bounds;
            editor.Bounds = new Rectangle(bounds.Left, bounds.Top, Math.Max(ClientSize.Width - bounds.Left, 40), Math.Max(bounds.Height, editor.PreferredHeight));
            if (item != null) item.Attach(editor);
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += delegate { CloseEditor(); };
            Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
        }

        public TextEdit ActiveEditor { get { return editor; } }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                CloseEditor();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                HideEditor();
            }
        }

        /// <summary>Validates the editor's text and writes it to the node's row; a cancelled validation keeps the editor open.</summary>
        public void CloseEditor()
        {
            if (editor == null || closingEditor) return;
            TreeListNode node = FocusedNode;
            TreeListColumn column = TextColumn;
            RepositoryItemTextEdit item = column != null ? column.ColumnEdit as RepositoryItemTextEdit : null;
            closingEditor = true;
            try
            {
                CancelEventArgs validating = new CancelEventArgs();
                if (item != null) item.RaiseValidating(editor, validating);
                if (validating.Cancel) return;
                PropertyDescriptor field = node != null ? Field(node.Row, column.FieldName) : null;
                if (field != null && !field.IsReadOnly)
                {
                    field.SetValue(node.Row, editor.Text);
                    UpdateLook(node);
                }
            }
            finally { closingEditor = false; }
            HideEditor();
        }

        /// <summary>Closes the editor without keeping its text.</summary>
        public void HideEditor()
        {
            if (editor == null || closingEditor) return;
            TextEdit closing = editor;
            editor = null;
            closing.InplaceActive = false;
            bool hadFocus = closing.Focused;
            Controls.Remove(closing);
            closing.Dispose();
            if (hadFocus) Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.F2) ShowEditor();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            bool wasFocused = e.Node == SelectedNode;
            base.OnNodeMouseClick(e);
            if (wasFocused && e.Button == MouseButtons.Left && e.X >= e.Node.Bounds.Left) ShowEditor();
        }

        #endregion

        #region Drag and drop

        /// <summary>Dragged nodes are dropped on the tree: Mono makes a window a drop target only through the AllowDrop setter.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // DragNodes is read only here, so turning it on after the handle exists leaves the
            // tree no drop target.
            if (OptionsBehavior.DragNodes) AllowDrop = true;
        }

        private TreeNode pressedItem;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressedItem = GetNodeAt(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>Drags the node the mouse was pressed on: Mono names the node under the mouse once it has moved.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            TreeNode item = pressedItem ?? e.Item as TreeNode;
            if (OptionsBehavior.DragNodes && item != null)
                DoDragDrop(new DataObject(item.Tag), DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>A drop target whose drag image index the handlers set to -1 refuses the drop.</summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            TreeListHitInfo hit = CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
            CalcNodeDragImageIndexEventArgs args = new CalcNodeDragImageIndexEventArgs(hit.Node, e);
            if (hit.Node != null && CalcNodeDragImageIndex != null) CalcNodeDragImageIndex(this, args);
            // Copy wins whenever allowed: a drag started here with Copy and Move always shows
            // Copy, and Move alone shows Move.
            e.Effect = hit.Node == null || args.ImageIndex == -1 ? DragDropEffects.None
                : (e.AllowedEffect & DragDropEffects.Copy) != 0 ? DragDropEffects.Copy : e.AllowedEffect & DragDropEffects.Move;
        }

        #endregion
    }

    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object cellInfo)
        {
            Node = node;
            Column = column;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }

        public override bool Equals(object obj)
        {
            TreeListCellToolTipInfo other = obj as TreeListCellToolTipInfo;
            return other != null && other.Node == Node && other.Column == Column;
        }

        public override int GetHashCode()
        {
            return Node != null ? Node.GetHashCode() : 0;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList treeList, object row)
        {
            TreeList = treeList;
            Row = row;
            Item = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, Item.Nodes);
        }

        internal TreeNode Item { get; private set; }
        internal object Row { get; private set; }
        public TreeList TreeList { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get { return Item.Parent != null ? (TreeListNode)Item.Parent.Tag : null; } }
        public bool HasChildren { get { return Item.Nodes.Count > 0; } }
        public object Tag { get; set; }

        public bool Expanded
        {
            get { return Item.IsExpanded; }
            set { if (value) Item.Expand(); else Item.Collapse(); }
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeNodeCollection items;

        internal TreeListNodes(TreeList treeList, TreeNodeCollection items)
        {
            this.treeList = treeList;
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public TreeListNode this[int index] { get { return (TreeListNode)items[index].Tag; } }
        public TreeListNode FirstNode { get { return Count > 0 ? this[0] : null; } }

        /// <summary>Deletes the node, as TreeList.DeleteNode does.</summary>
        public void Remove(TreeListNode node)
        {
            treeList.DeleteNode(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            foreach (TreeNode item in items) yield return (TreeListNode)item.Tag;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowSort { get; set; }
        public bool AllowEdit { get; set; }
    }

    public class TreeListColumn : Component
    {
        /// <summary>
        /// Visible and VisibleIndex are independent here, whereas in DevExpress VisibleIndex -1
        /// means hidden and showing a column assigns an index. This tree needs Visible true and
        /// only orders by VisibleIndex.
        /// </summary>
        public TreeListColumn() { OptionsColumn = new TreeListOptionsColumn(); VisibleIndex = -1; }

        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Holds nothing the project reads; its files import the namespace.</summary>
    internal static class TreeListViewInfo { }
}
