using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.Classes;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.MenuTree
{
    /// <summary>
    /// Finds the tree list's nodes of databases, module folders, modules and objects.
    /// </summary>
    public class SearchTreeNodeOperation
    {
        /// <summary>
        /// The node of the database.
        /// </summary>
        public TreeListNode FindNode(TreeListNodes nodes, int databaseId)
        {
            return nodes.FirstOrDefault(x => IsNode(x, ObjectType.Database, databaseId));
        }

        /// <summary>
        /// The database's "Modules" folder.
        /// </summary>
        public TreeListNode FindModuleDirectory(TreeListNodes nodes, int databaseId)
        {
            TreeListNode database = FindNode(nodes, databaseId);
            return database == null ? null : database.Nodes.FirstOrDefault(x => Node(x).ObjectType == ObjectType.Folder_Module_In_Database);
        }

        /// <summary>
        /// The module of that title in the "Modules" folder given, or else in the database's.
        /// </summary>
        public TreeListNode FindModuleNode(TreeListNode modulesFolder, TreeListNodes nodes, int databaseId, string title)
        {
            modulesFolder = modulesFolder ?? FindModuleDirectory(nodes, databaseId);
            return modulesFolder == null ? null
                : modulesFolder.Nodes.FirstOrDefault(x => Node(x).ObjectType == ObjectType.Module && Node(x).Name == title);
        }

        /// <summary>
        /// The object's node: among the focused node's children (a summary's folder) first, then in
        /// the module's folder when a module is named, else in the database's folder. Modules are
        /// found in the database's "Modules" folder.
        /// </summary>
        public TreeListNode FindNode(TreeListNode focusedNode, TreeListNodes nodes, ObjectType objectType, int databaseId, int objectId, int? moduleId)
        {
            TreeListNode found = focusedNode == null ? null : focusedNode.Nodes.FirstOrDefault(x => IsNode(x, objectType, objectId));
            if (found != null)
                return found;
            TreeListNode database = FindNode(nodes, databaseId);
            if (database == null)
                return null;
            TreeListNode modulesFolder = database.Nodes.FirstOrDefault(x => Node(x).ObjectType == ObjectType.Folder_Module_In_Database);
            if (objectType == ObjectType.Module)
                return modulesFolder == null ? null : modulesFolder.Nodes.FirstOrDefault(x => IsNode(x, ObjectType.Module, objectId));
            string folderName = ObjectTypeEnum.TypeToStringForMenu(objectType);
            TreeListNode owner = database;
            if (moduleId.HasValue && moduleId.Value >= 0)
                owner = modulesFolder == null ? null : modulesFolder.Nodes.FirstOrDefault(x => IsNode(x, ObjectType.Module, moduleId.Value));
            TreeListNode folder = owner == null ? null : owner.Nodes.FirstOrDefault(x => Node(x).IsFolder && Node(x).Name == folderName);
            return folder == null ? null : folder.Nodes.FirstOrDefault(x => IsNode(x, objectType, objectId));
        }

        private static DBTreeNode Node(TreeListNode treeListNode)
        {
            return (DBTreeNode)treeListNode.TreeList.GetDataRecordByNode(treeListNode);
        }

        private static bool IsNode(TreeListNode treeListNode, ObjectType objectType, int id)
        {
            DBTreeNode node = Node(treeListNode);
            return node.ObjectType == objectType && node.Id == id && !node.IsFolder;
        }
    }
}
