/*
 * Builds a repository database by running the repository creation script over one connection, then
 * tests DatabaseHelper's and LicenseHelper's SQL and the users window against it.
 * StandInRepository is a class fixture here and the base of JobRepository, so each test class gets
 * one database built once. Each test instance has its own login name, and AddUser gives it a name
 * and password containing a quote and a bracket to exercise quoting. Connection failures are told
 * apart by SQL Server error number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using AdministratorPanel.DataClasses;
using AdministratorPanel.Helpers;
using Brivitro.TestSupport;
using DevExpress.XtraGrid;
using Xunit;

namespace AdministratorPanel.Tests
{
    /// <summary>
    /// A repository on the SQL Server stand-in (stubs/SqlServer), made as RepositoryCreator makes it:
    /// CREATE DATABASE, USE, then the batches of create_repository.sql split on GO lines.
    /// </summary>
    public class StandInRepository
    {
        /// <summary>
        /// Named from the time of day down to milliseconds: 14:03:07.125 gives ap_test_140307125.
        /// </summary>
        public readonly string Database = "ap_test_" + DateTime.Now.ToString("HHmmssfff");
        public readonly string ConnectionString;

        public StandInRepository()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until one contains src/RepositoryCreator. At
            // the drive root GetDirectoryName returns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "src/RepositoryCreator")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The first two batches create the database and switch into it, so the script's
            // batches then run in the new database.
            List<string> batches = new List<string> { "USE [master]\nCREATE DATABASE [" + Database + "]\n", "USE [" + Database + "]\n" };
            StringBuilder batch = new StringBuilder();
            foreach (string line in File.ReadAllLines(Path.Combine(root, "src/RepositoryCreator/Scripts/create_repository.sql")))
            {
                // Only a line that is exactly GO splits batches; any text after the last GO is
                // never added and never runs.
                if (line.Equals("GO"))
                {
                    batches.Add(batch.ToString());
                    batch.Clear();
                }
                else
                    batch.AppendLine(line);
            }
            // All batches run on one connection, so USE carries over from one batch to the next.
            using (SqlConnection connection = new SqlConnection("Data Source=127.0.0.1;User ID=sa;Password=Admin-Pass1"))
            {
                connection.Open();
                foreach (string sql in batches)
                    using (SqlCommand command = new SqlCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
            ConnectionString = DatabaseHelper.GetConnectionString("127.0.0.1", Database, "sa", "Admin-Pass1", false);
        }
    }

    /// <summary>
    /// The administrator console's SQL through its own classes, against the SQL Server stand-in.
    /// </summary>
    public class SqlServerStandInTests : IClassFixture<StandInRepository>
    {
        private readonly StandInRepository repository;
        /// <summary>
        /// "ap" plus 10 hex digits, fresh for each test instance, so the tests never share a login.
        /// </summary>
        private readonly string login = "ap" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public SqlServerStandInTests(StandInRepository repository)
        {
            this.repository = repository;
        }

        private static SqlException OpenFails(string connectionString)
        {
            // Assert.Throws returns the exception, letting callers check its Number.
            return Assert.Throws<SqlException>(() => { using (SqlConnection connection = new SqlConnection(connectionString)) connection.Open(); });
        }

        private LicenseDB AddUser(string key)
        {
            // The quote in the name and the quote and bracket in the password must survive the
            // helpers' SQL.
            LicenseDB license = new LicenseDB(login, "Ann O'Neil", "pa'ss]word", key, true, true, false);
            Assert.True(DatabaseHelper.AddLicenseToDatabase(repository.ConnectionString, repository.Database, license));
            return license;
        }

        [Fact]
        public void LoginCheckAcceptsTheAdministratorAndRefusesAWrongPasswordOrDatabase()
        {
            using (SqlConnection connection = new SqlConnection(repository.ConnectionString))
                connection.Open();
            Assert.True(LicenseHelper.IsUserAdmin(repository.ConnectionString, "sa"));

            // 18456 is SQL Server's failed-login error and 4060 its error for a database that
            // can't be opened.
            Assert.Equal(18456, OpenFails(DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, "sa", "wrong", false)).Number);
            Assert.Equal(4060, OpenFails(DatabaseHelper.GetConnectionString("127.0.0.1", "no_such_repository", "sa", "Admin-Pass1", false)).Number);
        }

        [Fact]
        public void AddedUserHasLoginDatabaseUserRoleAndLicence()
        {
            AddUser("KEY-A");

            Assert.Equal(login, DatabaseHelper.GetUserForLogin(repository.ConnectionString, login, repository.Database));
            Assert.True(LicenseHelper.IsUserActive(repository.ConnectionString, login, repository.Database));
            Assert.False(LicenseHelper.IsUserAdmin(repository.ConnectionString, login));
            // Exactly one licence carries the key just used.
            Assert.Equal(1, LicenseHelper.GetLicensesCount(repository.ConnectionString, "KEY-A"));

            // The new login signs in with its own password and, through the users role, reads its licence.
            string own = DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, login, "pa'ss]word", false);
            using (SqlConnection connection = new SqlConnection(own))
            using (SqlCommand command = new SqlCommand("select user_name from licenses where [login] = @login", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@login", login);
                // Reading the name back through the new login's own connection shows the quote was
                // stored intact.
                Assert.Equal("Ann O'Neil", command.ExecuteScalar());
            }
            // A truncated password is refused, so the full password with its quote and bracket was
            // stored as given.
            Assert.Equal(18456, OpenFails(DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, login, "pa'ss", false)).Number);
        }

        [Fact]
        public void UsersWindowListsLoginsWithTheirLicences()
        {
            AddUser("KEY-B");

            using (MainForm form = new MainForm(repository.ConnectionString, repository.Database))
            {
                form.Show();
                Ui.Pump();
                BindingList<LicenseDB> rows = (BindingList<LicenseDB>)Ui.Find<GridControl>(form, "usersGrid").DataSource;
                LicenseDB row = rows.Single(x => x.Login == login);
                Assert.Equal("KEY-B", row.Key);
                Assert.Equal("Ann O'Neil", row.Name);
                Assert.True(row.IsActive);
                // The administrator login is listed too, but as inactive.
                Assert.False(rows.Single(x => x.Login == "sa").IsActive);
                // A record of the same login is the same user, in a set too.
                Assert.Contains(new LicenseDB(login, "Ann", null, null, false, false, false), new HashSet<LicenseDB>(rows));
            }
        }

        [Fact]
        public void LicenceIsUpdatedAndDeactivationRemovesItAndTheRole()
        {
            LicenseDB license = AddUser("KEY-C");
            // The key is changed on the record first; the update then moves the licence from the
            // old key to the new one.
            license.Key = "KEY-D";
            Assert.True(DatabaseHelper.UpdateLicenseInDatabase(repository.ConnectionString, license, "KEY-D", 5));
            Assert.Equal(0, LicenseHelper.GetLicensesCount(repository.ConnectionString, "KEY-C"));
            Assert.Equal(1, LicenseHelper.GetLicensesCount(repository.ConnectionString, "KEY-D"));

            license.IsActive = false;
            // Deactivation takes both steps: the licence update and then ActivateUser with false,
            // after which the licence and the active state are gone.
            Assert.True(DatabaseHelper.UpdateLicenseInDatabase(repository.ConnectionString, license, "KEY-D", 5));
            Assert.True(LicenseHelper.ActivateUser(repository.ConnectionString, repository.Database, login, false));
            Assert.False(LicenseHelper.CheckIfUserHasLicense(repository.ConnectionString, login));
            Assert.False(LicenseHelper.IsUserActive(repository.ConnectionString, login, repository.Database));
        }

        [Fact]
        public void FailedAddRollsTheLoginBack()
        {
            // A 300-character name is expected to make the licence insert fail after the login has
            // been created.
            LicenseDB license = new LicenseDB(login, new string('n', 300), "secret", "KEY-E", true, true, false);
            // Starts true so the assertion shows the call itself returned false.
            bool added = true;

            List<string> messages = Ui.AnswerMessages(() => added = DatabaseHelper.AddLicenseToDatabase(repository.ConnectionString, repository.Database, license));

            Assert.False(added);
            Assert.StartsWith("Unable to insert user", messages.Single());
            // After the failure the login no longer exists and cannot sign in with its password.
            Assert.False(LicenseHelper.CheckIfUserExists(repository.ConnectionString, login));
            Assert.Equal(18456, OpenFails(DatabaseHelper.GetConnectionString("127.0.0.1", repository.Database, login, "secret", false)).Number);
        }
    }
}
