/*
 * Builds the repository tree from the metadata database and keeps it in a flat BindingList that
 * the tree list is bound to. Each database row becomes a node with a Modules folder and four
 * object folders. An object appears once in its database's folder and again in the matching folder
 * of every module listed in its modules_id column. The menu created last is kept statically, so
 * pages can rename or remove nodes by database, type and name or id without holding the tree.
 * DBTreeList keeps the flat list and the parent-child links in step: attaching walks the whole
 * subtree, and removing a node from the list also takes it out of its parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.XtraTreeList;
using Brivitro.Classes;
using Brivitro.Properties;
using static Brivitro.Classes.DatabaseTypeEnum;
using static Brivitro.Data.MetadataServer.DB;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.MenuTree
{
    /// <summary>
    /// Builds the repository tree: each database with its "Modules" folder (each module with its own
    /// object folders) and its Tables, Views, Procedures and Functions folders. The tree list shows
    /// the nodes as one flat list, linked by their keys.
    /// </summary>
    public class DBTreeMenu
    {
        /// <summary>
        /// This fixes the order of the object folders under a database and under each module, and
        /// the order in which their queries run.
        /// </summary>
        private static readonly ObjectType[] objectTypes = { ObjectType.Table, ObjectType.View, ObjectType.Procedure, ObjectType.Function };

        /// <summary>
        /// The menu of the tree on screen, whose node titles the pages refresh after saving.
        /// </summary>
        private static DBTreeMenu current;

        public static DBTreeMenu Current { get { return current; } }

        private readonly TreeList treeList;
        private readonly DBTreeList treeData = new DBTreeList();

        /// <summary>
        /// Each new menu replaces the static current one, so the static methods act on the tree
        /// built last.
        /// </summary>
        public DBTreeMenu(TreeList treeList)
        {
            this.treeList = treeList;
            current = this;
        }

        /// <summary>
        /// Reads every database of the repository into the tree's list, which it returns.
        /// </summary>
        public object LoadDBData()
        {
            // Change events are off while the whole repository is read, and one reset at the end
            // makes the bound tree list rebind once instead of once per node.
            treeData.RaiseListChangedEvents = false;
            treeData.Clear();
            // Databases come ordered by title. Attach adds each database node and its whole
            // subtree to the flat list.
            foreach (DataRow database in Query("select database_id, title, type from databases order by title").Rows)
                treeData.Attach(CreateDatabaseNode(database));
            treeData.RaiseListChangedEvents = true;
            treeData.ResetBindings();
            return treeData;
        }

        /// <summary>
        /// True when the repository documents no database yet.
        /// </summary>
        public bool OnlyDefaultRepository()
        {
            // Folders carry folder types, so only a real database node counts; an empty list gives
            // true.
            return !treeData.Any(x => x.ObjectType == ObjectType.Database);
        }

        /// <summary>
        /// Adds the node of a database newly stored in the repository.
        /// </summary>
        public void AddDatabase(int databaseId)
        {
            // A missing row, such as an id already deleted, adds nothing.
            DataTable database = Query("select database_id, title, type from databases where database_id = @p0", databaseId);
            if (database.Rows.Count > 0)
                treeData.Attach(CreateDatabaseNode(database.Rows[0]));
        }

        /// <summary>
        /// Adds a module node, with its empty object folders, to a "Modules" folder.
        /// </summary>
        public void AddEmptyModule(DBTreeNode modulesFolder, int moduleId, string title)
        {
            // The module node comes with its four empty folders, and each folder's Id is the
            // module id.
            modulesFolder.Nodes.Add(CreateModuleNode(modulesFolder.DatabaseId, moduleId, title));
        }

        /// <summary>
        /// Reads the node's children again from the repository.
        /// </summary>
        public void RefeshDBData(DBTreeNode node)
        {
            // A null node or a childless object has nothing to refresh; folders are refreshed even
            // when empty.
            if (node == null || node.Nodes.Count == 0 && !node.IsFolder)
                return;
            // The whole database subtree is rebuilt from the repository, and only the branch
            // matching the node is used. A database that is no longer in the repository leaves the
            // node as it is.
            DataTable databaseRow = Query("select database_id, title, type from databases where database_id = @p0", node.DatabaseId);
            if (databaseRow.Rows.Count == 0)
                return;
            DBTreeNode fresh = FindCounterpart(CreateDatabaseNode(databaseRow.Rows[0]), node);
            // Old children are removed from the end and fresh ones moved over between BeginUpdate
            // and EndUpdate, so the tree redraws once. The finally block ends the update even if a
            // step throws.
            treeList.BeginUpdate();
            try
            {
                while (node.Nodes.Count > 0)
                    node.Nodes.RemoveAt(node.Nodes.Count - 1);
                // When there is no counterpart, for example a module that no longer exists, the
                // node is left with no children.
                if (fresh != null)
                    foreach (DBTreeNode child in fresh.Nodes.ToList())
                    {
                        fresh.Nodes.Remove(child);
                        node.Nodes.Add(child);
                    }
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Shows a new title in every node of the object. Objects are found by name and schema,
        /// a module by its former title, a database by its id.
        /// </summary>
        public static void RefeshNodeTitle(int databaseId, string title, ObjectType objectType, string name, string schema, DatabasetType? databasetType)
        {
            if (current == null)
                return;
            DBTreeList treeData = current.treeData;
            // The scan covers the flat list, so nodes at every depth are checked, both in the
            // database's folders and in modules. Folders are skipped.
            for (int i = 0; i < treeData.Count; i++)
            {
                DBTreeNode node = treeData[i];
                if (node.DatabaseId != databaseId || node.ObjectType != objectType || node.IsFolder)
                    continue;
                switch (objectType)
                {
                    // The database id alone picks the database node; name and schema are ignored.
                    case ObjectType.Database:
                        node.Name = title;
                        break;
                    case ObjectType.Module:
                        // A module is matched by its former title, which is passed in name.
                        if (node.Name != name)
                            continue;
                        node.Name = title;
                        break;
                    default:
                        // Null and empty schemas compare equal.
                        if (node.ObjectName != name || (node.Schema ?? string.Empty) != (schema ?? string.Empty))
                            continue;
                        // Title gets the bare title, while Name is rebuilt by CreateDisplayedName
                        // from schema, name and title.
                        node.Title = title;
                        node.Name = DBTreeNode.CreateDisplayedName(schema, name, title);
                        break;
                }
                // ResetItem makes the bound tree list redraw just this row.
                treeData.ResetItem(i);
            }
        }

        /// <summary>
        /// Takes out of the tree every node of an object (in its database's folder and in modules),
        /// or only the one in a module.
        /// </summary>
        public static void RemoveObjectNodes(int databaseId, ObjectType objectType, int objectId, int? moduleId = null)
        {
            if (current == null)
                return;
            // The matches are copied with ToList because removing nodes changes the list. An
            // object node in a module sits under that module's type folder, whose Id is the module
            // id. With a moduleId given, only the node under that folder is chosen; without one,
            // the node in the database folder and every module's node go.
            foreach (DBTreeNode node in current.treeData.Where(x => x.DatabaseId == databaseId && x.ObjectType == objectType && x.Id == objectId
                && !x.IsFolder && (moduleId == null || x.IsInModule && x.ParentNode != null && x.ParentNode.Id == moduleId)).ToList())
                if (node.ParentNode != null)
                    node.ParentNode.Nodes.Remove(node);
        }

        private DBTreeNode CreateDatabaseNode(DataRow database)
        {
            // A database node's Id and DatabaseId are both the database id.
            int databaseId = Convert.ToInt32(database["database_id"]);
            DBTreeNode databaseNode = new DBTreeNode { ObjectType = ObjectType.Database, Id = databaseId, DatabaseId = databaseId };
            databaseNode.Name = PrepareValue.ToString(database["title"]);

            // The Modules folder takes the database id as its Id. It is filled before any object
            // is read, so the dictionary can place objects in their modules.
            DBTreeNode modulesFolder = CreateFolder(ObjectType.Folder_Module_In_Database, databaseId, databaseId, ObjectType.Module);
            databaseNode.Nodes.Add(modulesFolder);
            Dictionary<int, DBTreeNode> modules = new Dictionary<int, DBTreeNode>();
            foreach (DataRowView moduleRow in module.GetDataByDatabaseWithoutDescription(databaseId))
            {
                DBTreeNode moduleNode = CreateModuleNode(databaseId, Convert.ToInt32(moduleRow["module_id"]), PrepareValue.ToString(moduleRow["title"]));
                modulesFolder.Nodes.Add(moduleNode);
                // A repeated module_id among the rows makes Add throw.
                modules.Add(moduleNode.Id, moduleNode);
            }

            foreach (ObjectType objectType in objectTypes)
            {
                DBTreeNode folder = CreateFolder(ObjectType.Folder_Database, databaseId, databaseId, objectType);
                databaseNode.Nodes.Add(folder);
                foreach (DataRowView row in GetObjects(objectType, databaseId))
                {
                    AddObjectNode(folder, row.Row, objectType);
                    // modules_id is a comma-separated list of module ids, and empty entries are
                    // skipped. For example, "3,,7" places the object under modules 3 and 7. An id
                    // that is not one of this database's modules is ignored, and int.Parse throws
                    // on a non-numeric entry.
                    foreach (string moduleId in PrepareValue.ToString(row["modules_id"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        DBTreeNode moduleNode;
                        if (modules.TryGetValue(int.Parse(moduleId), out moduleNode))
                            AddObjectNode(moduleNode.GetDirectoryNode(objectType), row.Row, objectType);
                    }
                }
            }
            return databaseNode;
        }

        /// <summary>
        /// Function is the default case, so every type other than the first three returns
        /// functions.
        /// </summary>
        private static DataView GetObjects(ObjectType objectType, int databaseId)
        {
            switch (objectType)
            {
                case ObjectType.Table: return table.GetTablesByDatabaseWithoutDescription(databaseId);
                case ObjectType.View: return table.GetViewsByDatabaseWithoutDescription(databaseId);
                case ObjectType.Procedure: return procedure.GetProceduresByDatabaseWithoutDescription(databaseId);
                default: return procedure.GetFunctionsByDatabaseWithoutDescription(databaseId);
            }
        }

        private static void AddObjectNode(DBTreeNode folder, DataRow row, ObjectType objectType)
        {
            DBTreeNode node = new DBTreeNode(folder, row, objectType);
            node.AdjustName(row);
            folder.Nodes.Add(node);
        }

        /// <summary>
        /// Each folder's Id is the module id, which RemoveObjectNodes and FindCounterpart rely on.
        /// </summary>
        private static DBTreeNode CreateModuleNode(int databaseId, int moduleId, string title)
        {
            DBTreeNode moduleNode = new DBTreeNode { ObjectType = ObjectType.Module, DatabaseId = databaseId };
            moduleNode.Name = title;
            foreach (ObjectType objectType in objectTypes)
                moduleNode.Nodes.Add(CreateFolder(ObjectType.Folder_Module, moduleId, databaseId, objectType));
            moduleNode.Id = moduleId;
            return moduleNode;
        }

        private static DBTreeNode CreateFolder(ObjectType folderType, int ownerId, int databaseId, ObjectType contentType)
        {
            DBTreeNode folder = new DBTreeNode { ObjectType = folderType, Id = ownerId, DatabaseId = databaseId, IsFolder = true };
            // Name and Title are both the menu caption of the content type.
            folder.Name = folder.Title = ObjectTypeEnum.TypeToStringForMenu(contentType);
            return folder;
        }

        /// <summary>
        /// The node of the fresh database tree standing where the node stands in the shown one.
        /// </summary>
        private static DBTreeNode FindCounterpart(DBTreeNode freshDatabase, DBTreeNode node)
        {
            // Collects the ancestors up to but not including the database node, root first, then
            // walks the same steps down the fresh tree.
            List<DBTreeNode> path = new List<DBTreeNode>();
            for (DBTreeNode step = node; step != null && step.ObjectType != ObjectType.Database; step = step.ParentNode)
                path.Insert(0, step);
            DBTreeNode fresh = freshDatabase;
            foreach (DBTreeNode step in path)
            {
                // Folders must also match by name, because the four folders under one owner share
                // the same type and id and differ only in their names.
                fresh = fresh.Nodes.FirstOrDefault(x => x.ObjectType == step.ObjectType && x.Id == step.Id && (!step.IsFolder || x.Name == step.Name));
                if (fresh == null)
                    return null;
            }
            return fresh;
        }

        private static DataTable Query(string sql, params object[] values)
        {
            // Each call opens its own connection with the connection string saved at login. Values
            // are bound in order to @p0, @p1 and so on.
            using (SqlConnection connection = new SqlConnection(Settings.Default.MetadataConnection))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                DataTable table = new DataTable();
                using (SqlDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }
    }

    /// <summary>
    /// The nodes of a shown tree as one list. A node removed from the list (as the tree list deletes
    /// a node) also leaves its parent's nodes.
    /// </summary>
    internal class DBTreeList : BindingList<DBTreeNode>
    {
        /// <summary>
        /// TreeData is set before the node is added, and children follow their parent, so every
        /// parent precedes its descendants in the list.
        /// </summary>
        internal void Attach(DBTreeNode node)
        {
            node.TreeData = this;
            Add(node);
            foreach (DBTreeNode child in node.Nodes)
                Attach(child);
        }

        /// <summary>
        /// Children go first. TreeData is cleared before Remove so that RemoveItem leaves the node
        /// in its parent.
        /// </summary>
        internal void Detach(DBTreeNode node)
        {
            foreach (DBTreeNode child in node.Nodes)
                Detach(child);
            node.TreeData = null;
            Remove(node);
        }

        /// <summary>
        /// This runs for every removal from the list, including one made by the tree list. Only a
        /// node still owned by this list is taken out of its parent, and clearing TreeData first
        /// means a repeated removal of the same node finds it no longer owned.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            DBTreeNode node = this[index];
            base.RemoveItem(index);
            if (node.TreeData == this)
            {
                node.TreeData = null;
                if (node.ParentNode != null)
                    node.ParentNode.Nodes.Remove(node);
            }
        }
    }
}
