/*
 * Connects the editor and the synchronizer to the repository's triggers. Reads return DataViews or
 * TriggerRow lists. Writes go through WriteCall.Run with an error caption and return its int
 * result, where 0 means success.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;
using Brivitro.Synchronization.Tools;

namespace Brivitro.Data.MetadataServer
{
    class TriggerDB
    {
        private triggersTableAdapter triggersAdapter;

        public TriggerDB()
        {
            triggersAdapter = new triggersTableAdapter();
            // The connection string comes from the settings and must be set before the first
            // query.
            triggersAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        public DataView GetDataByTable(int tableId)
        {
            return triggersAdapter.GetDataByTable(tableId).DefaultView;
        }

        public DataView GetDataByTableDoc(int tableId)
        {
            return triggersAdapter.GetDataByTableDoc(tableId).DefaultView;
        }

        public BindingList<TriggerRow> GetDataObjectByTableId(int tableId)
        {
            // Every TriggerRow is built with true as its second argument.
            return new BindingList<TriggerRow>(GetDataByTable(tableId).Cast<DataRowView>().Select(x => new TriggerRow(x, true)).ToList());
        }

        /// <summary>
        /// Stores the triggers' descriptions.
        /// </summary>
        public int Update(List<TriggerRow> triggers)
        {
            // Only object_id and description are sent, so no other field of a TriggerRow is saved
            // here.
            DataTable triggersTable = new DataTable();
            triggersTable.Columns.Add("object_id", typeof(int));
            triggersTable.Columns.Add("description", typeof(string));
            // Values are added by position, in list order; an empty list sends an empty table.
            triggers.ForEach(x => triggersTable.Rows.Add(x.Id, x.Description));
            return WriteCall.Run("Error while updating the triggers: ", (ref int? r, ref string m) =>
                triggersAdapter.triggers_update(triggersTable, ref r, ref m));
        }

        public int Delete(BindingList<int> triggers)
        {
            DataTable ids = ConvertingToTables.CreateAndLoadIdTable(triggers);
            // The adapter takes the ids as a DataTable.
            return WriteCall.Run("Error while deleting the triggers: ", (ref int? r, ref string m) =>
                triggersAdapter.triggers_delete(ids, ref r, ref m));
        }

        public int Synchronize(DataTable triggers, string tableName, string schema, int databaseId)
        {
            return WriteCall.Run("Error while synchronizing the triggers: ", (ref int? r, ref string m) =>
                triggersAdapter.synch_triggers(triggers, tableName, schema, databaseId, ref r, ref m));
        }
    }
}
