/*
 * Wraps a generated columns table adapter that reads and writes column metadata in the metadata
 * database. The two read methods fill a table for one table id and return its default view.
 * Update, Delete and Synchronize share one pattern: call an adapter procedure that reports a
 * result code and a message through ref parameters, turn any exception into result -1 with the
 * exception text, pass both to Messages.CheckAndShowErrorMessage, and return the code as an int.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Brivitro.Properties;
using Brivitro.Tools;
using Brivitro.Classes;
using Brivitro.Data.MetadataDataSetTableAdapters;

namespace Brivitro.Data.MetadataServer
{
    class ColumnDB
    {
        private columnsTableAdapter columnAdapter;

        public ColumnDB()
        {
            this.columnAdapter = new columnsTableAdapter();
            // The connection string is replaced from settings after the adapter is built, so every
            // call goes to the configured metadata database.
            this.columnAdapter.Connection.ConnectionString = Brivitro.Properties.Settings.Default.MetadataConnection;
        }
        public DataView GetDataByTable(int tableId)
        {
            return this.columnAdapter.GetDataByTable(tableId).DefaultView;
        }
        public DataView GetDataByTableDoc(int tableId)
        {
            return this.columnAdapter.GetDataByTableDoc(tableId).DefaultView;

        }

        public int Update(DataTable dataTable)
        {
            // Starts at 0. A null table skips the adapter call, so 0 is both reported and
            // returned.
            int? result = 0;
            string message = string.Empty;

            if (dataTable != null)
            {
                try
                {
                    this.columnAdapter.columns_update(dataTable, ref result, ref message);
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                    result = -1;
                }
            }
            Messages.CheckAndShowErrorMessage("Error while updating columns: " + message, result);
            // Convert.ToInt32 on a null int? returns 0, so a procedure that leaves the result null
            // is returned as 0.
            return Convert.ToInt32(result);
        }

        public int Delete(DataTable dataTable)
        {
            int? result = 0;
            string message = string.Empty;

            if (dataTable != null)
            {
                try
                {
                    this.columnAdapter.columns_delete(dataTable, ref result, ref message);
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                    result = -1;
                }
            }
            Messages.CheckAndShowErrorMessage("Error while updating columns: " + message, result);
            return Convert.ToInt32(result);
        }

        public int Synchronize(DataTable columns, string tableName, string schema, int databaseId)
        {
            int? result = 0;
            string message = string.Empty;
            try
            {
                // The adapter is called whatever the columns argument holds, together with the
                // table name, schema and database id.
                this.columnAdapter.synch_columns(columns, tableName, schema, databaseId, ref result, ref message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                result = -1;
            }
            
            Messages.CheckAndShowErrorMessage("Error while synchronizing the columns: " + message, result);
            return Convert.ToInt32(result);
        }
    }
}
