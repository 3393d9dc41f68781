/*
 * Wraps a generated table adapter for the tables_relations data of the metadata database and
 * points it at the connection string from application settings. Read methods return DataViews, or
 * a BindingList of RelationRow objects, for one table id. Write methods call stored procedures
 * through the adapter, which report a status code and error text through ref parameters. Each
 * write method turns an exception into status -1 and error text. When it reaches the procedure
 * call, it passes the status and a message to Tools.Messages.CheckAndShowErrorMessage, then
 * returns the status as an int.
 */
using Brivitro.Classes.Synch;
using Brivitro.Synchronization.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Brivitro.Data.MetadataServer
{
    class RelationsDB
    {
        MetadataDataSetTableAdapters.tables_relationsTableAdapter tables_relationsAdapter;

        public RelationsDB()
        {
            tables_relationsAdapter = new MetadataDataSetTableAdapters.tables_relationsTableAdapter();
            // Every query and procedure call below uses this connection string from settings.
            tables_relationsAdapter.Connection.ConnectionString = Properties.Settings.Default.MetadataConnection;
        }

        public DataView GetDataByTable(int tableId)
        {
            return tables_relationsAdapter.GetDataByTable(tableId).DefaultView;
        }

        public DataView GetFKByTableDoc(int tableId)
        {
            return tables_relationsAdapter.GetFKByTableDoc(tableId).DefaultView;
        }

        public DataView GetPKByTableDoc(int tableId)
        {
            return tables_relationsAdapter.GetPKByTableDoc(tableId).DefaultView;
        }

        public BindingList<RelationRow> GetDataObjectByTableId(int tableId)
        {
            var collection = from relation in tables_relationsAdapter.GetDataByTable(tableId).DefaultView.Cast<DataRowView>()
                             select new RelationRow(relation);
            BindingList<RelationRow> list = new BindingList<RelationRow>(collection.ToList());
            // AddEmpty receives the list only after the loaded relations are in it, together with
            // the same tableId.
            RelationRow.AddEmpty(list, tableId);

            return list;
        }

        public int InsertUpdate(RelationRow relationRow)
        {
            // Status starts at 0, which the code treats as success, and the procedure may
            // overwrite it through the ref parameter.
            int? result = 0;
            string error = String.Empty;
            try
            {
                tables_relationsAdapter.relation_insert_or_update(relationRow.Id, relationRow.PKTableId, relationRow.FKTableId, relationRow.Name,
                    relationRow.Description, relationRow.GetColumnsAsTable(), ref result, ref error);
                // SetUnchanged runs only when the procedure reports 0, so on any other status or
                // an exception the row is left as it was.
                if (result == 0)
                    relationRow.SetUnchanged();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // An exception sets the status to -1 and uses its message as the error text, so
                // the caller gets a nonzero code in that case.
                result = -1;
            }
            Tools.Messages.CheckAndShowErrorMessage("Error while updating the relation: " + error, result);
            // If the procedure sets result to null, Convert.ToInt32 returns 0.
            return Convert.ToInt32(result);
        }

        public int Delete(BindingList<int> relations)
        {
            int? result = 0;
            string error = String.Empty;
            // If no id table is produced, nothing is deleted, no message is shown and 0 is
            // returned.
            DataTable table = ConvertingToTables.CreateAndLoadIdTable(relations);
            if (table != null)
            {
                try
                {
                    tables_relationsAdapter.relations_delete(table, ref result, ref error);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    result = -1;
                }

                Tools.Messages.CheckAndShowErrorMessage("Error while deleting the relations: " + error, result);
            }
            return Convert.ToInt32(result);
        }

        public int Synchronize(DataTable relations, DataTable updatedTables, int databaseId, ref string succeedTablesIds)
        {
            int? result = 0;
            string error = String.Empty;
            try
            {
                // succeedTablesIds is passed by ref, so the caller sees whatever value the
                // procedure writes back into it.
                tables_relationsAdapter.synch_relations(relations, updatedTables, databaseId, ref succeedTablesIds, ref result, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                result = -1;
            }

            Tools.Messages.CheckAndShowErrorMessage("Error while synchronizing the relations : " + error, result);
            return Convert.ToInt32(result);
        }
    }
}
