using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CustomMessageBox;
using Brivitro.Properties;

namespace Brivitro.Classes
{
    /// <summary>
    /// Checks that the repository is of the version this program works with (Settings' version and
    /// update) before anything is written to it.
    /// </summary>
    public class Licenses
    {
        /// <summary>
        /// True when the repository's version and update equal the program's. Otherwise, or when
        /// the version cannot be read, the user is told why and false is returned.
        /// </summary>
        public static bool CheckRepositoryVersion()
        {
            int programVersion = int.Parse(Settings.Default.version);
            int programUpdate = int.Parse(Settings.Default.update);
            string message;
            try
            {
                using (SqlConnection connection = new SqlConnection(Settings.Default.MetadataConnection))
                using (SqlCommand command = new SqlCommand("select [version], [update] from [version]", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                            message = "The repository holds no version.";
                        else
                        {
                            int version = Convert.ToInt32(reader["version"]);
                            int update = Convert.ToInt32(reader["update"]);
                            if (version == programVersion && update == programUpdate)
                                return true;
                            message = version > programVersion || (version == programVersion && update > programUpdate)
                                ? String.Format("The repository is in version <b>{0}.{1}</b>, newer than this program's <b>{2}.{3}</b>. Please install the newer version of the program.",
                                    version, update, programVersion, programUpdate)
                                : String.Format("The repository is in version <b>{0}.{1}</b>, older than this program's <b>{2}.{3}</b>. Please upgrade it with the Repository Creator.",
                                    version, update, programVersion, programUpdate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = "Unable to read the repository's version. Details: " + ex.Message;
            }
            CustomMessageBoxForm.Show(message, "Repository version", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
