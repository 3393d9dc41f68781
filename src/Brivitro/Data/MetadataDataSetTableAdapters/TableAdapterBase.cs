using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Brivitro.Data.MetadataDataSetTableAdapters
{
    /// <summary>
    /// Shared part of the repository table adapters: one connection, reads into plain DataTables,
    /// and writes run in one transaction. Values are sent as parameters @p0, @p1... in the order
    /// given; a null value is sent as NULL.
    /// </summary>
    public abstract class TableAdapterBase
    {
        private SqlConnection connection;
        private SqlTransaction transaction;

        public SqlConnection Connection
        {
            get
            {
                if (connection == null)
                    connection = new SqlConnection(Properties.Settings.Default.MetadataEditorConnectionString);
                return connection;
            }
            set { connection = value; }
        }

        private SqlCommand CreateCommand(string sql, object[] values)
        {
            SqlCommand command = new SqlCommand(sql, Connection, transaction);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        private T WithConnection<T>(Func<T> work)
        {
            bool opened = Connection.State != ConnectionState.Open;
            if (opened)
                Connection.Open();
            try
            {
                return work();
            }
            finally
            {
                if (opened)
                    Connection.Close();
            }
        }

        protected DataTable Query(string sql, params object[] values)
        {
            return WithConnection(() =>
            {
                // Filled without key information, so every column stays editable.
                DataTable table = new DataTable();
                using (SqlCommand command = CreateCommand(sql, values))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(table);
                return table;
            });
        }

        protected object Scalar(string sql, params object[] values)
        {
            return WithConnection(() =>
            {
                using (SqlCommand command = CreateCommand(sql, values))
                {
                    object value = command.ExecuteScalar();
                    return value is DBNull ? null : value;
                }
            });
        }

        protected int Execute(string sql, params object[] values)
        {
            return WithConnection(() =>
            {
                using (SqlCommand command = CreateCommand(sql, values))
                    return command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Runs an INSERT into a table with an identity key and returns the new key.
        /// </summary>
        protected int Insert(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql + "; select scope_identity()", values));
        }

        /// <summary>
        /// The id the query selects; a missing row stops the write with "{what} does not exist in
        /// the repository."
        /// </summary>
        protected int FindId(string what, string sql, params object[] values)
        {
            object id = Scalar(sql, values);
            if (id == null)
                throw new DataException(what + " does not exist in the repository.");
            return Convert.ToInt32(id);
        }

        protected int TableId(int databaseId, string schema, string name)
        {
            return FindId("Table " + schema + "." + name,
                "select table_id from tables where database_id = @p0 and coalesce([schema], '') = @p1 and name = @p2",
                databaseId, schema ?? string.Empty, name);
        }

        protected int ProcedureId(int databaseId, string schema, string name)
        {
            return FindId("Procedure " + schema + "." + name,
                "select procedure_id from procedures where database_id = @p0 and coalesce([schema], '') = @p1 and name = @p2",
                databaseId, schema ?? string.Empty, name);
        }

        /// <summary>
        /// Runs the work in one transaction, as the repository's write procedures did: result 0 and
        /// an empty message when it commits; otherwise it rolls back, result is the server's error
        /// number (-1 for other errors or none) and message the error text.
        /// </summary>
        protected void Write(Action work, ref int? result, ref string message)
        {
            Connection.Open();
            transaction = Connection.BeginTransaction();
            try
            {
                work();
                transaction.Commit();
                result = 0;
                message = string.Empty;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                SqlException sqlException = ex as SqlException;
                result = sqlException != null && sqlException.Number != 0 ? sqlException.Number : -1;
                message = ex.Message;
            }
            finally
            {
                transaction = null;
                Connection.Close();
            }
        }

        /// <summary>
        /// The ids in the named column, or in the first column when there is none by that name;
        /// deleted rows are skipped.
        /// </summary>
        protected static List<int> Ids(DataTable table, string column = "object_id")
        {
            int index = table.Columns.Contains(column) ? table.Columns[column].Ordinal : 0;
            return Rows(table).Select(row => Convert.ToInt32(row[index])).ToList();
        }

        protected static IEnumerable<DataRow> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted);
        }

        protected static object Value(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? row[column] : null;
        }

        protected static bool? Flag(object value)
        {
            return value == null ? (bool?)null : Convert.ToBoolean(value);
        }

        /// <summary>
        /// Adds the read-only text column "name": for each row, the given parts of the rows in
        /// "parts" whose "key" column matches, joined by the separator.
        /// </summary>
        protected static DataTable AddJoinedColumn(DataTable table, string name, string key, DataTable parts,
            Func<DataRow, string> part, string separator)
        {
            table.Columns.Add(name, typeof(string));
            foreach (DataRow row in table.Rows)
                row[name] = string.Join(separator, parts.Rows.Cast<DataRow>()
                    .Where(x => x[key].Equals(row[key])).Select(part));
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds "datatypeLen": the data type with its length in brackets when it has one, e.g.
        /// nvarchar(50).
        /// </summary>
        protected static DataTable AddDataTypeLength(DataTable table)
        {
            table.Columns.Add("datatypeLen", typeof(string));
            foreach (DataRow row in table.Rows)
                row["datatypeLen"] = string.IsNullOrEmpty(Value(row, "data_length") as string) ? row["datatype"]
                    : row["datatype"] + "(" + row["data_length"] + ")";
            table.AcceptChanges();
            return table;
        }
    }
}
