/*
 * Manages repository rows for documented databases, their tables and views, procedures and
 * functions, modules, ignored objects and licenses. ObjectsTableAdapter holds one implementation
 * for both object tables. It is parameterized by table name, key column and module link table,
 * which tablesTableAdapter and proceduresTableAdapter supply. Reads join each object's module ids
 * into modules_id, and object_update rewrites those links. Insert methods run inside Write and
 * hand back the new id through a ref parameter only when result is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Data.MetadataDataSetTableAdapters
{
    public class databasesTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// The shared column list has no from clause, so GetDataByIdWithCounter can append its
        /// counting subqueries before the from.
        /// </summary>
        private const string select = @"select d.database_id, d.type, d.name, d.title, d.description, d.host, d.[user], d.password, d.port,
            d.service_name, d.windows_authentication, d.use_different_schema";

        public DataTable GetDataById(int databaseId)
        {
            return Query(select + " from databases d where d.database_id = @p0", databaseId);
        }

        /// <summary>
        /// Adds the number of tables, views, procedures and functions of the database.
        /// </summary>
        public DataTable GetDataByIdWithCounter(int databaseId)
        {
            // Each count is a correlated subquery on d.database_id. Tables and views share the
            // table tables, and procedures and functions share procedures; object_type tells them
            // apart.
            return Query(select + @",
                (select count(*) from tables t where t.database_id = d.database_id and t.object_type = 'TABLE') as tables_count,
                (select count(*) from tables t where t.database_id = d.database_id and t.object_type = 'VIEW') as views_count,
                (select count(*) from procedures p where p.database_id = d.database_id and p.object_type = 'PROCEDURE') as procedures_count,
                (select count(*) from procedures p where p.database_id = d.database_id and p.object_type = 'FUNCTION') as functions_count
                from databases d where d.database_id = @p0", databaseId);
        }

        public string GetTitle(int databaseId)
        {
            // as string yields null when the title is null or no such database exists.
            return Scalar("select title from databases where database_id = @p0", databaseId) as string;
        }

        public void database_insert(string type, string name, string title, string host, string user, string password, string port,
            string serviceName, bool windowsAuthentication, bool? useDifferentSchema, ref int? databaseId, ref int? result, ref string message)
        {
            // The Insert result is captured from the lambda and copied to databaseId only when
            // result is 0, so a failed write leaves databaseId unchanged.
            int id = 0;
            Write(() => id = Insert(@"insert into databases (type, name, title, host, [user], password, port, service_name,
                windows_authentication, use_different_schema) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                type, name, title, host, user, password, port, serviceName, windowsAuthentication, useDifferentSchema), ref result, ref message);
            if (result == 0)
                databaseId = id;
        }

        public void database_update(int databaseId, string name, string title, string host, string user, string password, string port,
            string serviceName, bool windowsAuthentication, bool? useDifferentSchema, ref int? result, ref string message)
        {
            // databaseId comes first among the arguments so that it binds to @p0 in the where
            // clause.
            Write(() => Execute(@"update databases set name = @p1, title = @p2, host = @p3, [user] = @p4, password = @p5, port = @p6,
                service_name = @p7, windows_authentication = @p8, use_different_schema = @p9 where database_id = @p0",
                databaseId, name, title, host, user, password, port, serviceName, windowsAuthentication, useDifferentSchema), ref result, ref message);
        }

        public void database_update_title(int databaseId, string title, ref int? result, ref string message)
        {
            Write(() => Execute("update databases set title = @p0 where database_id = @p1", title, databaseId), ref result, ref message);
        }

        public void database_update_description(int databaseId, string title, string description, ref int? result, ref string message)
        {
            Write(() => Execute("update databases set title = @p0, description = @p1 where database_id = @p2", title, description, databaseId),
                ref result, ref message);
        }
    }

    /// <summary>
    /// Tables and views (table "tables") or procedures and functions (table "procedures"), with
    /// "modules_id": the ids of the modules an object is in, comma separated.
    /// </summary>
    public abstract class ObjectsTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// table is tables or procedures, key is its id column, and links is the module link table
        /// keyed by the same column. All three are pasted into the SQL text.
        /// </summary>
        private readonly string table, key, links;

        protected ObjectsTableAdapter(string table, string key, string links)
        {
            this.table = table;
            this.key = key;
            this.links = links;
        }

        public DataTable GetData(string objectType, bool byModule, int id, bool withDescription)
        {
            // One where clause serves both the object query and the module link subquery. With
            // byModule it keeps objects linked to module id; otherwise it keeps objects of
            // database id. objectType selects e.g. TABLE or VIEW.
            string where = " from " + table + " o where o.object_type = @p0 and "
                + (byModule ? "o." + key + " in (select " + key + " from " + links + " where module_id = @p1)" : "o.database_id = @p1");
            // withDescription adds the description column. modules_id lists every module of each
            // selected object, not only the filter module. Example: an object in modules 2 and 7,
            // read through module 7, gets "2, 7".
            return AddJoinedColumn(
                Query("select o." + key + ", o.database_id, o.[schema], o.name, o.title, " + (withDescription ? "o.description, " : "")
                    + "o.object_type, o.status, o.dbms_last_modification_date, o.synchronization_date" + where + " order by o.[schema], o.name",
                    objectType, id),
                "modules_id", key, Query("select " + key + ", module_id from " + links + " where " + key + " in (select o." + key + where
                    + ") order by module_id", objectType, id),
                x => x["module_id"].ToString(), ", ");
        }

        /// <summary>
        /// One object with its description, definition and "modules_id"; no row when there is none.
        /// </summary>
        public DataTable GetDataById(int id)
        {
            // The link query is ordered by module_id, so modules_id comes out ascending.
            return AddJoinedColumn(
                Query("select o." + key + ", o.database_id, o.[schema], o.name, o.title, o.description, o.object_type, o.definition, o.status, "
                    + "o.dbms_last_modification_date, o.synchronization_date from " + table + " o where o." + key + " = @p0", id),
                "modules_id", key, Query("select " + key + ", module_id from " + links + " where " + key + " = @p0 order by module_id", id),
                x => x["module_id"].ToString(), ", ");
        }

        /// <summary>
        /// moduleIds is the modules' ids separated by commas; the object's module links become
        /// those.
        /// </summary>
        public void object_update(int id, string title, string description, string moduleIds, ref int? result, ref string message)
        {
            Write(() =>
            {
                Execute("update " + table + " set title = @p0, description = @p1 where " + key + " = @p2", title, description, id);
                // All existing links are dropped first, so moduleIds replaces them; a null or
                // empty moduleIds leaves the object in no module.
                Execute("delete from " + links + " where " + key + " = @p0", id);
                // Empty entries are removed, so "3,,5" links modules 3 and 5. An entry that is not
                // a number makes int.Parse throw inside Write.
                foreach (string moduleId in (moduleIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    Execute("insert into " + links + " (module_id, " + key + ") values (@p0, @p1)", int.Parse(moduleId), id);
            }, ref result, ref message);
        }

        /// <summary>
        /// Writes an object read from its DBMS: a new one is inserted as NEW; one already stored gets
        /// the source's kind, script and dates and becomes SYNCHRONIZED, keeping its title, and its
        /// description unless it has none; a deleted one is marked DELETED. objectId gets its id.
        /// </summary>
        public void synch_object(int databaseId, string schema, string name, string objectType, string definition, string functionType,
            string description, DateTime? modifyDate, DateTime? synchronizationDate, bool deleted, ref int? objectId, ref int? result, ref string message)
        {
            int? id = null;
            Write(() =>
            {
                // A null schema is compared as an empty string, so objects without a schema are
                // still found.
                object found = Scalar("select " + key + " from " + table + " where database_id = @p0 and coalesce([schema], '') = @p1 and name = @p2",
                    databaseId, schema ?? string.Empty, name);
                id = found == null ? (int?)null : Convert.ToInt32(found);
                // Only procedures carry function_type; for tables @p8 is left out of the SQL.
                bool routine = table == "procedures";
                // The array order fixes the parameter names. @p9 is the found id, used by the
                // DELETED branch and the update branch.
                object[] values = { databaseId, schema, name, objectType, definition, description, modifyDate, synchronizationDate, functionType, id };
                if (deleted)
                    Execute("update " + table + " set status = 'DELETED' where " + key + " = @p9", values);
                else if (id == null)
                    id = Insert("insert into " + table + " (database_id, [schema], name, object_type, definition, description, dbms_last_modification_date, "
                        + "synchronization_date, status" + (routine ? ", function_type" : "") + ") values (@p0, @p1, @p2, @p3, nullif(@p4, ''), nullif(@p5, ''), "
                        + "@p6, @p7, 'NEW'" + (routine ? ", @p8" : "") + ")", values);
                else
                    Execute("update " + table + " set object_type = @p3, definition = coalesce(nullif(@p4, ''), definition), "
                        + "description = coalesce(description, nullif(@p5, '')), dbms_last_modification_date = @p6, synchronization_date = @p7, "
                        + "status = 'SYNCHRONIZED'" + (routine ? ", function_type = @p8" : "") + " where " + key + " = @p9", values);
            }, ref result, ref message);
            // objectId receives the found or inserted id only on success; for a deleted object it
            // is the existing id.
            if (result == 0)
                objectId = id;
        }
    }

    public class tablesTableAdapter : ObjectsTableAdapter
    {
        public tablesTableAdapter() : base("tables", "table_id", "modules_tables") { }
    }

    public class proceduresTableAdapter : ObjectsTableAdapter
    {
        public proceduresTableAdapter() : base("procedures", "procedure_id", "modules_procedures") { }
    }

    public class modulesTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Base title for new modules; numbered ones look like "New module (2)".
        /// </summary>
        public const string NewModuleTitle = "New module";

        public DataTable GetDataByDatabase(int databaseId)
        {
            return Query("select module_id, database_id, title, description from modules where database_id = @p0 order by title", databaseId);
        }

        public DataTable GetDataByDatabaseWithoutDescription(int databaseId)
        {
            return Query("select module_id, database_id, title from modules where database_id = @p0 order by title", databaseId);
        }

        public DataTable GetDataById(int moduleId)
        {
            return Query("select module_id, database_id, title, description from modules where module_id = @p0", moduleId);
        }

        public int? CountModulesScalarQuery(int databaseId)
        {
            // count(*) always yields a number, so the nullable return always has a value.
            return Convert.ToInt32(Scalar("select count(*) from modules where database_id = @p0", databaseId));
        }

        public bool DoNewModuleTitleExists(int databaseId)
        {
            // Only the exact base title counts, not numbered variants.
            return Convert.ToInt32(Scalar("select count(*) from modules where database_id = @p0 and title = @p1", databaseId, NewModuleTitle)) > 0;
        }

        /// <summary>
        /// Modules titled "New module (n)", the highest n first.
        /// </summary>
        public DataTable GetDataByDatabaseNewTitle(int databaseId)
        {
            // like with "New module (%)" takes every title with a parenthesized suffix, digits or
            // not.
            DataTable modules = Query("select module_id, title from modules where database_id = @p0 and title like @p1",
                databaseId, NewModuleTitle + " (%)");
            modules.Columns.Add("title_number", typeof(int));
            foreach (DataRow row in modules.Rows)
            {
                // The number is read from the trailing parentheses. "New module (12)" gives 12,
                // while "New module (x)" gives 0.
                Match number = Regex.Match((string)row["title"], @"\(([0-9]+)\)$");
                row["title_number"] = number.Success ? int.Parse(number.Groups[1].Value) : 0;
            }
            // The order is set on DefaultView; the Rows collection keeps the query's order.
            modules.DefaultView.Sort = "title_number DESC";
            return modules;
        }

        public void module_insert(int databaseId, string title, string description, ref int? moduleId, ref int? result, ref string message)
        {
            int id = 0;
            Write(() => id = Insert("insert into modules (database_id, title, description) values (@p0, @p1, @p2)", databaseId, title, description),
                ref result, ref message);
            if (result == 0)
                moduleId = id;
        }

        /// <summary>
        /// An empty description leaves the stored one.
        /// </summary>
        public void module_update(int moduleId, string title, string description, ref int? result, ref string message)
        {
            // nullif turns an empty description into null and coalesce then keeps the stored one,
            // so neither null nor empty clears it.
            Write(() => Execute("update modules set title = @p0, description = coalesce(nullif(@p1, ''), description) where module_id = @p2",
                title, description, moduleId), ref result, ref message);
        }

        /// <summary>
        /// "objects" holds object_id and description: T for a table or view, P for a procedure or
        /// function. succeededIds gets the ids now linked, comma separated.
        /// </summary>
        public void module_add_links(int moduleId, DataTable objects, ref string succeededIds, ref int? result, ref string message)
        {
            List<string> ids = new List<string>();
            Write(() =>
            {
                foreach (DataRow row in Rows(objects))
                {
                    // The description column carries the object kind; any value other than T
                    // selects procedures.
                    string links = "T".Equals(row["description"]) ? "modules_tables" : "modules_procedures";
                    string key = "T".Equals(row["description"]) ? "table_id" : "procedure_id";
                    // A link that already exists is not added twice.
                    if (Convert.ToInt32(Scalar("select count(*) from " + links + " where module_id = @p0 and " + key + " = @p1", moduleId, row["object_id"])) == 0)
                        Execute("insert into " + links + " (module_id, " + key + ") values (@p0, @p1)", moduleId, row["object_id"]);
                    // Every row's id is reported, whether it was newly linked or already linked.
                    ids.Add(row["object_id"].ToString());
                }
            }, ref result, ref message);
            // succeededIds is set only on success and otherwise keeps its value.
            if (result == 0)
                succeededIds = string.Join(",", ids);
        }
    }

    public class ignored_objectsTableAdapter : TableAdapterBase
    {
        private const string where = " where database_id = @p0 and coalesce([schema], '') = coalesce(@p1, '') and name = @p2 and object_type = @p3";

        public DataTable GetDataByDatabase(int databaseId)
        {
            return Query("select database_id, [schema], name, object_type from ignored_objects where database_id = @p0", databaseId);
        }

        public void ignored_objects_insert(DataTable objects, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (object[] values in Rows(objects).Select(Values))
                    if (Convert.ToInt32(Scalar("select count(*) from ignored_objects" + where, values)) == 0)
                        Execute("insert into ignored_objects (database_id, [schema], name, object_type) values (@p0, @p1, @p2, @p3)", values);
            }, ref result, ref message);
        }

        public void ignored_objects_delete(DataTable objects, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (object[] values in Rows(objects).Select(Values))
                    Execute("delete from ignored_objects" + where, values);
            }, ref result, ref message);
        }

        private static object[] Values(DataRow row)
        {
            // The order matches @p0 to @p3 in the where clause and in the insert; only schema is
            // read through Value.
            return new[] { row["database_id"], Value(row, "schema"), row["name"], row["object_type"] };
        }
    }

    public class licensesTableAdapter : TableAdapterBase
    {
        public DataTable GetDataByLogin(string login)
        {
            return Query(@"select [login], user_name, [key], host, host2, host1_last_login, host2_last_login from licenses
                where [login] = @p0", login);
        }
    }
}
