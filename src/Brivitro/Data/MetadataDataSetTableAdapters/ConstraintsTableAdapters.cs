/*
 * Keeps the repository's unique keys, their column lists and table triggers in line with user
 * edits and with the source database. Keys carry a source, DBMS or USER. Synchronization only
 * touches DBMS keys, while user edits may change the kind and columns only of USER keys. Column
 * links in unique_constraints_columns are always deleted and reinserted as a whole rather than
 * compared. Triggers follow the same pattern as keys: an upsert per row, then stored rows missing
 * from the input are marked DELETED.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Data.MetadataDataSetTableAdapters
{
    public class unique_constraintsTableAdapter : TableAdapterBase
    {
        private const string select = @"select unique_constraint_id, table_id, name, primary_key, disabled, description, source, status
            from unique_constraints where table_id = @p0";

        public DataTable GetDataByTable(int tableId)
        {
            // primary_key desc lists the primary key ahead of the other keys, then the rest by
            // name.
            return Query(select + " order by primary_key desc, name", tableId);
        }

        /// <summary>
        /// Adds "joined_columns", the key's column names separated by commas.
        /// </summary>
        public DataTable GetDataByTableDoc(int tableId)
        {
            // The second query reads every key column of the table, ordered by key and then by
            // ordinal position. Each key's joined_columns is built from those rows, e.g. "id,
            // code".
            return AddJoinedColumn(Query(select + " and coalesce(status, '') <> 'DELETED' order by primary_key desc, name", tableId),
                "joined_columns", "unique_constraint_id",
                Query(@"select u.unique_constraint_id, c.name from unique_constraints_columns u join columns c on c.column_id = u.column_id
                    where c.table_id = @p0 order by u.unique_constraint_id, u.ordinal_position", tableId),
                c => (string)c["name"], ", ");
        }

        /// <summary>
        /// An id of 0 or less inserts a user key. Of a key from the DBMS only the name and
        /// description change; the kind and columns change only for user keys.
        /// </summary>
        public void unique_constraint_insert_or_update(int id, int tableId, string name, bool primaryKey, string description, DataTable columns,
            ref int? result, ref string message)
        {
            Write(() =>
            {
                // id is a captured parameter, so the new key's id replaces it and the column loop
                // below links to that key.
                if (id <= 0)
                    id = Insert(@"insert into unique_constraints (table_id, name, primary_key, disabled, description, source)
                        values (@p0, @p1, @p2, @p3, @p4, 'USER')", tableId, name, primaryKey, false, description);
                else
                {
                    // Name and description change for keys of any source.
                    Execute("update unique_constraints set name = @p0, description = @p1 where unique_constraint_id = @p2", name, description, id);
                    // The kind changes only for USER keys. When Execute returns 0, the key came
                    // from the DBMS or does not exist, and the lambda returns before its columns
                    // are touched.
                    if (Execute("update unique_constraints set primary_key = @p0 where unique_constraint_id = @p1 and source = 'USER'", primaryKey, id) == 0)
                        return;
                    // Only user keys reach this point; their old column links are dropped so the
                    // rows below become the whole set.
                    Execute("delete from unique_constraints_columns where unique_constraint_id = @p0", id);
                }
                // For a new key and for an edited user key alike, each row's column_id and
                // ordinal_position become one link.
                foreach (DataRow row in Rows(columns))
                    Execute("insert into unique_constraints_columns (unique_constraint_id, column_id, ordinal_position) values (@p0, @p1, @p2)",
                        id, row["column_id"], row["ordinal_position"]);
            }, ref result, ref message);
        }

        public void unique_constraints_delete(DataTable ids, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (int id in Ids(ids))
                {
                    // Links are removed before the key row so none remains for a removed key.
                    Execute("delete from unique_constraints_columns where unique_constraint_id = @p0", id);
                    Execute("delete from unique_constraints where unique_constraint_id = @p0", id);
                }
            }, ref result, ref message);
        }

        /// <summary>
        /// The table's keys from the DBMS become those in "constraints": new ones are NEW, those still
        /// there SYNCHRONIZED, the others DELETED; a description already stored is kept.
        /// </summary>
        public void synch_unique_constraints(DataTable constraints, string tableName, string schema, int databaseId,
            ref int? result, ref string message)
        {
            Write(() =>
            {
                int tableId = TableId(databaseId, schema, tableName);
                List<string> names = new List<string>();
                foreach (DataRow row in Rows(constraints))
                {
                    // The names gathered here decide the DELETED sweep, and a null name fails the
                    // cast.
                    names.Add((string)row["name"]);
                    object[] values = { tableId, row["name"], Flag(Value(row, "primary_key")), Flag(Value(row, "disabled")), Value(row, "description") };
                    // The update matches only DBMS keys. A USER key with the same name is left
                    // alone, and a DBMS row is inserted beside it as NEW.
                    if (Execute(@"update unique_constraints set primary_key = @p2, disabled = @p3, description = coalesce(description, @p4),
                            status = 'SYNCHRONIZED' where table_id = @p0 and name = @p1 and source = 'DBMS'", values) == 0)
                        Execute(@"insert into unique_constraints (table_id, name, primary_key, disabled, description, source, status)
                            values (@p0, @p1, @p2, @p3, @p4, 'DBMS', 'NEW')", values);
                }
                // The sweep is limited to DBMS keys, so synchronization never marks a user key
                // DELETED.
                foreach (DataRow row in Query("select unique_constraint_id, name from unique_constraints where table_id = @p0 and source = 'DBMS'", tableId).Rows)
                    if (!names.Contains((string)row["name"]))
                        Execute("update unique_constraints set status = 'DELETED' where unique_constraint_id = @p0", row["unique_constraint_id"]);
            }, ref result, ref message);
        }
    }

    public class unique_constraints_columnsTableAdapter : TableAdapterBase
    {
        public DataTable GetDataByConstraintId(int constraintId)
        {
            return Query(@"select u.unique_constraint_id, u.column_id, u.ordinal_position, c.name
                from unique_constraints_columns u join columns c on c.column_id = u.column_id
                where u.unique_constraint_id = @p0 order by u.ordinal_position", constraintId);
        }

        /// <summary>
        /// Replaces the columns of each key named in "columns"; the keys and columns must already be
        /// in the table.
        /// </summary>
        public void synch_unique_constraints_columns(DataTable columns, string tableName, string schema, int databaseId,
            ref int? result, ref string message)
        {
            Write(() =>
            {
                int tableId = TableId(databaseId, schema, tableName);
                // Rows are grouped by constraint_name, so each key is handled once however its
                // rows are ordered. Keys absent from the input keep their stored columns.
                foreach (IGrouping<object, DataRow> constraint in Rows(columns).GroupBy(x => x["constraint_name"]))
                {
                    // The key is looked up by table and name whatever its source. The first
                    // argument labels what FindId is looking for.
                    int id = FindId("Unique constraint " + constraint.Key,
                        "select unique_constraint_id from unique_constraints where table_id = @p0 and name = @p1", tableId, constraint.Key);
                    // Clearing first makes the incoming rows the key's complete column list.
                    Execute("delete from unique_constraints_columns where unique_constraint_id = @p0", id);
                    foreach (DataRow row in constraint)
                        Execute("insert into unique_constraints_columns (unique_constraint_id, column_id, ordinal_position) values (@p0, @p1, @p2)",
                            id, FindId("Column " + row["column_name"], "select column_id from columns where table_id = @p0 and name = @p1",
                                tableId, row["column_name"]),
                            Value(row, "ordinal_position"));
                }
            }, ref result, ref message);
        }
    }

    public class triggersTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// before and after are bracketed because they are SQL keywords.
        /// </summary>
        private const string select = @"select trigger_id, table_id, name, [before], [after], instead_of, on_insert, on_update, on_delete,
            disabled, definition, description, status from triggers where table_id = @p0";

        public DataTable GetDataByTable(int tableId)
        {
            return Query(select + " order by name", tableId);
        }

        public DataTable GetDataByTableDoc(int tableId)
        {
            return Query(select + " and coalesce(status, '') <> 'DELETED' order by name", tableId);
        }

        /// <summary>
        /// Stores the descriptions: "triggers" holds object_id (the trigger id) and description.
        /// </summary>
        public void triggers_update(DataTable triggers, ref int? result, ref string message)
        {
            Write(() =>
            {
                // Rows are matched through their object_id column, not trigger_id.
                foreach (DataRow row in Rows(triggers))
                    Execute("update triggers set description = @p0 where trigger_id = @p1", Value(row, "description"), row["object_id"]);
            }, ref result, ref message);
        }

        public void triggers_delete(DataTable ids, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (int id in Ids(ids))
                    Execute("delete from triggers where trigger_id = @p0", id);
            }, ref result, ref message);
        }

        /// <summary>
        /// The table's triggers become those in "triggers": new ones are NEW, those still there
        /// SYNCHRONIZED with the source's script and events, the others DELETED; a description already
        /// stored is kept.
        /// </summary>
        public void synch_triggers(DataTable triggers, string tableName, string schema, int databaseId, ref int? result, ref string message)
        {
            Write(() =>
            {
                int tableId = TableId(databaseId, schema, tableName);
                List<string> names = new List<string>();
                foreach (DataRow row in Rows(triggers))
                {
                    names.Add((string)row["name"]);
                    // The event and state values go through Flag before they are stored. The
                    // definition is overwritten on every synchronization.
                    object[] values = { tableId, row["name"], Flag(Value(row, "before")), Flag(Value(row, "after")), Flag(Value(row, "instead_of")),
                        Flag(Value(row, "on_insert")), Flag(Value(row, "on_update")), Flag(Value(row, "on_delete")), Flag(Value(row, "disabled")),
                        Value(row, "definition"), Value(row, "description") };
                    // Rows are matched by table and name. An update that returns 0 becomes an
                    // insert with status NEW, and a stored description survives through coalesce.
                    if (Execute(@"update triggers set [before] = @p2, [after] = @p3, instead_of = @p4, on_insert = @p5, on_update = @p6, on_delete = @p7,
                            disabled = @p8, definition = @p9, description = coalesce(description, @p10), status = 'SYNCHRONIZED'
                            where table_id = @p0 and name = @p1", values) == 0)
                        Execute(@"insert into triggers (table_id, name, [before], [after], instead_of, on_insert, on_update, on_delete, disabled, definition,
                            description, status) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 'NEW')", values);
                }
                // After the loop, each stored trigger of the table whose name is not in the input
                // is marked DELETED. Triggers just inserted are in names and stay NEW.
                foreach (DataRow row in Query("select trigger_id, name from triggers where table_id = @p0", tableId).Rows)
                    if (!names.Contains((string)row["name"]))
                        Execute("update triggers set status = 'DELETED' where trigger_id = @p0", row["trigger_id"]);
            }, ref result, ref message);
        }
    }
}
