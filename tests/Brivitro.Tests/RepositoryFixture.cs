using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brivitro.Tests
{
    [CollectionDefinition("repository")]
    public class RepositoryCollection : ICollectionFixture<RepositoryFixture> { }

    /// <summary>
    /// A new repository on the SQL Server stand-in, made as RepositoryCreator makes it: CREATE
    /// DATABASE, USE, then the batches of Scripts\create_repository.sql split on GO lines. The
    /// editor's connection setting points at it before the DB classes are first touched, and the
    /// licence tier is set as after a login.
    /// </summary>
    public class RepositoryFixture
    {
        public const string Admin = "Data Source=127.0.0.1;User ID=sa;Password=Admin-Pass1";
        public readonly string Database = "brivitro_test_" + DateTime.Now.ToString("HHmmssfff");
        public readonly int DatabaseId;

        public RepositoryFixture()
        {
            List<string> batches = new List<string> { "USE [master]\nCREATE DATABASE [" + Database + "]\n", "USE [" + Database + "]\n" };
            StringBuilder batch = new StringBuilder();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "create_repository.sql")))
            {
                if (line.Equals("GO"))
                {
                    batches.Add(batch.ToString());
                    batch.Clear();
                }
                else
                    batch.AppendLine(line);
            }
            using (SqlConnection connection = new SqlConnection(Admin))
            {
                connection.Open();
                foreach (string sql in batches)
                    using (SqlCommand command = new SqlCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
            Settings.Default.MetadataConnection = Admin + ";Initial Catalog=" + Database;
            Licence.SetFunctionality(LicenseTypeEnum.LicenseType.PRO);

            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, "shop", "shop@dbhost", "dbhost", "reader", "secret", false, null);
            Assert.Empty(MessageBoxes.During(() => Assert.Equal(0, DB.database.Insert(databaseRow))));
            DatabaseId = databaseRow.Id.Value;
        }

        /// <summary>
        /// Runs SQL on the repository: the first value of its first row, or null.
        /// </summary>
        public object Sql(string sql)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.MetadataConnection))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    object value = command.ExecuteScalar();
                    return value is DBNull ? null : value;
                }
            }
        }

        /// <summary>
        /// Adds a table, view, procedure or function as synchronization would; returns its id.
        /// </summary>
        public int AddObject(string table, string name, string objectType)
        {
            Sql("insert into " + table + " (database_id, [schema], name, object_type, status) values (" + DatabaseId + ", 'dbo', '" + name + "', '" + objectType + "', 'NEW')");
            string key = table == "tables" ? "table_id" : "procedure_id";
            return Convert.ToInt32(Sql("select " + key + " from " + table + " where database_id = " + DatabaseId + " and name = '" + name + "'"));
        }
    }

    /// <summary>
    /// Closes every message box the code shows during an action, from a timer ticking in the box's
    /// own modal loop, and keeps the text of each.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> During(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "CustomMessageBoxForm").ToList())
                    {
                        shown.Add(Texts(form));
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private static string Texts(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
        }
    }
}
