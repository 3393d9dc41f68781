/*
 * Wraps the generated tables and procedures adapters so the rest of the program reads and writes
 * tables, views, procedures and functions through plain calls. Each list read passes an object
 * type string ("TABLE", "VIEW", "PROCEDURE" or "FUNCTION") along with an id, and returns the
 * DataTable's DefaultView. Every write goes through WriteCall.Run, which shows any error under the
 * given prefix and returns the adapter's result. Success is 0, and -1 means an exception was
 * thrown. TableDB and ProcedureDB follow the same shape, each owning its own adapter.
 */
using System;
using System.Data;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;

namespace Brivitro.Data.MetadataServer
{
    /// <summary>
    /// Tables and views of a database or a module; the WithoutDescription reads leave the
    /// description column out.
    /// </summary>
    class TableDB
    {
        /// <summary>
        /// Created in the constructor and used by every call of this instance, so all of them share
        /// one adapter connection.
        /// </summary>
        private tablesTableAdapter tablesAdapter;

        public TableDB()
        {
            tablesAdapter = new tablesTableAdapter();
            // Overwrites the adapter's connection string with the MetadataConnection setting, so
            // reads and writes go to that repository.
            tablesAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        /// <summary>
        /// Arguments are type, a flag, an id and a second flag. Judged by how the methods pair
        /// them, the first flag is true for a module id and false for a database id, and the last
        /// flag is true when the description is read.
        /// </summary>
        public DataView GetTablesByDatabase(int databaseId) { return tablesAdapter.GetData("TABLE", false, databaseId, true).DefaultView; }
        public DataView GetTablesByDatabaseWithoutDescription(int databaseId) { return tablesAdapter.GetData("TABLE", false, databaseId, false).DefaultView; }
        public DataView GetTablesByModule(int moduleId) { return tablesAdapter.GetData("TABLE", true, moduleId, true).DefaultView; }
        public DataView GetTablesByModuleWithoutDescription(int moduleId) { return tablesAdapter.GetData("TABLE", true, moduleId, false).DefaultView; }
        public DataView GetViewsByDatabase(int databaseId) { return tablesAdapter.GetData("VIEW", false, databaseId, true).DefaultView; }
        public DataView GetViewsByDatabaseWithoutDescription(int databaseId) { return tablesAdapter.GetData("VIEW", false, databaseId, false).DefaultView; }
        public DataView GetViewsByModule(int moduleId) { return tablesAdapter.GetData("VIEW", true, moduleId, true).DefaultView; }
        public DataView GetViewsByModuleWithoutDescription(int moduleId) { return tablesAdapter.GetData("VIEW", true, moduleId, false).DefaultView; }

        /// <summary>
        /// The table or view with its description and modules; null when there is none.
        /// </summary>
        public DataRowView GetDataById(int tableId)
        {
            DataView tables = tablesAdapter.GetDataById(tableId).DefaultView;
            // Only the first row is returned. An id with no match gives an empty view and so null.
            return tables.Count > 0 ? tables[0] : null;
        }

        /// <summary>
        /// moduleIds: the ids of the modules the table is in, comma separated (null for none).
        /// </summary>
        public int Update(int tableId, string title, string description, string moduleIds)
        {
            // The result comes back from WriteCall.Run: 0 when the adapter reports success, -1
            // when an exception is thrown. Any other non-zero result has already been shown to the
            // user with the "Error while updating the table: " prefix.
            return WriteCall.Run("Error while updating the table: ", (ref int? r, ref string m) =>
                tablesAdapter.object_update(tableId, title, description, moduleIds, ref r, ref m));
        }

        /// <summary>
        /// Writes the table as read from its DBMS (see synch_object); objectId gets its id.
        /// </summary>
        public int Synchronize(ObjectRow row, int databaseId, DateTime? synchronizationDate, ref int? objectId)
        {
            // A lambda cannot use the ref parameter objectId, so the adapter writes into this
            // local, which is copied out after the call. If the call throws first, objectId gets
            // null.
            int? id = null;
            int result = WriteCall.Run("Error while synchronizing the table: ", (ref int? r, ref string m) =>
                tablesAdapter.synch_object(databaseId, row.Schema, row.Name, row.TypeAsString, row.Definition, row.FunctionType, row.Description,
                    row.ModifyDate, synchronizationDate, row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted, ref id, ref r, ref m));
            objectId = id;
            return result;
        }
    }

