/*
 * Reads and writes the repository's column rows for a table and parameter rows for a procedure,
 * and keeps them in line with what the source database reports. Each adapter reads through a
 * shared select. Its Doc variant narrows that select to rows not marked DELETED. Writes store
 * edited titles and descriptions, delete rows, or synchronize, and each runs inside Write, which
 * reports through the result and message references. Synchronizing upserts each incoming row and
 * then sweeps stored rows absent from the input to DELETED, so the sweep must run after the loop
 * that collects the names or positions.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Data.MetadataDataSetTableAdapters
{
    /// <summary>
    /// Synchronizing marks the columns (or parameters) the source still has SYNCHRONIZED, new ones
    /// NEW and the ones it no longer has DELETED; a description already in the repository is kept.
    /// </summary>
    public class columnsTableAdapter : TableAdapterBase
    {
        private const string select = @"select column_id, table_id, ordinal_position, name, title, datatype, data_length, nullable,
            constraint_type, description, default_def, identity_def, status from columns where table_id = @p0";

        public DataTable GetDataByTable(int tableId)
        {
            return AddDataTypeLength(Query(select + " order by ordinal_position", tableId));
        }

        public DataTable GetDataByTableDoc(int tableId)
        {
            // coalesce turns a null status into an empty string, so rows never synchronized still
            // appear and only DELETED rows are left out.
            return AddDataTypeLength(Query(select + " and coalesce(status, '') <> 'DELETED' order by ordinal_position", tableId));
        }

        /// <summary>
        /// Only title and description are written, matched by column_id; every other value in the
        /// row is ignored.
        /// </summary>
        public void columns_update(DataTable columns, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (DataRow row in Rows(columns))
                    Execute("update columns set title = @p0, description = @p1 where column_id = @p2",
                        Value(row, "title"), Value(row, "description"), row["column_id"]);
            }, ref result, ref message);
        }

        public void columns_delete(DataTable columns, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (int id in Ids(columns, "column_id"))
                {
                    // The column's relation links, on either the foreign or the primary side, and
                    // its unique key links are removed before the column itself, so no link row
                    // keeps the removed column_id.
                    Execute("delete from tables_relations_columns where column_fk_id = @p0 or column_pk_id = @p0", id);
                    Execute("delete from unique_constraints_columns where column_id = @p0", id);
                    Execute("delete from columns where column_id = @p0", id);
                }
            }, ref result, ref message);
        }

        public void synch_columns(DataTable columns, string tableName, string schema, int databaseId, ref int? result, ref string message)
        {
            Write(() =>
            {
                // The repository table is found from database, schema and name, and every
                // statement below uses this id.
                int tableId = TableId(databaseId, schema, tableName);
                List<string> names = new List<string>();
                foreach (DataRow row in Rows(columns))
                {
                    // A null name fails this cast, so each incoming row needs a name; the
                    // collected names drive the DELETED sweep below.
                    string name = (string)row["name"];
                    names.Add(name);
                    object[] values = { tableId, name, Value(row, "position"), Value(row, "datatype"), Value(row, "data_length"),
                        Flag(Value(row, "nullable")), Value(row, "constraint_type"), Value(row, "default_def"), Value(row, "identity_def"),
                        Value(row, "description") };
                    // The update is tried first, matched by table and name. When Execute returns 0
                    // the column is new, and the same values are inserted with status NEW.
                    // coalesce(description, @p9) keeps a stored description and fills only a null
                    // one from the source. A column marked DELETED earlier that comes back is set
                    // to SYNCHRONIZED again.
                    if (Execute(@"update columns set ordinal_position = @p2, datatype = @p3, data_length = @p4, nullable = @p5,
                            constraint_type = @p6, default_def = @p7, identity_def = @p8, description = coalesce(description, @p9),
                            status = 'SYNCHRONIZED' where table_id = @p0 and name = @p1", values) == 0)
                        Execute(@"insert into columns (table_id, name, ordinal_position, datatype, data_length, nullable, constraint_type,
                            default_def, identity_def, description, status) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 'NEW')", values);
                }
                // This runs after the loop, so columns just inserted are in names and stay NEW.
                // The comparison is exact, so a column renamed only in case counts as missing.
                // Example: stored a, b, c with incoming a, c marks b DELETED.
                foreach (DataRow row in Query("select column_id, name from columns where table_id = @p0", tableId).Rows)
                    if (!names.Contains((string)row["name"]))
                        Execute("update columns set status = 'DELETED' where column_id = @p0", row["column_id"]);
            }, ref result, ref message);
        }
    }

    public class parametersTableAdapter : TableAdapterBase
    {
        private const string select = @"select parameter_id, procedure_id, ordinal_position, name, datatype, data_length, parameter_mode,
            description, status from parameters where procedure_id = @p0";

        public DataTable GetDataByProcedure(int procedureId)
        {
            return AddDataTypeLength(Query(select + " order by ordinal_position", procedureId));
        }

        public DataTable GetDataByProcedureDoc(int procedureId)
        {
            return AddDataTypeLength(Query(select + " and coalesce(status, '') <> 'DELETED' order by ordinal_position", procedureId));
        }

        /// <summary>
        /// Only the description is stored, matched by parameter_id.
        /// </summary>
        public void parameters_update(DataTable parameters, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (DataRow row in Rows(parameters))
                    Execute("update parameters set description = @p0 where parameter_id = @p1", Value(row, "description"), row["parameter_id"]);
            }, ref result, ref message);
        }

        public void parameters_delete(DataTable parameters, ref int? result, ref string message)
        {
            Write(() =>
            {
                foreach (int id in Ids(parameters, "parameter_id"))
                    Execute("delete from parameters where parameter_id = @p0", id);
            }, ref result, ref message);
        }

        /// <summary>
        /// Parameters are matched by position, since a function's return value has no name.
        /// </summary>
        public void synch_parameters(DataTable parameters, string procedureName, string schema, int databaseId, ref int? result, ref string message)
        {
            Write(() =>
            {
                // The procedure is found from database, schema and name, and every statement below
                // uses this id.
                int procedureId = ProcedureId(databaseId, schema, procedureName);
                List<int> positions = new List<int>();
                foreach (DataRow row in Rows(parameters))
                {
                    // Convert.ToInt32 accepts whatever numeric type the source gives. The position
                    // is the match key, so a return value without a name is still found.
                    int position = System.Convert.ToInt32(row["position"]);
                    positions.Add(position);
                    object[] values = { procedureId, position, Value(row, "name"), Value(row, "datatype"), Value(row, "data_length"),
                        Value(row, "parameter_mode"), Value(row, "description") };
                    // Rows are matched by procedure and ordinal position, so the name is
                    // overwritten like the other attributes. Example: renaming the parameter at
                    // position 2 updates that row instead of inserting a new one. A stored
                    // description is kept through coalesce.
                    if (Execute(@"update parameters set name = @p2, datatype = @p3, data_length = @p4, parameter_mode = @p5,
                            description = coalesce(description, @p6), status = 'SYNCHRONIZED' where procedure_id = @p0 and ordinal_position = @p1", values) == 0)
                        Execute(@"insert into parameters (procedure_id, ordinal_position, name, datatype, data_length, parameter_mode, description, status)
                            values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'NEW')", values);
                }
                // Stored parameters whose position no longer occurs are marked DELETED. Example: a
                // procedure going from three parameters to two leaves position 3 DELETED.
                foreach (DataRow row in Query("select parameter_id, ordinal_position from parameters where procedure_id = @p0", procedureId).Rows)
                    if (!positions.Contains(System.Convert.ToInt32(row["ordinal_position"])))
                        Execute("update parameters set status = 'DELETED' where parameter_id = @p0", row["parameter_id"]);
            }, ref result, ref message);
        }
    }
}
