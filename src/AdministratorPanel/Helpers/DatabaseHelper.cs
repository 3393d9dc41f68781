/*
 * Handles SQL Server work for license administration. It builds connection strings, creates server
 * logins and database users, adds, updates or deletes rows in the licenses table, and finds the
 * database user mapped to a login. Each method opens its own connection from the connection string
 * it is given, and the LicenseHelper checks are passed that string as well. Failures are mostly
 * shown in a message box and returned as false or null instead of thrown. Names and passwords
 * placed into dynamic DDL cannot be parameters, so they go through EscapeIdentifier or
 * EscapeLiteral first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using AdministratorPanel.DataClasses;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;
using CustomMessageBox;
using System.Windows.Forms;

namespace AdministratorPanel.Helpers
{
    public class DatabaseHelper
    {
        /// <summary>
        /// With domainUser set, Windows integrated security is used and login and password are
        /// ignored. ApplicationName is the executing assembly's name in both cases.
        /// </summary>
        public static string GetConnectionString(string server, string database, string login, string password, bool domainUser)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name; //this allows us to identify effects of our program
            builder.DataSource = server;
            builder.InitialCatalog = database;

            if (domainUser)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = login;
                builder.Password = password;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// There are three outcomes. An inactive license whose login already holds a license is
        /// deleted. A login with no license is inserted with the key argument while the count for
        /// that key is below maxLicenseCount. Every other case runs the update, which takes
        /// license.Key instead. For example, with maxLicenseCount 5 and 5 licenses already on the
        /// key, a new login falls into the update, matches no row, shows "Unable to update license"
        /// and returns false.
        /// </summary>
        public static bool UpdateLicenseInDatabase(string connectionString, LicenseDB license, string key, int maxLicenseCount)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // This connection serves only the insert or the update. RemoveUserFromDatabase and
                // the LicenseHelper checks open their own.
                conn.Open();

                if (!license.IsActive && LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login))
                    return RemoveUserFromDatabase(connectionString, license.Login);
                else
                {
                    if (!LicenseHelper.CheckIfUserHasLicense(connectionString, license.Login) && LicenseHelper.GetLicensesCount(connectionString, key) < maxLicenseCount)
                    {
                        try
                        {
                            string query = @"insert into licenses([login], user_name, [key]) values(
                                                @login, @name, @key)";
                            using (SqlCommand command = new SqlCommand(query, conn))
                            {
                                command.Parameters.AddWithValue("@login", license.Login);
                                command.Parameters.AddWithValue("@name", license.Name);
                                command.Parameters.AddWithValue("@key", key);
                                int result = command.ExecuteNonQuery();
                                // ExecuteNonQuery returns the number of rows affected, so 0 means
                                // nothing was inserted.
                                if (result < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to insert user", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomMessageBoxForm.Show("Unable to insert user\n" + ex.Message, "Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        try
                        {
                            string query = @"update licenses set
                                                [key] = @key,
                                                user_name = @name
                                                where [login] = @login";
                            using (SqlCommand command = new SqlCommand(query, conn))
                            {
                                command.Parameters.AddWithValue("@key", license.Key);
                                command.Parameters.AddWithValue("@name", license.Name);
                                command.Parameters.AddWithValue("@login", license.Login);
                                int result = command.ExecuteNonQuery();
                                // Zero rows means no licenses row exists for this login.
                                if (result < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to update license", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomMessageBoxForm.Show("Unable to update license\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }               
            // This is reached only after an insert or update that affected at least one row. The
            // delete path returns its own result earlier.
            return true;            
        }


        /// <summary>
        /// Rejects a login that already exists. Otherwise it creates the server login, switches to
        /// databaseName and creates a matching user. For an active license it also adds the user to
        /// the "users" role and inserts a licenses row. All of this runs in one transaction, so a
        /// failed statement leaves nothing behind. Only SqlException is caught here; other
        /// exceptions reach the caller.
        /// </summary>
        public static bool AddLicenseToDatabase(string connectionString, string databaseName, LicenseDB license)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                if (LicenseHelper.CheckIfUserExists(connectionString, license.Login))
                {
                    CustomMessageBoxForm.Show("User exists", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                
                using (SqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        // Identifiers go inside brackets and the password inside single quotes, so
                        // each is escaped for its own quoting. For example, login a]b becomes
                        // [a]]b].
                        sb.AppendFormat(@"create login [{0}] with password='{1}', default_database=[{2}]
                                                        use [{2}];
                                                        create user [{0}] for login [{0}];", EscapeIdentifier(license.Login), EscapeLiteral(license.Pass), EscapeIdentifier(databaseName));
                        if (license.IsActive)
                            sb.AppendFormat("exec sp_addrolemember @rolename = 'users', @membername = '{0}';", EscapeLiteral(license.Login));
                        using (SqlCommand command = new SqlCommand(sb.ToString(), conn))
                        {
                            command.Transaction = transaction;
                            command.ExecuteNonQuery();
                        }

                        if (license.IsActive)
                        {
                            string query = "insert into licenses([login], user_name, [key]) values(@login, @name, @key)";
                            using (SqlCommand command = new SqlCommand(query, conn))
                            {
                                command.Parameters.AddWithValue("@login", license.Login);
                                command.Parameters.AddWithValue("@name", license.Name);
                                command.Parameters.AddWithValue("@key", license.Key);
                                command.Transaction = transaction;
                                int result = command.ExecuteNonQuery();
                                if (result < 1)
                                {
                                    CustomMessageBoxForm.Show("Unable to insert user", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Returning before Commit disposes the transaction
                                    // uncommitted, which rolls back the login and user created
                                    // above.
                                    return false;
                                }
                            }
                        }
                        transaction.Commit();
                    }
                    catch (SqlException ex)
                    {
                        // Rolls back the DDL and the insert together before the error is shown.
                        transaction.Rollback();
                        CustomMessageBoxForm.Show("Unable to insert user\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }            
            return true;
        }

        /// <summary>
        /// Switches to databaseName and joins server principals to database principals on their
        /// sid. It returns the first mapped user name, or an empty string when the login has no
        /// user there. A null login is sent as DBNull, and since "= NULL" never matches, that also
        /// gives an empty string. Errors show a standard MessageBox and return null, so callers
        /// must tell null apart from empty.
        /// </summary>
        public static string GetUserForLogin(string connectionString, string login, string databaseName)
        {
            try
            {
                using (SqlConnection sql = new SqlConnection(connectionString))
                {
                    sql.Open();
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat(@"use [{0}]; SELECT dp.name FROM sys.server_principals sp
                    JOIN sys.database_principals dp ON (sp.sid = dp.sid)
                    WHERE sp.name = @login", EscapeIdentifier(databaseName));
                    using (SqlCommand command = new SqlCommand(query.ToString(), sql))
                    {
                        command.Parameters.AddWithValue("@login", (object)login ?? DBNull.Value);
                        using (SqlDataReader reader =  command.ExecuteReader())
                        {
                            if (reader.Read())
                                return reader[0].ToString();
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to get user for login " + login + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Deletes every licenses row for the login. If no row is removed it shows a message and
        /// returns false.
        /// </summary>
        private static bool RemoveUserFromDatabase(string connectionString, string login)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    string query = "delete from licenses where [login] = @user";
                    using (SqlCommand command = new SqlCommand(query, conn))
                    {
                        command.Parameters.AddWithValue("@user", login);
                        int result = command.ExecuteNonQuery();
                        if (result < 1)
                        {
                            CustomMessageBoxForm.Show("Unable to delete selected license", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Unable to delete selected user" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Doubles each ']' so the value stays inside a [bracketed] name. A null value returns
        /// null, which AppendFormat writes as empty text.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' string literal. A null value
        /// returns null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