    /// <summary>
    /// Same pattern as TableDB, but for procedures and functions, with its own adapter and the same
    /// connection-string override.
    /// </summary>
    class ProcedureDB
    {
        private proceduresTableAdapter proceduresAdapter;

        public ProcedureDB()
        {
            proceduresAdapter = new proceduresTableAdapter();
            proceduresAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        /// <summary>
        /// The GetData argument order is the same as in TableDB, with "PROCEDURE" or "FUNCTION" as
        /// the type.
        /// </summary>
        public DataView GetProceduresByDatabase(int databaseId) { return proceduresAdapter.GetData("PROCEDURE", false, databaseId, true).DefaultView; }
        public DataView GetProceduresByDatabaseWithoutDescription(int databaseId) { return proceduresAdapter.GetData("PROCEDURE", false, databaseId, false).DefaultView; }
        public DataView GetProceduresByModule(int moduleId) { return proceduresAdapter.GetData("PROCEDURE", true, moduleId, true).DefaultView; }
        public DataView GetProceduresByModuleWithoutDescription(int moduleId) { return proceduresAdapter.GetData("PROCEDURE", true, moduleId, false).DefaultView; }
        public DataView GetFunctionsByDatabase(int databaseId) { return proceduresAdapter.GetData("FUNCTION", false, databaseId, true).DefaultView; }
        public DataView GetFunctionsByDatabaseWithoutDescription(int databaseId) { return proceduresAdapter.GetData("FUNCTION", false, databaseId, false).DefaultView; }
        public DataView GetFunctionsByModule(int moduleId) { return proceduresAdapter.GetData("FUNCTION", true, moduleId, true).DefaultView; }
        public DataView GetFunctionsByModuleWithoutDescription(int moduleId) { return proceduresAdapter.GetData("FUNCTION", true, moduleId, false).DefaultView; }

        /// <summary>
        /// The procedure or function with its description and modules; null when there is none.
        /// </summary>
        public DataRowView GetDataById(int procedureId)
        {
            DataView procedures = proceduresAdapter.GetDataById(procedureId).DefaultView;
            return procedures.Count > 0 ? procedures[0] : null;
        }

        /// <summary>
        /// moduleIds: the ids of the modules the procedure is in, comma separated (null for none).
        /// </summary>
        public int Update(int procedureId, string title, string description, string moduleIds)
        {
            // A non-zero result has been shown with the procedure prefix before it is returned.
            return WriteCall.Run("Error while updating the procedure: ", (ref int? r, ref string m) =>
                proceduresAdapter.object_update(procedureId, title, description, moduleIds, ref r, ref m));
        }

        /// <summary>
        /// Writes the procedure as read from its DBMS (see synch_object); objectId gets its id.
        /// </summary>
        public int Synchronize(ObjectRow row, int databaseId, DateTime? synchronizationDate, ref int? objectId)
        {
            // Copied through a local for the same reason as in TableDB.Synchronize: lambdas cannot
            // capture ref parameters.
            int? id = null;
            int result = WriteCall.Run("Error while synchronizing the procedure: ", (ref int? r, ref string m) =>
                proceduresAdapter.synch_object(databaseId, row.Schema, row.Name, row.TypeAsString, row.Definition, row.FunctionType, row.Description,
                    row.ModifyDate, synchronizationDate, row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted, ref id, ref r, ref m));
            objectId = id;
            return result;
        }
    }
}
