using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CustomMessageBox;

namespace AdministratorPanel.Helpers
{
    /// <summary>
    /// Licences and Brivitro users: a Brivitro user is a login whose database user is a member of the
    /// repository's "users" role; licences are the rows of the licenses table.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>
        /// Whether the login is a server administrator (sysadmin). Connection errors are left to the
        /// caller.
        /// </summary>
        public static bool IsUserAdmin(string connectionString, string login)
        {
            return ExecuteScalar(connectionString, null, "select IS_SRVROLEMEMBER('sysadmin', @login)", "@login", login) == 1;
        }

        /// <summary>
        /// Whether the login's database user is in the "users" role. Errors are left to the caller.
        /// </summary>
        public static bool IsUserActive(string connectionString, string login, string databaseName)
        {
            return ExecuteScalar(connectionString, databaseName,
                @"select count(*) from sys.database_role_members rm
                    join sys.database_principals r on r.principal_id = rm.role_principal_id
                    join sys.database_principals u on u.principal_id = rm.member_principal_id
                    join sys.server_principals sp on sp.sid = u.sid
                  where r.name = 'users' and sp.name = @login", "@login", login) > 0;
        }

        /// <summary>
        /// A key is valid when it can be read.
        /// </summary>
        public static bool IsKeyValid(string key)
        {
            try
            {
                new LicenseKey(key);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Number of licence rows holding the key.
        /// </summary>
        public static int GetLicensesCount(string connectionString, string key)
        {
            return ExecuteScalar(connectionString, null, "select count(*) from licenses where [key] = @key", "@key", key);
        }

        /// <summary>
        /// Adds the login's database user to the "users" role (creating the user when the login has
        /// none) or removes it. Failures show a message and return false.
        /// </summary>
        public static bool ActivateUser(string connectionString, string databaseName, string login, bool isActive)
        {
            string user = DatabaseHelper.GetUserForLogin(connectionString, login, databaseName);
            if (user == null)
                return false;
            try
            {
                if (isActive)
                {
                    if (user.Length == 0)
                    {
                        Execute(connectionString, databaseName, "exec sp_grantdbaccess @loginame = @login", "@login", login);
                        user = login;
                    }
                    Execute(connectionString, databaseName, "exec sp_addrolemember @rolename = 'users', @membername = @user", "@user", user);
                }
                else if (user.Length > 0 && IsUserActive(connectionString, login, databaseName))
                    Execute(connectionString, databaseName, "exec sp_droprolemember @rolename = 'users', @membername = @user", "@user", user);
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to change access of user " + login + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Sets a new password for the server login. Failures show a message and return false.
        /// </summary>
        public static bool ChangeUserPassword(string connectionString, string login, string newPassword)
        {
            try
            {
                Execute(connectionString, null, "exec sp_password @old = null, @new = @password, @loginame = @login",
                    "@login", login, "@password", newPassword);
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to change password of user " + login + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Whether the login has a licence row. Failures show a message and return false.
        /// </summary>
        public static bool CheckIfUserHasLicense(string connectionString, string login)
        {
            try
            {
                return ExecuteScalar(connectionString, null, "select count(*) from licenses where [login] = @login", "@login", login) > 0;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to read license of user " + login + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Whether a server login of this name exists. Failures show a message and return false.
        /// </summary>
        public static bool CheckIfUserExists(string connectionString, string login)
        {
            try
            {
                return ExecuteScalar(connectionString, null, "select count(*) from sys.server_principals where name = @login", "@login", login) > 0;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to check user " + login + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Runs a query on the given database (or the connection's own when null) and returns its
        /// first value as an int, 0 when it is null.
        /// </summary>
        private static int ExecuteScalar(string connectionString, string databaseName, string query, params object[] parameters)
        {
            using (SqlConnection connection = Open(connectionString, databaseName))
            using (SqlCommand command = CreateCommand(connection, query, parameters))
            {
                object result = command.ExecuteScalar();
                return result == null || result is DBNull ? 0 : Convert.ToInt32(result);
            }
        }

        private static void Execute(string connectionString, string databaseName, string query, params object[] parameters)
        {
            using (SqlConnection connection = Open(connectionString, databaseName))
            using (SqlCommand command = CreateCommand(connection, query, parameters))
                command.ExecuteNonQuery();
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
        private static SqlCommand CreateCommand(SqlConnection connection, string query, object[] parameters)
        {
            SqlCommand command = new SqlCommand(query, connection);
            for (int i = 0; i < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }
    }
}
