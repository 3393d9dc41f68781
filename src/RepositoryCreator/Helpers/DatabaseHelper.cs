using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RepositoryCreator.Data;

namespace RepositoryCreator.Helpers
{
    /// <summary>
    /// Queries the wizard runs on the server. Values go as parameters; a database is chosen through
    /// the connection's initial catalog.
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// Opens and closes a connection. With showErrors, a failure shows a hint chosen by the SQL
        /// Server error number.
        /// </summary>
        public static bool TryConnection(string connectionString, bool showErrors)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                    connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                if (showErrors)
                {
                    SqlException sqlex = ex as SqlException;
                    string hint = string.Empty;
                    if (sqlex != null)
                        switch (sqlex.Errors[0].Number)
                        {
                            case 53: hint = "Check server name and try again.\n"; break;
                            case 4060: hint = "Check database name and try again.\n"; break;
                            case 18452: hint = "Cannot connect using windows credentials.\n"; break;
                            case 18456: hint = "Check login and password and try again.\n"; break;
                        }
                    ShowError("Unable to connect to server!\n" + hint + "Details:\n" + (sqlex != null ? sqlex.Errors[0].Message : ex.Message));
                }
                return false;
            }
        }

        /// <summary>
        /// True when the database holds no user objects; false also when it cannot be read.
        /// </summary>
        public static bool IsDatabaseEmpty(string connectionString, string databaseName)
        {
            try
            {
                return Count(connectionString, databaseName, "select count(*) from sys.objects where is_ms_shipped = 0") == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether a server login of this name exists; false also after an error has been shown.
        /// </summary>
        public static bool CheckIfLoginExists(string connectionString, string login)
        {
            try
            {
                return Count(connectionString, null, "select count(*) from sys.server_principals where name = @login", "@login", login) > 0;
            }
            catch (Exception ex)
            {
                ShowError("Unable to check login " + login + "\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The database user mapped to the login: an empty string when there is none, null after an
        /// error has been shown.
        /// </summary>
        public static string GetUserForLogin(string connectionString, string login, string databaseName)
        {
            try
            {
                using (SqlConnection connection = Open(connectionString, databaseName))
                using (SqlCommand command = Command(connection, @"select dp.name from sys.server_principals sp
                    join sys.database_principals dp on sp.sid = dp.sid where sp.name = @login", "@login", login))
                {
                    object result = command.ExecuteScalar();
                    return result == null || result is DBNull ? string.Empty : result.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError("Unable to get user for login " + login + "\n" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Whether the database has a user of this name; false also after an error has been shown.
        /// </summary>
        public static bool CheckIfUserExists(string connectionString, string user, string databaseName)
        {
            try
            {
                return Count(connectionString, databaseName, "select count(*) from sys.database_principals where name = @user", "@user", user) > 0;
            }
            catch (Exception ex)
            {
                ShowError("Unable to check user " + user + "\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 1 when the login has a licence row, 0 when not, -1 after an error has been shown.
        /// </summary>
        public static int CheckIfUserHasLicense(string connectionString, string login, string databaseName)
        {
            try
            {
                return Count(connectionString, databaseName, "select count(*) from licenses where [login] = @login", "@login", login) > 0 ? 1 : 0;
            }
            catch (Exception ex)
            {
                ShowError("Unable to check license of user " + login + "\n" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Whether the login is a server administrator (sysadmin); if not, or on error, a message is
        /// shown.
        /// </summary>
        public static bool IsUserAdmin(string connectionString, string login)
        {
            try
            {
                if (Count(connectionString, null, "select IS_SRVROLEMEMBER('sysadmin', @login)", "@login", login) == 1)
                    return true;
                ShowError("User " + login + " is not an administrator.\nTo create a repository please use an administrator account.");
            }
            catch (Exception ex)
            {
                ShowError("Unable to check rights of user " + login + "\n" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 0 when there is no such database, 1 when it holds a repository (its licenses table), 2 when
        /// it holds none, -1 after an error has been shown.
        /// </summary>
        public static int CheckIfRepositoryExists(string connectionString, string databaseName)
        {
            try
            {
                if (Count(connectionString, null, "select count(*) from sys.databases where name = @database", "@database", databaseName) == 0)
                    return 0;
                return Count(connectionString, databaseName, "select count(*) from sys.tables where name = 'licenses'") > 0 ? 1 : 2;
            }
            catch (Exception ex)
            {
                ShowError("Unable to check repository " + databaseName + "\n" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// The server's release year (2005, 2008...), read from @@VERSION; -1 after an error has been
        /// shown.
        /// </summary>
        public static int GetSQLServerVersion(string connectionString)
        {
            try
            {
                using (SqlConnection connection = Open(connectionString, null))
                using (SqlCommand command = Command(connection, "select @@VERSION"))
                {
                    string description = Convert.ToString(command.ExecuteScalar());
                    Match match = Regex.Match(description, @"^Microsoft SQL Server\s+([0-9]{4})", RegexOptions.IgnoreCase);
                    if (match.Success)
                        return int.Parse(match.Groups[1].Value);
                    ShowError("Unable to recognize server version:\n" + description);
                }
            }
            catch (Exception ex)
            {
                ShowError("Unable to get server version\n" + ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// The repository's version from its version table; after an error has been shown, version 0.0.
        /// </summary>
        public static RepositoryVersion GetRepositoryVersion(string connectionString)
        {
            RepositoryVersion version = new RepositoryVersion();
            try
            {
                using (SqlConnection connection = Open(connectionString, null))
                using (SqlCommand command = Command(connection, "select top 1 [version], [update] from [version]"))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read())
                    {
                        version.Version = Convert.ToInt32(reader[0]);
                        version.Update = Convert.ToInt32(reader[1]);
                    }
            }
            catch (Exception ex)
            {
                ShowError("Unable to get repository version\n" + ex.Message);
            }
            return version;
        }

        /// <summary>
        /// Number of users (members of the "users" role) in the repository; -1 after an error has
        /// been shown.
        /// </summary>
        public static int GetUsersCount(string connectionString, string databaseName)
        {
            try
            {
                return Count(connectionString, databaseName, @"select count(*) from sys.database_role_members rm
                    join sys.database_principals r on r.principal_id = rm.role_principal_id where r.name = 'users'");
            }
            catch (Exception ex)
            {
                ShowError("Unable to count users of repository " + databaseName + "\n" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Sets a new password for the login; false after an error has been shown.
        /// </summary>
        public static bool ChangeUserPassword(string connectionString, string login, string password)
        {
            try
            {
                using (SqlConnection connection = Open(connectionString, null))
                using (SqlCommand command = Command(connection, "exec sp_password @old = null, @new = @password, @loginame = @login",
                    "@login", login, "@password", password))
                    command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                ShowError("Unable to change password of user " + login + "\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sessions on the repository database, except this program's own.
        /// </summary>
        public static List<ConnectedUser> GetConnectedUsers(string connectionString, string databaseName, string host, string applicationName)
        {
            List<ConnectedUser> users = new List<ConnectedUser>();
            try
            {
                using (SqlConnection connection = Open(connectionString, null))
                using (SqlCommand command = Command(connection, @"select s.host_name, s.login_name, s.program_name from sys.dm_exec_sessions s
                    where s.database_id = db_id(@database) and isnull(s.program_name, '') <> @application",
                    "@database", databaseName, "@application", applicationName))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        users.Add(new ConnectedUser { Host = reader[0].ToString(), Login = reader[1].ToString(), Application = reader[2].ToString() });
            }
            catch (Exception ex)
            {
                ShowError("Unable to get users connected to " + databaseName + "\n" + ex.Message);
            }
            return users;
        }

        private static int Count(string connectionString, string databaseName, string query, params object[] parameters)
        {
            using (SqlConnection connection = Open(connectionString, databaseName))
            using (SqlCommand command = Command(connection, query, parameters))
            {
                object result = command.ExecuteScalar();
                return result == null || result is DBNull ? 0 : Convert.ToInt32(result);
            }
        }

        private static SqlConnection Open(string connectionString, string databaseName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            if (databaseName != null)
                builder.InitialCatalog = databaseName;
            SqlConnection connection = new SqlConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Parameters come as name, value pairs; a null value is sent as NULL.
        /// </summary>
        private static SqlCommand Command(SqlConnection connection, string query, params object[] parameters)
        {
            SqlCommand command = new SqlCommand(query, connection);
            for (int i = 0; i < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }

        private static void ShowError(string message)
        {
            CustomMessageBox.CustomMessageBoxForm.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
