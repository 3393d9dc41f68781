/*
 * Wraps a typed table adapter for relation columns, using the metadata connection string from
 * settings. A relation's columns can be read by id as a DataView, or a column table for one
 * database can be synchronized. The synchronization call reports status and message through ref
 * parameters and also updates succeedTablesIds, which the caller passes in and reads back.
 */
using System;
using System.Data;
using Brivitro.Data;
using Brivitro.Data.MetadataDataSetTableAdapters;

namespace Brivitro.Data.MetadataServer
{
    class RelationColumnDB
    {
        private tables_relations_columnsTableAdapter tables_relations_columnsAdapter;

        public RelationColumnDB()
        {
            tables_relations_columnsAdapter =
                new tables_relations_columnsTableAdapter();
            tables_relations_columnsAdapter.Connection.ConnectionString = Properties.Settings.Default.MetadataConnection;
        }

        public DataView GetColumnsByRelationId(int relationId)
        {
            return tables_relations_columnsAdapter.GetDataByRelationId(relationId).DefaultView;
        }


        /// <summary>
        /// An exception becomes status -1 with its message. The status and the prefixed message
        /// then go to CheckAndShowErrorMessage, and the status is returned as an int, with a null
        /// status converting to 0.
        /// </summary>
        public int Synchronize(DataTable columns, int databaseId, ref string succeedTablesIds)
        {
            int? result = 0;
            string message = String.Empty;
            try {
                tables_relations_columnsAdapter.synch_relations_columns(columns, databaseId, ref succeedTablesIds, ref result, ref message);
            }
            catch (Exception e)
            {
                message = e.Message;
                result = -1;
            }
            Tools.Messages.CheckAndShowErrorMessage("Error while synchronizing the relations' columns : " + message, result);
            return Convert.ToInt32(result);

        }

    }
}
