using System.Collections.Generic;
using System.Data;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.MenuTree;
using Brivitro.Properties;
using Brivitro.Synchronization.Tools;

namespace Brivitro.Data.MetadataServer
{
    class ModulesDB
    {
        private modulesTableAdapter modulesAdapter;

        public ModulesDB()
        {
            modulesAdapter = new modulesTableAdapter();
            modulesAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        public int? CountModulesScalarQuery(int databaseId)
        {
            return modulesAdapter.CountModulesScalarQuery(databaseId);
        }

        public DataView GetDataByDatabase(int databaseId)
        {
            return modulesAdapter.GetDataByDatabase(databaseId).DefaultView;
        }

        public DataView GetDataByDatabaseWithoutDescription(int databaseId)
        {
            return modulesAdapter.GetDataByDatabaseWithoutDescription(databaseId).DefaultView;
        }

        /// <summary>
        /// Null when there is no such module.
        /// </summary>
        public DataRowView GetDataById(int moduleId)
        {
            DataView modules = modulesAdapter.GetDataById(moduleId).DefaultView;
            return modules.Count > 0 ? modules[0] : null;
        }

        /// <summary>
        /// True when the database has a module titled "New module".
        /// </summary>
        public bool DoNewModuleTitleExists(int databaseId)
        {
            return modulesAdapter.DoNewModuleTitleExists(databaseId);
        }

        /// <summary>
        /// Modules titled "New module (n)", the highest n first.
        /// </summary>
        public DataView GetDataByDatabaseNewTitle(int databaseId)
        {
            return modulesAdapter.GetDataByDatabaseNewTitle(databaseId).DefaultView;
        }

        /// <summary>
        /// Adds a module to the node's database; on success the node gets the module's id and title.
        /// </summary>
        public int Insert(DBTreeNode moduleNode, string title, object description)
        {
            int? moduleId = null;
            int result = WriteCall.Run("Error while adding the module: ", (ref int? r, ref string m) =>
                modulesAdapter.module_insert(moduleNode.DatabaseId, title, description as string, ref moduleId, ref r, ref m));
            if (result == 0)
            {
                moduleNode.Id = moduleId.Value;
                moduleNode.Name = moduleNode.Title = title;
            }
            return result;
        }

        /// <summary>
        /// An empty description keeps the stored one.
        /// </summary>
        public int Update(int moduleId, string title, string description)
        {
            return WriteCall.Run("Error while updating the module: ", (ref int? r, ref string m) =>
                modulesAdapter.module_update(moduleId, title, description, ref r, ref m));
        }

        /// <summary>
        /// Links the objects of the nodes to the module; succeededIds gets the ids now linked, comma
        /// separated.
        /// </summary>
        public int AddLinks(int moduleId, List<DBTreeNode> objectNodes, ref string succeededIds)
        {
            DataTable objects = ConvertingToTables.ReloadModuleObjectsTable(moduleId, objectNodes);
            string ids = succeededIds;
            int result = WriteCall.Run("Error while adding objects to the module: ", (ref int? r, ref string m) =>
                modulesAdapter.module_add_links(moduleId, objects, ref ids, ref r, ref m));
            succeededIds = ids;
            return result;
        }
    }
}
