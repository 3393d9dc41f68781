/*
 * Writes to the metadata repository for the tree and the pages, all of them through Write. Write
 * opens a connection from the stored metadata connection string and runs a list of statements in
 * one transaction, with its values bound as @p0, @p1 and so on. DeleteObject and DeleteObjects ask
 * the user first. They then either unlink objects from a module through RemoveFromModule, or run
 * the cascade built by DeleteStatements, record the object as ignored and drop its nodes from the
 * tree. The return codes are shared: 0 means done, 1 means the user declined, and -1 means there
 * was nothing to do or a failure was already shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CustomMessageBox;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using Brivitro.MenuTree;
using Brivitro.Properties;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;
using static Brivitro.Data.MetadataServer.DB;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Classes
{
    /// <summary>
    /// Repository writes the tree and the pages share: column edits, module lists, and removing
    /// objects from a module or from the repository. Writes return 0 on success.
    /// </summary>
    public class CommonFunctionsDatabase
    {
        /// <summary>
        /// Stores the edited rows of a columns grid (bound to a DataView or DataTable).
        /// </summary>
        public static int UpdateColumns(GridControl grid)
        {
            // The grid may be bound to a view of the table or to the table itself. Any other
            // source leaves columns null, and the method returns 0 with nothing stored.
            DataView view = grid.DataSource as DataView;
            DataTable columns = view != null ? view.Table : grid.DataSource as DataTable;
            // Only modified rows are sent, so added or deleted rows are not part of this save.
            // GetChanges returns null when there are none.
            DataTable changes = columns != null ? columns.GetChanges(DataRowState.Modified) : null;
            if (changes == null)
                return 0;
            int result = column.Update(changes);
            // Accepting only after a 0 result keeps the rows marked as modified when the save does
            // not succeed, so a later call sends them again.
            if (result == 0)
                columns.AcceptChanges();
            return result;
        }

        /// <summary>
        /// Lists the database's modules in a module combo.
        /// </summary>
        public static void SetModuleWithDataSource(RepositoryItemCheckedComboBoxEdit modules, int databaseId)
        {
            // The combo shows each module's title and holds its module_id as the checked value.
            modules.DisplayMember = "title";
            modules.ValueMember = "module_id";
            modules.DataSource = module.GetDataByDatabaseWithoutDescription(databaseId);
        }

        /// <summary>
        /// After the user agrees, removes the node's object: an object in a module only from that
        /// module, anything else from the repository, with all it holds (an object is also kept out
        /// of later imports). Other nodes of a removed object leave the tree. 0 when removed.
        /// </summary>
        public static int DeleteObject(DBTreeNode node)
        {
            // A folder stands for no object, so a folder or a missing node returns -1 without
            // asking.
            if (node == null || node.IsFolder)
                return -1;
            // A node counts as in a module only when it also has a parent node; the parent's id is
            // then passed on as the module id.
            bool fromModule = node.IsInModule && node.ParentNode != null;
            string question = (fromModule ? "Remove " : "Remove from the repository ")
                + ObjectTypeEnum.TypeToStringForSingleLower(node.ObjectType) + " <b>" + node.Name + "</b>"
                + (fromModule ? " from module <b>" + node.ParentNode.ParentNode.Name + "</b>?" : "?"
                    + (node.ObjectType == ObjectType.Database ? " All its documentation is removed with it." : ""));
            // Any answer but Yes returns 1 and changes nothing.
            if (CustomMessageBoxForm.Show(question, "Remove?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 1;
            if (fromModule)
                return RemoveFromModule(node.DatabaseId, node.ParentNode.Id, node.ObjectType, new List<int> { node.Id });

            // The object's id is bound as @p0 in every statement of the cascade, and they all run
            // in one transaction.
            int result = Write("Error while removing from the repository: ", DeleteStatements(node.ObjectType), node.Id);
            if (result == 0)
            {
                // Only types that have a short type code are added to the ignored objects, keyed
                // by database, schema, name and full type text.
                if (ObjectTypeEnum.TypeToStringShort(node.ObjectType) != null)
                    ignoredObjects.Insert(ConvertingToTables.ReloadIgnoredObjectsTable(node.DatabaseId, node.Schema, node.ObjectName, ObjectTypeEnum.TypeToString(node.ObjectType)));
                // Database and module nodes are not taken out of the tree here.
                if (node.ObjectType != ObjectType.Database && node.ObjectType != ObjectType.Module)
                    DBTreeMenu.RemoveObjectNodes(node.DatabaseId, node.ObjectType, node.Id);
            }
            return result;
        }

        /// <summary>
        /// After the user agrees, removes the selected objects of a summary from its module, or from
        /// the repository when it lists a database's objects. 0 when removed.
        /// </summary>
        public static int DeleteObjects(int databaseId, int? moduleId, ObjectType objectType, List<DataRow> rows)
        {
            // An empty selection returns -1 without asking.
            if (rows.Count == 0)
                return -1;
            // A single row is named by its name column, or by title when the table has no name
            // column. Several rows are named by their count and the type's lower-case text.
            string what = rows.Count == 1
                ? ObjectTypeEnum.TypeToStringForSingleLower(objectType) + " <b>" + PrepareValue.ToString(rows[0][rows[0].Table.Columns.Contains("name") ? "name" : "title"]) + "</b>"
                : "<b>" + rows.Count + " " + ObjectTypeEnum.TypeToStringLower(objectType) + "</b>";
            // The question says module or repository depending on whether moduleId is given;
            // declining returns 1.
            if (CustomMessageBoxForm.Show("Remove " + what + (moduleId.HasValue ? " from the module?" : " from the repository?"), "Remove?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 1;
            string keyField = ObjectTypeEnum.GetKeyFieldName(objectType);
            List<int> ids = rows.ConvertAll(row => Convert.ToInt32(row[keyField]));
            if (moduleId.HasValue)
                return RemoveFromModule(databaseId, moduleId.Value, objectType, ids);
            int result = 0;
            // Each object is removed in its own transaction. A failure sets the result to -1 and
            // moves on, so later objects are still removed and earlier ones stay removed.
            foreach (DataRow row in rows)
            {
                int id = Convert.ToInt32(row[keyField]);
                if (Write("Error while removing from the repository: ", DeleteStatements(objectType), id) != 0)
                {
                    result = -1;
                    continue;
                }
                // Unlike the single-node path, this reads schema and name from the row, so rows of
                // types with a short code need both columns.
                if (ObjectTypeEnum.TypeToStringShort(objectType) != null)
                    ignoredObjects.Insert(ConvertingToTables.ReloadIgnoredObjectsTable(databaseId, PrepareValue.ToString(row["schema"]),
                        PrepareValue.ToString(row["name"]), ObjectTypeEnum.TypeToString(objectType)));
                DBTreeMenu.RemoveObjectNodes(databaseId, objectType, id);
            }
            return result;
        }

        /// <summary>
        /// Unlinks the objects from the module, and takes their nodes out of the module's folder.
        /// </summary>
        private static int RemoveFromModule(int databaseId, int moduleId, ObjectType objectType, List<int> ids)
        {
            // Types whose short code is T are linked through modules_tables; every other type is
            // linked through modules_procedures.
            string links = ObjectTypeEnum.TypeToStringShort(objectType) == "T" ? "modules_tables" : "modules_procedures";
            // @p0 is the object id and @p1 the module id, matching the order of the values passed
            // to Write below. For example, id 7 in module 2 deletes the link row whose module_id
            // is 2 and whose key is 7.
            string statement = "delete from " + links + " where module_id = @p1 and " + ObjectTypeEnum.GetKeyFieldName(objectType) + " = @p0";
            // Each link is removed in its own transaction. The first failure returns -1, which
            // leaves the links before it removed and the later ones untouched.
            foreach (int id in ids)
            {
                if (Write("Error while removing from the module: ", new[] { statement }, id, moduleId) != 0)
                    return -1;
                DBTreeMenu.RemoveObjectNodes(databaseId, objectType, id, moduleId);
            }
            return 0;
        }

        /// <summary>
        /// Stores a title edited in a summary.
        /// </summary>
        public static int UpdateTitle(ObjectType objectType, int id, string title)
        {
            // The same T test picks the table that holds the title.
            string table = ObjectTypeEnum.TypeToStringShort(objectType) == "T" ? "tables" : "procedures";
            // A null or empty title is stored as NULL, not as an empty string.
            return Write("Error while updating the title: ", new[] { "update " + table + " set title = @p1 where " + ObjectTypeEnum.GetKeyFieldName(objectType) + " = @p0" },
                id, String.IsNullOrEmpty(title) ? (object)DBNull.Value : title);
        }

        /// <summary>
        /// The statements removing an object of the type, and what it holds, by its id (@p0).
        /// </summary>
        private static string[] DeleteStatements(ObjectType objectType)
        {
            string tables, procedures, modules;
            // For a database, the three id sets are subqueries over its rows. For a table or view,
            // the set is just @p0, so the same list of statements below serves both cases.
            switch (objectType)
            {
                case ObjectType.Database:
                    tables = "select table_id from tables where database_id = @p0";
                    procedures = "select procedure_id from procedures where database_id = @p0";
                    modules = "select module_id from modules where database_id = @p0";
                    break;
                case ObjectType.Module:
                    // A module removes only its links and its own row; the objects it listed stay
                    // in the repository.
                    return new[] { "delete from modules_tables where module_id = @p0", "delete from modules_procedures where module_id = @p0",
                        "delete from modules where module_id = @p0" };
                case ObjectType.Table:
                case ObjectType.View:
                    tables = "@p0";
                    procedures = modules = null;
                    break;
                // Any other type is handled as a procedure or function: its parameters, its module
                // links and then its row.
                default:
                    return new[] { "delete from parameters where procedure_id = @p0", "delete from modules_procedures where procedure_id = @p0",
                        "delete from procedures where procedure_id = @p0" };
            }
            // Rows that point to tables by id are removed first, and the tables rows last, because
            // the subqueries in these statements still read the tables rows. For example, for
            // table 42 each "in (@p0)" becomes "in (42)".
            List<string> statements = new List<string>
            {
                "delete from tables_relations_columns where table_relation_id in (select table_relation_id from tables_relations where fk_table_id in ("
                    + tables + ") or pk_table_id in (" + tables + "))",
                "delete from tables_relations where fk_table_id in (" + tables + ") or pk_table_id in (" + tables + ")",
                "delete from unique_constraints_columns where unique_constraint_id in (select unique_constraint_id from unique_constraints where table_id in (" + tables + "))",
                "delete from unique_constraints where table_id in (" + tables + ")",
                "delete from triggers where table_id in (" + tables + ")",
                "delete from columns where table_id in (" + tables + ")",
                "delete from modules_tables where table_id in (" + tables + ")"
            };
            // Only the database case sets procedures. Its statements clear parameters and module
            // links, then modules, procedures, tables, ignored objects and finally the database
            // row, each one after every statement whose subquery still reads it.
            if (procedures != null)
                statements.AddRange(new[] {
                    "delete from parameters where procedure_id in (" + procedures + ")",
                    "delete from modules_procedures where procedure_id in (" + procedures + ")",
                    "delete from modules_tables where module_id in (" + modules + ")",
                    "delete from modules where database_id = @p0",
                    "delete from procedures where database_id = @p0",
                    "delete from tables where database_id = @p0",
                    "delete from ignored_objects where database_id = @p0",
                    "delete from databases where database_id = @p0" });
            else
                statements.Add("delete from tables where table_id = @p0");
            return statements.ToArray();
        }

        /// <summary>
        /// Runs the statements in one transaction; on failure shows the message and returns -1.
        /// </summary>
        private static int Write(string errorMessage, string[] statements, params object[] values)
        {
            // If any statement throws, Commit is skipped, and disposing the uncommitted
            // transaction rolls it back, so the list is applied entirely or not at all.
            try
            {
                using (SqlConnection connection = new SqlConnection(Settings.Default.MetadataConnection))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (string statement in statements)
                            using (SqlCommand command = new SqlCommand(statement, connection, transaction))
                            {
                                // Every value is bound to every statement as @p0, @p1 and so on,
                                // even in statements that use only some of them.
                                for (int i = 0; i < values.Length; i++)
                                    command.Parameters.AddWithValue("@p" + i, values[i]);
                                command.ExecuteNonQuery();
                            }
                        transaction.Commit();
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The error is shown here, so callers only need to check for -1.
                Messages.ShowErrorMessage(errorMessage, ex);
                return -1;
            }
        }
    }
}
