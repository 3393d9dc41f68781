/*
 * Reads and writes the repository's foreign-key relations and their column pairs. The read methods
 * append one where clause to two SQL prefixes: one gives the relation rows and one gives their
 * column pairs, and AddJoinedColumn folds each relation's pairs into a single text. Writes run
 * inside Write, which reports back through result and message. Synchronizing takes two calls in
 * order. synch_relations refreshes the relation rows of each FK table and hands back the ids of
 * the tables it processed. synch_relations_columns then replaces column pairs only for relations
 * of those tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Data.MetadataDataSetTableAdapters
{
    /// <summary>
    /// Relations the user adds have source USER; those read from the DBMS have source DBMS and are
    /// matched by their FK table and name when synchronizing.
    /// </summary>
    public class tables_relationsTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Ends with "where " so every caller must append a condition. Both tables are joined with
        /// inner joins, f for the FK side and p for the PK side, so a relation whose table row is
        /// gone never shows up.
        /// </summary>
        private const string select = @"select r.table_relation_id, r.fk_table_id, r.pk_table_id, r.name, r.description, r.update_rule,
            r.delete_rule, r.source, r.status, f.name as fk_table_name, f.[schema] as fk_table_schema, p.name as pk_table_name,
            p.[schema] as pk_table_schema
            from tables_relations r join tables f on f.table_id = r.fk_table_id join tables p on p.table_id = r.pk_table_id where ";

        /// <summary>
        /// Uses the same aliases r, f and p as the select prefix, so one where text filters both
        /// queries alike. Each result row is one column pair.
        /// </summary>
        private const string columns = @"select c.table_relation_id, fc.name as fk_column, pc.name as pk_column, f.name as fk_table_name,
            p.name as pk_table_name
            from tables_relations_columns c join tables_relations r on r.table_relation_id = c.table_relation_id
            join columns fc on fc.column_id = c.column_fk_id join columns pc on pc.column_id = c.column_pk_id
            join tables f on f.table_id = r.fk_table_id join tables p on p.table_id = r.pk_table_id where ";

        /// <summary>
        /// Adds "join_condition", e.g. "orders.customer_id = customers.id AND ...".
        /// </summary>
        private DataTable GetWithJoinCondition(string where, int tableId)
        {
            // Both queries bind tableId as @p0. The pairs are ordered by relation, then by
            // ordinal_position, so the joined text follows the key's column order. For example,
            // pairs at positions 2 and 1 still come out as the position 1 pair, then " AND ", then
            // the position 2 pair.
            return AddJoinedColumn(Query(select + where + " order by r.name", tableId), "join_condition", "table_relation_id",
                Query(columns + where + " order by c.table_relation_id, c.ordinal_position", tableId),
                c => c["fk_table_name"] + "." + c["fk_column"] + " = " + c["pk_table_name"] + "." + c["pk_column"], " AND ");
        }

        public DataTable GetDataByTable(int tableId)
        {
            // Covers both directions, including relations marked DELETED. A self-referencing
            // relation is a single row, so it comes back once.
            return GetWithJoinCondition("(r.fk_table_id = @p0 or r.pk_table_id = @p0)", tableId);
        }

        /// <summary>
        /// Relations of other tables that refer to this one.
        /// </summary>
        public DataTable GetFKByTableDoc(int tableId)
        {
            // coalesce makes a NULL status count as not deleted. A plain status <> 'DELETED' would
            // drop NULL rows, because comparing NULL yields unknown.
            return GetWithJoinCondition("r.pk_table_id = @p0 and coalesce(r.status, '') <> 'DELETED'", tableId);
        }

        /// <summary>
        /// Relations by which this table refers to others.
        /// </summary>
        public DataTable GetPKByTableDoc(int tableId)
        {
            return GetWithJoinCondition("r.fk_table_id = @p0 and coalesce(r.status, '') <> 'DELETED'", tableId);
        }

        /// <summary>
        /// An id of 0 or less inserts a user relation. Of a relation from the DBMS only the name and
        /// description change; the tables and column pairs change only for user relations.
        /// </summary>
        public void relation_insert_or_update(int id, int pkTableId, int fkTableId, string name, string description, DataTable columns,
            ref int? result, ref string message)
        {
            // The lambda captures id, so the value assigned on insert is the one the column loop
            // below links the pairs to.
            Write(() =>
            {
                // Any id of 0 or below (for example -1 for a new editor row) takes the insert
                // path, and the id returned by Insert replaces it.
                if (id <= 0)
                    id = Insert(@"insert into tables_relations (fk_table_id, pk_table_id, name, description, source)
                        values (@p0, @p1, @p2, @p3, 'USER')", fkTableId, pkTableId, name, description);
                else
                {
                    // Runs before the source check, so a DBMS relation still gets its new name and
                    // description.
                    Execute("update tables_relations set name = @p0, description = @p1 where table_relation_id = @p2", name, description, id);
                    // Zero rows changed means the relation is not a USER relation (or the id does
                    // not exist). Returning here leaves its synchronized column pairs untouched.
                    if (Execute(@"update tables_relations set fk_table_id = @p0, pk_table_id = @p1
                            where table_relation_id = @p2 and source = 'USER'", fkTableId, pkTableId, id) == 0)
                        return;
                    // Clears the old pairs so the loop writes the complete new set. Without it,
                    // saving twice would duplicate every pair.
                    Execute("delete from tables_relations_columns where table_relation_id = @p0", id);
                }
                // Each row must carry column_fk_id, column_pk_id and ordinal_position. An empty
                // table leaves the relation with no pairs.
                foreach (DataRow row in Rows(columns))
                    Execute(@"insert into tables_relations_columns (table_relation_id, column_fk_id, column_pk_id, ordinal_position)
                        values (@p0, @p1, @p2, @p3)", id, row["column_fk_id"], row["column_pk_id"], row["ordinal_position"]);
            }, ref result, ref message);
        }

        public void relations_delete(DataTable ids, ref int? result, ref string message)
        {
            Write(() =>
            {
                // Removes the column pairs before the relation row, so no pair is left pointing at
                // a removed relation.
                foreach (int id in Ids(ids))
                {
                    Execute("delete from tables_relations_columns where table_relation_id = @p0", id);
                    Execute("delete from tables_relations where table_relation_id = @p0", id);
                }
            }, ref result, ref message);
        }

        /// <summary>
        /// For each updated table, its DBMS relations become those in "relations" whose FK table it
        /// is; a relation whose PK table is not in the repository is left out. succeedTablesIds
        /// gets the ids of the updated tables, comma separated.
        /// </summary>
        public void synch_relations(DataTable relations, DataTable updatedTables, int databaseId, ref string succeedTablesIds,
            ref int? result, ref string message)
        {
            // Filled inside the Write body but read after it. It is used only when result comes
            // back 0.
            List<int> tableIds = new List<int>();
            Write(() =>
            {
                foreach (DataRow table in Rows(updatedTables))
                {
                    // The id of the table being updated, found by database, schema and name. It is
                    // the FK table of every relation handled in this pass.
                    int tableId = TableId(databaseId, Value(table, "schema") as string, (string)table["name"]);
                    List<string> names = new List<string>();
                    // A missing schema on either side counts as empty. A table without a schema
                    // therefore matches relations whose schema is NULL, while names must match
                    // exactly.
                    foreach (DataRow row in Rows(relations).Where(x => x["fk_table_name"].Equals(table["name"])
                        && (Value(x, "fk_table_schema") ?? "").Equals(Value(table, "schema") ?? "")))
                    {
                        // Looks up the PK table within the same database. A NULL schema becomes ''
                        // on both sides of the comparison.
                        object pkTableId = Scalar(@"select table_id from tables where database_id = @p0 and coalesce([schema], '') = @p1
                            and name = @p2", databaseId, Value(row, "pk_table_schema") ?? "", row["pk_table_name"]);
                        // A relation whose PK table is not in the repository is skipped. Its name
                        // is not recorded, so an existing DBMS relation with that name is marked
                        // DELETED further down.
                        if (pkTableId == null)
                            continue;
                        // Records the relations still present in the source. The loop below marks
                        // every other DBMS relation of the table as deleted.
                        names.Add((string)row["name"]);
                        // One array serves both statements and binds by position to @p0..@p5, so
                        // the update and the insert must keep this order.
                        object[] values = { tableId, row["name"], pkTableId, Value(row, "update_rule"), Value(row, "delete_rule"), Value(row, "description") };
                        // coalesce(description, @p5) keeps a description already written in the
                        // repository; the DBMS text only fills an empty one. If no DBMS row of
                        // this FK table has the name, the relation is inserted as NEW.
                        if (Execute(@"update tables_relations set pk_table_id = @p2, update_rule = @p3, delete_rule = @p4,
                                description = coalesce(description, @p5), status = 'SYNCHRONIZED'
                                where fk_table_id = @p0 and name = @p1 and source = 'DBMS'", values) == 0)
                            Execute(@"insert into tables_relations (fk_table_id, name, pk_table_id, update_rule, delete_rule, description, source, status)
                                values (@p0, @p1, @p2, @p3, @p4, @p5, 'DBMS', 'NEW')", values);
                    }
                    // Compares every DBMS relation of this FK table with the names seen in this
                    // pass. Missing ones become DELETED but keep their rows and pairs, and the Doc
                    // queries hide them. USER relations are never touched.
                    foreach (DataRow row in Query("select table_relation_id, name from tables_relations where fk_table_id = @p0 and source = 'DBMS'", tableId).Rows)
                        if (!names.Contains((string)row["name"]))
                            Execute("update tables_relations set status = 'DELETED' where table_relation_id = @p0", row["table_relation_id"]);
                    // Added only after the table's relations are fully processed.
                    tableIds.Add(tableId);
                }
            }, ref result, ref message);
            // For example, tables 4 and 9 give "4,9". On failure the caller's value is left
            // unchanged.
            if (result == 0)
                succeedTablesIds = string.Join(",", tableIds);
        }
    }

    public class tables_relations_columnsTableAdapter : TableAdapterBase
    {
        public DataTable GetDataByRelationId(int relationId)
        {
            // Pairs come back in key order, and each id is paired with its column's name.
            return Query(@"select c.table_relation_id, c.column_fk_id, c.column_pk_id, c.ordinal_position, fc.name as column_fk_name,
                pc.name as column_pk_name
                from tables_relations_columns c join columns fc on fc.column_id = c.column_fk_id join columns pc on pc.column_id = c.column_pk_id
                where c.table_relation_id = @p0 order by c.ordinal_position", relationId);
        }

        /// <summary>
        /// Replaces the column pairs of the DBMS relations named in "columns". Only relations whose
        /// FK table is in succeedTablesIds are touched (all when it is empty); rows of relations not
        /// in the repository are left out.
        /// </summary>
        public void synch_relations_columns(DataTable columns, int databaseId, ref string succeedTablesIds, ref int? result, ref string message)
        {
            // "4, 9," becomes ["4","9"]. Null or empty input gives an empty list, which lets every
            // relation through.
            List<string> tableIds = (succeedTablesIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
            Write(() =>
            {
                // Remembers the relations whose old pairs were already deleted in this call. The
                // first row of a relation clears its pairs and later rows add to them; without
                // this, each row would wipe out the one before.
                HashSet<int> cleared = new HashSet<int>();
                foreach (DataRow row in Rows(columns))
                {
                    object fkTableId = Scalar("select table_id from tables where database_id = @p0 and coalesce([schema], '') = @p1 and name = @p2",
                        databaseId, Value(row, "fk_table_schema") ?? "", row["fk_table_name"]);
                    // The table ids are compared as strings, so fkTableId.ToString() must match an
                    // entry such as "4". Rows whose FK table is unknown are skipped.
                    if (fkTableId == null || (tableIds.Count > 0 && !tableIds.Contains(fkTableId.ToString())))
                        continue;
                    // Only DBMS relations are looked up, so a USER relation with the same name
                    // keeps its own pairs.
                    object relationId = Scalar("select table_relation_id from tables_relations where fk_table_id = @p0 and name = @p1 and source = 'DBMS'",
                        fkTableId, row["relation_name"]);
                    if (relationId == null)
                        continue;
                    // Needed to look up the PK column in the referenced table.
                    int pkTableId = TableId(databaseId, Value(row, "pk_table_schema") as string, (string)row["pk_table_name"]);
                    // Scalar returns an object, so the id is converted to int before it goes into
                    // the set.
                    if (cleared.Add(Convert.ToInt32(relationId)))
                        Execute("delete from tables_relations_columns where table_relation_id = @p0", relationId);
                    // The FK column is looked up in the FK table and the PK column in the PK
                    // table, each by name. ordinal_position is taken from the row as given.
                    Execute(@"insert into tables_relations_columns (table_relation_id, column_fk_id, column_pk_id, ordinal_position) values (@p0, @p1, @p2, @p3)",
                        relationId,
                        FindId("Column " + row["fk_column_name"], "select column_id from columns where table_id = @p0 and name = @p1", fkTableId, row["fk_column_name"]),
                        FindId("Column " + row["pk_column_name"], "select column_id from columns where table_id = @p0 and name = @p1", pkTableId, row["pk_column_name"]),
                        Value(row, "ordinal_position"));
                }
            }, ref result, ref message);
        }
    }
}
