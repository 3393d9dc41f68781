/*
 * Looks up a license row by login through a typed table adapter that uses the metadata connection
 * string from settings, and reads that row's user name column as text.
 */
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;
using Brivitro.Classes;

namespace Brivitro.Data.MetadataServer
{
    class LicencesDB
    {
        licensesTableAdapter licensesAdapter;
        public LicencesDB()
        {
            licensesAdapter = new licensesTableAdapter();
            licensesAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }
        public System.Data.DataRowView GetDataByLogin(string login)
        {
            // Only the first matching row is used, and if no row matches, indexing [0] throws.
            return licensesAdapter.GetDataByLogin(login).DefaultView[0];
        }

        public string GetUserNameByLogin(string login)
        {
            System.Data.DataRowView licenseData = GetDataByLogin(login);
            return PrepareValue.ToString(licenseData["user_name"]);
        }
    }
}
