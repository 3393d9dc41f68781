using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using Brivitro.Classes;

namespace Brivitro.MenuTree
{
    /// <summary>
    /// A node of the repository tree: a database, module, folder or object, with its child nodes.
    /// </summary>
    public class DBTreeNode
    {
        /// <summary>
        /// How a new module, typed in the tree's editor, is still to be stored.
        /// </summary>
        public enum InsertElementEnum { None, OnValidating, AlreadyInserted }

        private static int lastKey;
        private int objectId;
        private string name;

        public DBTreeNode()
        {
            id = Interlocked.Increment(ref lastKey);
            Nodes = new DBTreeNodeCollection(this);
        }

        /// <summary>
        /// An object of a summary's row (table_id or procedure_id, database_id, schema, name, title,
        /// status), to go under the parent node.
        /// </summary>
        public DBTreeNode(DBTreeNode parentNode, DataRow row, ObjectTypeEnum.ObjectType objectType)
            : this()
        {
            Id = System.Convert.ToInt32(row[ObjectTypeEnum.GetKeyFieldName(objectType)]);
            DatabaseId = System.Convert.ToInt32(row["database_id"]);
            ObjectType = objectType;
            Schema = PrepareValue.ToString(row["schema"]);
            ObjectName = PrepareValue.ToString(row["name"]);
            Name = ObjectName;
            Title = PrepareValue.ToString(row["title"]);
            SynchronizeState = SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(row["status"]));
            ParentNode = parentNode;
            IsInModule = IsModuleContext(parentNode);
        }

        /// <summary>
        /// A copy of an object's node, to go under the parent node.
        /// </summary>
        public DBTreeNode(DBTreeNode parentNode, DBTreeNode node)
            : this()
        {
            Id = node.Id;
            DatabaseId = node.DatabaseId;
            ObjectType = node.ObjectType;
            Schema = node.Schema;
            ObjectName = node.ObjectName;
            Name = node.Name;
            Title = node.Title;
            SynchronizeState = node.SynchronizeState;
            ParentNode = parentNode;
            IsInModule = IsModuleContext(parentNode);
        }

        /// <summary>
        /// The tree's own key and parent key (the TreeList's KeyFieldName "id" and ParentFieldName
        /// "parentId"): unique for every node, unlike Id, which is the repository's id of the object.
        /// </summary>
        public int id { get; private set; }
        public int? parentId { get { return ParentNode != null ? ParentNode.id : (int?)null; } }

        /// <summary>
        /// The repository's id: of the database, module or object; a folder has its owner's.
        /// A module's folders follow their module's id once it is stored.
        /// </summary>
        public int Id
        {
            get { return objectId; }
            set
            {
                objectId = value;
                if (ObjectType == ObjectTypeEnum.ObjectType.Module)
                    foreach (DBTreeNode folder in Nodes.Where(x => x.ObjectType == ObjectTypeEnum.ObjectType.Folder_Module))
                        folder.Id = value;
            }
        }

        public int DatabaseId { get; set; }

        /// <summary>
        /// The name the tree shows. A database's and a module's title follows it.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                if (ObjectType == ObjectTypeEnum.ObjectType.Database || ObjectType == ObjectTypeEnum.ObjectType.Module)
                    Title = value;
            }
        }

        public string Title { get; set; }
        public string Schema { get; set; }
        public string ObjectName { get; set; }
        public ObjectTypeEnum.ObjectType ObjectType { get; set; }
        public bool IsFolder { get; set; }
        public bool IsInModule { get; set; }
        public SynchronizeStateEnum.SynchronizeState SynchronizeState { get; set; }
        public InsertElementEnum InsertElement { get; set; }
        public DBTreeNode ParentNode { get; set; }
        public DBTreeNodeCollection Nodes { get; private set; }

        /// <summary>
        /// The list of the tree that shows this node, if one does.
        /// </summary>
        internal DBTreeList TreeData { get; set; }

        /// <summary>
        /// The key of the node's icon in the tree's image collection.
        /// </summary>
        public string ImageName
        {
            get
            {
                if (IsFolder)
                    return "folder";
                switch (ObjectType)
                {
                    case ObjectTypeEnum.ObjectType.Database:
                    case ObjectTypeEnum.ObjectType.Module:
                        return ObjectTypeEnum.TypeToString(ObjectType).ToLower();
                }
                string type = ObjectTypeEnum.TypeToString(ObjectType).ToLower();
                switch (SynchronizeState)
                {
                    case SynchronizeStateEnum.SynchronizeState.New: return type + "_new";
                    case SynchronizeStateEnum.SynchronizeState.Updated: return type + "_updated";
                    case SynchronizeStateEnum.SynchronizeState.Deleted: return type + "_deleted";
                }
                return type;
            }
        }

        /// <summary>
        /// Shows the row's schema, name and title, as the tree shows objects.
        /// </summary>
        public void AdjustName(DataRow row)
        {
            Name = CreateDisplayedName(PrepareValue.ToString(row["schema"]), PrepareValue.ToString(row["name"]), PrepareValue.ToString(row["title"]));
        }

        /// <summary>
        /// "schema.name (title)"; without a schema or a title, without those parts.
        /// </summary>
        public static string CreateDisplayedName(string schema, string name, string title)
        {
            return (string.IsNullOrEmpty(schema) ? string.Empty : schema + ".") + PrepareValue.CreateNameDisplayed(name, title);
        }

        /// <summary>
        /// The node's folder of objects of the type, or null.
        /// </summary>
        public DBTreeNode GetDirectoryNode(ObjectTypeEnum.ObjectType objectType)
        {
            string folderName = ObjectTypeEnum.TypeToStringForMenu(objectType);
            return Nodes.FirstOrDefault(x => x.IsFolder && x.Name == folderName);
        }

        private static bool IsModuleContext(DBTreeNode node)
        {
            return node != null && (node.ObjectType == ObjectTypeEnum.ObjectType.Module || node.ObjectType == ObjectTypeEnum.ObjectType.Folder_Module);
        }
    }

    /// <summary>
    /// The nodes under a node. In a tree that is shown, a node added or removed here (with its own
    /// nodes) is added to or removed from the tree's list, so the tree shows the change.
    /// </summary>
    public class DBTreeNodeCollection : Collection<DBTreeNode>
    {
        private readonly DBTreeNode owner;

        internal DBTreeNodeCollection(DBTreeNode owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, DBTreeNode item)
        {
            item.ParentNode = owner;
            base.InsertItem(index, item);
            if (owner.TreeData != null)
                owner.TreeData.Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            DBTreeNode item = this[index];
            base.RemoveItem(index);
            if (item.TreeData != null)
                item.TreeData.Detach(item);
        }
    }
}
