/*
 * Wraps the repository adapter for databases. Single-row reads return the first row of the
 * result's DataView, or null when it is empty. Writes pass DatabaseRow fields to the adapter
 * through WriteCall.Run and return its result, where 0 means success.
 */
using System.Data;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;

namespace Brivitro.Data.MetadataServer
{
    class DatabaseDB
    {
        private databasesTableAdapter databasesAdapter;

        public DatabaseDB()
        {
            databasesAdapter = new databasesTableAdapter();
            // The connection string comes from the settings and must be set before the first
            // query.
            databasesAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        /// <summary>
        /// Null when there is no such database.
        /// </summary>
        public DataRowView GetDataById(int databaseId)
        {
            DataView databases = databasesAdapter.GetDataById(databaseId).DefaultView;
            // Checking Count first avoids reading databases[0] on an empty view, which would
            // throw.
            return databases.Count > 0 ? databases[0] : null;
        }

        /// <summary>
        /// Also counts the database's tables, views, procedures and functions.
        /// </summary>
        public DataRowView GetDataByIdWithCounter(int databaseId)
        {
            DataView databases = databasesAdapter.GetDataByIdWithCounter(databaseId).DefaultView;
            return databases.Count > 0 ? databases[0] : null;
        }

        public string GetTitle(int databaseId)
        {
            return databasesAdapter.GetTitle(databaseId);
        }

        /// <summary>
        /// On success the row gets the new database's id.
        /// </summary>
        public int Insert(DatabaseRow databaseRow)
        {
            // The lambda captures this local, so the new id the adapter returns by ref can be read
            // after Run.
            int? databaseId = null;
            // The database type is stored as the string TypeToString gives.
            int result = WriteCall.Run("Error while adding the database: ", (ref int? r, ref string m) =>
                databasesAdapter.database_insert(DatabaseTypeEnum.TypeToString(databaseRow.Type), databaseRow.Name, databaseRow.Title,
                    databaseRow.Host, databaseRow.User, databaseRow.Password, databaseRow.Port, databaseRow.ServiceName,
                    databaseRow.WindowsAutentication, databaseRow.UseDifferentSchema, ref databaseId, ref r, ref m));
            // Only on success; after a failure the row keeps its previous Id, for example null.
            if (result == 0)
                databaseRow.Id = databaseId;
            return result;
        }

        public int Update(DatabaseRow databaseRow)
        {
            // Id.Value throws when Id is null, so Update needs a row that has already been
            // inserted. The type is not passed, so this call cannot change it.
            return WriteCall.Run("Error while updating the database: ", (ref int? r, ref string m) =>
                databasesAdapter.database_update(databaseRow.Id.Value, databaseRow.Name, databaseRow.Title, databaseRow.Host,
                    databaseRow.User, databaseRow.Password, databaseRow.Port, databaseRow.ServiceName, databaseRow.WindowsAutentication,
                    databaseRow.UseDifferentSchema, ref r, ref m));
        }

        public int UpdateDescription(int databaseId, string title, string description)
        {
            // Changes only the title and description, leaving the connection fields as they are.
            return WriteCall.Run("Error while updating the database: ", (ref int? r, ref string m) =>
                databasesAdapter.database_update_description(databaseId, title, description, ref r, ref m));
        }

        public int UpdateTitle(int databaseId, string title)
        {
            return WriteCall.Run("Error while updating the database's title: ", (ref int? r, ref string m) =>
                databasesAdapter.database_update_title(databaseId, title, ref r, ref m));
        }
    }
}
