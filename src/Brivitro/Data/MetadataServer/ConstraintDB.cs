/*
 * Connects the editor and the synchronizer to the repository's primary and unique keys. Reads
 * return the adapter's tables as DataViews or as a BindingList of UniqueConstraintRow objects.
 * Every write goes through WriteCall.Run with an error caption and returns its int result, where 0
 * means success.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;
using Brivitro.Synchronization.Tools;

namespace Brivitro.Data.MetadataServer
{
    /// <summary>
    /// Primary and unique keys of a table.
    /// </summary>
    class ConstraintDB
    {
        /// <summary>
        /// Set up once in the constructor; every call uses this adapter and its connection.
        /// </summary>
        private unique_constraintsTableAdapter unique_constraintsAdapter;

        public ConstraintDB()
        {
            unique_constraintsAdapter = new unique_constraintsTableAdapter();
            // The connection string comes from the settings and must be set before any query runs.
            unique_constraintsAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        public DataView GetDataByTable(int tableId)
        {
            return unique_constraintsAdapter.GetDataByTable(tableId).DefaultView;
        }

        public DataView GetDataByTableDoc(int tableId)
        {
            return unique_constraintsAdapter.GetDataByTableDoc(tableId).DefaultView;
        }

        /// <summary>
        /// The table's keys, followed by a blank one for adding when the licence allows it.
        /// </summary>
        public BindingList<UniqueConstraintRow> GetDataObjectByTableId(int tableId)
        {
            // Every key row gets the same licence flag.
            BindingList<UniqueConstraintRow> list = new BindingList<UniqueConstraintRow>(GetDataByTable(tableId).Cast<DataRowView>()
                .Select(x => new UniqueConstraintRow(x, Enums.Licence.IsTableAddingUserConstraintsEnabled)).ToList());
            UniqueConstraintRow.AddEmpty(list, tableId);
            return list;
        }

        /// <summary>
        /// On success the row is marked unchanged.
        /// </summary>
        public int InsertUpdate(UniqueConstraintRow uniqueConstraintRow)
        {
            // The lambda adapts the adapter's ref result and ref message to WriteCall.Run. The
            // key's columns are passed as a table built by the row.
            int result = WriteCall.Run("Error while updating the unique constraint: ", (ref int? r, ref string m) =>
                unique_constraintsAdapter.unique_constraint_insert_or_update(uniqueConstraintRow.Id, uniqueConstraintRow.TableId,
                    uniqueConstraintRow.Name, uniqueConstraintRow.IsPK, uniqueConstraintRow.Description, uniqueConstraintRow.GetColumnsAsTable(),
                    ref r, ref m));
            // The row is marked unchanged only when result is 0, so a failed save leaves it in its
            // changed state and it can be saved again.
            if (result == 0)
                uniqueConstraintRow.SetUnchanged();
            return result;
        }

        public int Delete(BindingList<int> uniqueConstraints)
        {
            // The adapter takes the ids as a DataTable, so the list is converted first.
            DataTable ids = ConvertingToTables.CreateAndLoadIdTable(uniqueConstraints);
            return WriteCall.Run("Error while deleting the unique constraints: ", (ref int? r, ref string m) =>
                unique_constraintsAdapter.unique_constraints_delete(ids, ref r, ref m));
        }

        public int Synchronize(DataTable constraints, string tableName, string schema, int databaseId)
        {
            // Hands over one table's keys, identified by name and schema within databaseId, in a
            // single call.
            return WriteCall.Run("Error while synchronizing the unique constraints: ", (ref int? r, ref string m) =>
                unique_constraintsAdapter.synch_unique_constraints(constraints, tableName, schema, databaseId, ref r, ref m));
        }
    }
}
