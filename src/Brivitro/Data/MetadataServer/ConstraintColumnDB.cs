/*
 * Wraps a typed table adapter for unique-constraint columns, pointed at the metadata connection
 * string from application settings when constructed. One method reads a constraint's columns by id
 * as a DataView. The other passes a table of columns, with table name, schema and database id, to
 * a synchronization call that reports an integer status and a message back through ref parameters.
 */
using System;
using System.Data;
using Brivitro.Data;
using Brivitro.Data.MetadataDataSetTableAdapters;

namespace Brivitro.Data.MetadataServer {
    class ConstraintColumnDB {
        private unique_constraints_columnsTableAdapter unique_constraints_columnsTableAdapter;

        public ConstraintColumnDB() {
            unique_constraints_columnsTableAdapter =
                new unique_constraints_columnsTableAdapter();
            unique_constraints_columnsTableAdapter.Connection.ConnectionString = Properties.Settings.Default.MetadataConnection;
        }

        public DataView GetConstraintColumnsByConstraintId(int constraintId) {
            return unique_constraints_columnsTableAdapter.GetDataByConstraintId(constraintId).DefaultView;
        }

        /// <summary>
        /// An exception becomes status -1 with its message. Either way, the status and the prefixed
        /// message go to CheckAndShowErrorMessage, and the status is returned as an int, with a
        /// null status converting to 0.
        /// </summary>
        public int Synchronize(DataTable uniqueConstraintColumns, string tableName, string schema, int databaseId) {
            int? result = 0;
            string message = String.Empty;
            try {
                unique_constraints_columnsTableAdapter.synch_unique_constraints_columns(uniqueConstraintColumns, tableName, schema, databaseId, ref result, ref message);
            }
            catch (Exception e) {
                message = e.Message;
                result = -1;
            }
            Tools.Messages.CheckAndShowErrorMessage("Error while synchronizing the unique constraints' columns: " + message, result);
            return Convert.ToInt32(result);
        }
    }
}
