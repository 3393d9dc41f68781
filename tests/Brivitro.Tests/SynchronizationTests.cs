/*
 * Drives the connect-and-import window and the SynchronizeDatabase engine against real source
 * databases, then checks what lands in the repository. SQL Server sources are created fresh for
 * each test under a time-based name and imported through ConnectAndSynchForm. The test fills its
 * editors, clicks its buttons and pumps the message loop, while Ui.AnswerMessages answers and
 * collects any message boxes. Oracle tests read the HR schema, either through the window or by
 * calling SynchronizeDatabase directly in the order CountObjects, GetObjects, then the Get steps
 * for columns, relations, triggers and keys. Changes made to the shared HR schema are undone in
 * finally blocks, so the other tests see it as before.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Common.WaitFormCanceling;
using Brivitro.Data;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using Brivitro.Forms;
using Brivitro.TestSupport;
using Brivitro.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;
using SynchronizeState = Brivitro.Classes.SynchronizeStateEnum.SynchronizeState;

namespace Brivitro.Tests
{
    /// <summary>
    /// Connecting databases and importing their objects: a SQL Server source made through the SQL
    /// Server stand-in, and the Oracle stand-in's HR schema.
    /// </summary>
    [Collection("repository")]
    public class SynchronizationTests
    {
        /// <summary>
        /// Used only to run DDL on the HR schema around the Oracle tests.
        /// </summary>
        private const string Oracle = "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=15433))(CONNECT_DATA=(SERVICE_NAME=orcl)));User Id=hr;Password=hr";
        private readonly RepositoryFixture repository;

        public SynchronizationTests(RepositoryFixture repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// A new source database through the stand-in: customers (key on its second column, a unique
        /// code), orders (two-column key, a foreign key to customers), order_notes (a two-column
        /// foreign key to orders), a view, a function, a procedure and a trigger.
        /// </summary>
        private static string CreateSource()
        {
            // The name is built from the time of day down to milliseconds, so repeated runs and
            // tests each get a database of their own.
            string database = "src_" + DateTime.Now.ToString("HHmmssfff");
            // The database is created from master, and its objects are then created inside it.
            Source("master", "CREATE DATABASE " + database);
            // Statements run in order, so the tables exist before the view, function and trigger
            // that refer to them.
            Source(database,
                "CREATE TABLE customers (name nvarchar(50) NULL, id int NOT NULL PRIMARY KEY, code nvarchar(10) NOT NULL, CONSTRAINT uq_customers_code UNIQUE (code))",
                "CREATE TABLE orders (order_id int NOT NULL, line int NOT NULL, customer_id int NOT NULL REFERENCES customers (id), total decimal(10,2) NULL, CONSTRAINT pk_orders PRIMARY KEY (order_id, line))",
                "CREATE TABLE order_notes (note_id int NOT NULL PRIMARY KEY, order_id int NOT NULL, line int NOT NULL, note nvarchar(max) NULL, CONSTRAINT fk_notes_orders FOREIGN KEY (order_id, line) REFERENCES orders (order_id, line))",
                "CREATE VIEW customer_orders AS SELECT c.name, o.total FROM customers c JOIN orders o ON o.customer_id = c.id",
                "CREATE FUNCTION order_count(@customer int) RETURNS int AS BEGIN RETURN (SELECT count(*) FROM orders WHERE customer_id = @customer) END",
                "CREATE PROCEDURE add_customer @id int, @name nvarchar(50) AS INSERT INTO customers (id, code, name) VALUES (@id, 'C' + CAST(@id AS nvarchar(10)), @name)",
                "CREATE TRIGGER orders_check ON orders AFTER INSERT, UPDATE AS UPDATE orders SET total = 0 WHERE total < 0");
            return database;
        }

        private static void Source(string database, params string[] statements)
        {
            // Opens one administrator connection to the named database and runs each statement as
            // its own command.
            using (SqlConnection connection = new SqlConnection(RepositoryFixture.Admin + ";Initial Catalog=" + database))
            {
                connection.Open();
                foreach (string sql in statements)
                    using (SqlCommand command = new SqlCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
        }

        private int AddDatabase(DatabaseRow databaseRow)
        {
            // Insert fills in databaseRow.Id, and Value throws if it is still null.
            Assert.Equal(0, DB.database.Insert(databaseRow));
            return databaseRow.Id.Value;
        }

        /// <summary>
        /// Clicks a named button, then pumps pending window messages so the click's effects, any
        /// message box included, happen before returning.
        /// </summary>
        private static void Click(Control form, string button)
        {
            Ui.Find<SimpleButton>(form, button).PerformClick();
            Ui.Pump();
        }

        private static List<ObjectRow> Connect(ConnectAndSynchForm form)
        {
            // Connect must raise no message box.
            List<string> messages = Ui.AnswerMessages(() => Click(form, "connectButton"));
            Assert.Empty(messages);
            // The objects are read in the background, so the grid is read only after the form
            // stops being busy.
            Wait(form);
            return ((BindingList<ObjectRow>)Ui.Find<GridControl>(form, "objectsGridControl").DataSource).ToList();
        }

        /// <summary>
        /// Pumps messages until the form is idle or 60 seconds pass; on timeout the assertion fails
        /// the test instead of letting it hang.
        /// </summary>
        private static void Wait(ConnectAndSynchForm form)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (form.IsBusy && DateTime.Now < end)
                Ui.Pump();
            Assert.False(form.IsBusy);
        }

        private static ObjectRow Row(List<ObjectRow> rows, string name)
        {
            // Names are compared ignoring case; Single fails when there is no match or more than
            // one.
            return rows.Single(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private object Scalar(string sql)
        {
            return repository.Sql(sql);
        }

        [Fact]
        public void AddingASqlServerDatabaseChecksItsFieldsAndLogin()
        {
            string source = CreateSource();
            // A null database id opens the window for adding a new database.
            using (ConnectAndSynchForm form = new ConnectAndSynchForm(null, null))
            {
                int? added = null;
                // The window reports the stored database's id through AddDatabaseEvent, which is
                // read after closing.
                form.AddDatabaseEvent += (s, e) => added = ((IdEventArgs)e).DatabaseId;
                form.Show();
                Ui.Pump();
                // SQL Server, host, SQL Server authentication, login and a wrong password are
                // filled in, but no database name.
                Ui.Find<LookUpEdit>(form, "dbmsLookUpEdit").EditValue = "SQLSERVER";
                Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1";
                Ui.Find<LookUpEdit>(form, "authenticationLookUpEdit").EditValue = Authentication.sqlServerAuthentcationIndex;
                Ui.Find<TextEdit>(form, "sqlServerLoginTextEdit").Text = "sa";
                Ui.Find<TextEdit>(form, "sqlServerPasswordTextEdit").Text = "wrong";
                // With the database name empty, Connect only warns about required fields and never
                // reaches the server.
                Assert.Equal(new[] { "Required fields are not filled in." }, Ui.AnswerMessages(() => Click(form, "connectButton")));

                Ui.Find<TextEdit>(form, "databaseNameTextEdit").Text = source;
                // With every field filled, the wrong password gets the server's login-failed
                // message.
                Assert.Contains("Login failed", Ui.AnswerMessages(() => Click(form, "connectButton")).Single());

                Ui.Find<TextEdit>(form, "sqlServerPasswordTextEdit").Text = "Admin-Pass1";
                List<ObjectRow> rows = Connect(form);
                // Six objects: three tables, the view, the function and the procedure; the trigger
                // is not listed as an object.
                Assert.Equal(new[] { "add_customer", "customer_orders", "customers", "order_count", "order_notes", "orders" }, rows.Select(x => x.Name).OrderBy(x => x));
                // Everything is new to the repository and checked for import.
                Assert.True(rows.All(x => x.SynchronizeState == SynchronizeState.New && x.IsChecked));
                form.Close();
                Ui.Pump();
                // Closing the window leaves the database stored under the id the event reported.
                Assert.Equal(source, DB.database.GetDataById(added.Value)["name"]);
                // The password is kept only when "Save password" is ticked.
                Assert.Null(Scalar("select password from databases where database_id = " + added));
            }
        }

        /// <summary>
        /// Opens the window on a stored database and connects. check then sees the listed objects
        /// before anything is written, and the import must finish with no message box and the
        /// finished label. The returned rows are those listed before the import.
        /// </summary>
        private List<ObjectRow> Import(int databaseId, Action<List<ObjectRow>> check = null)
        {
            using (ConnectAndSynchForm form = new ConnectAndSynchForm(databaseId, null))
            {
                form.Show();
                Ui.Pump();
                List<ObjectRow> rows = Connect(form);
                if (check != null)
                    check(rows);
                Assert.Empty(Ui.AnswerMessages(() => { Click(form, "importButton"); Wait(form); }));
                Assert.Equal("Import finished.", Ui.Find<LabelControl>(form, "progressLabelControl").Text);
                form.Close();
                return rows;
            }
        }

        /// <summary>
        /// Reads one field of a column found by database, table name and column name.
        /// Convert.ToString gives an empty string for a database null or a missing row, which is
        /// why a non-key column reads as "".
        /// </summary>
        private string Column(int databaseId, string table, string column, string field)
        {
            return Convert.ToString(Scalar("select c." + field + " from columns c join tables t on t.table_id = c.table_id where t.database_id = "
                + databaseId + " and t.name = '" + table + "' and c.name = '" + column + "'"));
        }

        [Fact]
        public void ImportThenImportAgainAfterTheSourceChanged()
        {
            string source = CreateSource();
            // Stored without saving the password.
            int databaseId = AddDatabase(new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, source, source + "@127.0.0.1", "127.0.0.1", "sa", "Admin-Pass1", false, null));
            Import(databaseId);
            string where = " where database_id = " + databaseId;
            // Four rows in tables: the three tables and the view.
            Assert.Equal(4, Convert.ToInt32(Scalar("select count(*) from tables" + where)));
            // Functions are stored among procedures, told apart by object_type.
            Assert.Equal("FUNCTION", Scalar("select object_type from procedures" + where + " and name = 'order_count'"));
            Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from parameters p join procedures r on r.procedure_id = p.procedure_id"
                + where + " and r.name = 'add_customer' and p.name in ('id', 'name')")));
            // The trigger's flags follow AFTER INSERT, UPDATE: insert and update set, delete not.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from triggers t join tables o on o.table_id = t.table_id" + where
                + " and t.name = 'orders_check' and t.on_insert = 1 and t.on_update = 1 and t.on_delete = 0")));
            // customers' key is its second column, id, and it is still marked "P".
            Assert.Equal("P", Column(databaseId, "customers", "id", "constraint_type"));
            Assert.Equal("", Column(databaseId, "customers", "name", "constraint_type"));
            Assert.Equal("50", Column(databaseId, "customers", "name", "data_length"));
            // decimal(10,2) is stored with length "10,2".
            Assert.Equal("10,2", Column(databaseId, "orders", "total", "data_length"));
            Assert.Equal("uq_customers_code", Scalar("select u.name from unique_constraints u join tables t on t.table_id = u.table_id" + where
                + " and t.name = 'customers' and u.primary_key = 0"));
            // The primary key is also stored as a unique constraint, with primary_key = 1.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from unique_constraints u join tables t on t.table_id = u.table_id" + where
                + " and t.name = 'customers' and u.primary_key = 1")));
            // The two-column foreign key from order_notes to orders has two column pairs.
            Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from tables_relations_columns c join tables_relations r on r.table_relation_id = c.table_relation_id"
                + " where r.name = 'fk_notes_orders' and r.fk_table_id in (select table_id from tables" + where + ")")));

            // Written in the editor.
            int customersId = Convert.ToInt32(Scalar("select table_id from tables" + where + " and name = 'customers'"));
            // Title and description as written in the editor, to be checked after the second
            // import.
            Assert.Equal(0, DB.table.Update(customersId, "Customers", "Who buys.", null));
            Scalar("update columns set description = 'Full name.' where table_id = " + customersId + " and name = 'name'");

            // Three changes in the source: a new column, a dropped table and a new table.
            Source(source, "ALTER TABLE customers ADD email nvarchar(100) NULL", "DROP TABLE order_notes", "CREATE TABLE payments (payment_id int NOT NULL PRIMARY KEY)");
            Import(databaseId, rows =>
            {
                Assert.Equal(SynchronizeState.New, Row(rows, "payments").SynchronizeState);
                Assert.Equal(SynchronizeState.Updated, Row(rows, "customers").SynchronizeState);
                Assert.Equal(SynchronizeState.Deleted, Row(rows, "order_notes").SynchronizeState);
            });
            // The dropped table is kept and marked DELETED; the new table and the new column are
            // NEW.
            Assert.Equal("DELETED", Scalar("select status from tables" + where + " and name = 'order_notes'"));
            Assert.Equal("NEW", Scalar("select status from tables" + where + " and name = 'payments'"));
            Assert.Equal("NEW", Column(databaseId, "customers", "email", "status"));
            // What the editor wrote survives the second import.
            Assert.Equal("Who buys.", Scalar("select description from tables where table_id = " + customersId));
            Assert.Equal("Customers", Scalar("select title from tables where table_id = " + customersId));
            Assert.Equal("Full name.", Column(databaseId, "customers", "name", "description"));
        }

        [Fact]
        public void IgnoredObjectsAreLeftOutOfTheListAndTheImport()
        {
            string source = CreateSource();
            int databaseId = AddDatabase(new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, source, source, "127.0.0.1", "sa", "Admin-Pass1", false, null));
            using (ConnectAndSynchForm form = new ConnectAndSynchForm(databaseId, null))
            {
                form.Show();
                Ui.Pump();
                List<ObjectRow> rows = Connect(form);
                // Only order_notes is checked, so Ignore acts on it alone.
                rows.ForEach(x => x.IsChecked = x.Name == "order_notes");
                Click(form, "ignoreButton");
                GridControl grid = Ui.Find<GridControl>(form, "objectsGridControl");
                // Ignored objects drop out of the grid until Show ignored is ticked.
                Assert.DoesNotContain(((BindingList<ObjectRow>)grid.DataSource), x => x.Name == "order_notes");
                Ui.Find<CheckEdit>(form, "showIgnoredCheckEdit").Checked = true;
                Ui.Pump();
                Assert.True(Row(((BindingList<ObjectRow>)grid.DataSource).ToList(), "order_notes").IsIgnored);

                // Checking every row again, order_notes included, still leaves it out of the
                // import.
                rows.ForEach(x => x.IsChecked = true);
                Assert.Empty(Ui.AnswerMessages(() => { Click(form, "importButton"); Wait(form); }));
                form.Close();
            }
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from ignored_objects where database_id = " + databaseId + " and name = 'order_notes'")));
            // Five objects in total: the six listed less order_notes.
            Assert.Equal(5, Convert.ToInt32(Scalar("select (select count(*) from tables where database_id = " + databaseId + ") + (select count(*) from procedures where database_id = " + databaseId + ")")));
        }

        /// <summary>
        /// The window's Cancel sets the run's Locker; here it is set as the first object is reported.
        /// </summary>
        [Fact]
        public void CancelingStopsARunningImport()
        {
            string source = CreateSource();
            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, source, source, "127.0.0.1", "sa", "Admin-Pass1", false, null);
            int databaseId = AddDatabase(databaseRow);
            // The Locker is the flag the run checks to stop.
            SynchronizeParameters parameters = new SynchronizeParameters { databaseRow = databaseRow, dbSynchLocker = new Locker() };
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            BackgroundWorkerManager manager = new BackgroundWorkerManager(worker);
            SynchronizeDatabase synchronizer = SynchronizeDatabase.Create(parameters);
            // Counting and reading the source objects must succeed before they are synchronized.
            Assert.True(synchronizer.CountObjects(manager) && synchronizer.GetObjects(manager));
            // Progress reports carry a list of strings. Once it holds more than one entry the run
            // is canceled, and |= keeps it canceled on every later report.
            worker.ProgressChanged += (s, e) => parameters.dbSynchLocker.IsCanceled |= ((List<string>)e.UserState).Count > 1;

            // SynchronizeObjects returns false when the run was canceled.
            Assert.False(synchronizer.SynchronizeObjects(manager));
            // Only one object was stored before the cancel took effect, and no columns were
            // written for it.
            Assert.Equal(1, Convert.ToInt32(Scalar("select (select count(*) from tables where database_id = " + databaseId + ") + (select count(*) from procedures where database_id = " + databaseId + ")")));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from columns where table_id in (select table_id from tables where database_id = " + databaseId + ")")));
        }

        /// <summary>
        /// Adds the schema to the repository and reads its objects, as the import window does.
        /// </summary>
        private SynchronizeDatabase ReadOracle(DatabaseRow databaseRow)
        {
            AddDatabase(databaseRow);
            SynchronizeDatabase synchronizer = SynchronizeDatabase.Create(new SynchronizeParameters { databaseRow = databaseRow, dbSynchLocker = new Locker() });
            BackgroundWorkerManager manager = new BackgroundWorkerManager(new BackgroundWorker { WorkerReportsProgress = true });
            // && stops at the first step that fails, and GetObjects needs the counts CountObjects
            // gathered.
            Assert.True(synchronizer.CountObjects(manager) && synchronizer.GetObjects(manager));
            return synchronizer;
        }

        /// <summary>
        /// The Oracle stand-in's HR schema: 5 tables, a view, a function and a procedure.
        /// </summary>
        [Fact]
        public void OracleSchemaIsReadWithItsKeysRelationsTriggersAndSources()
        {
            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.Oracle, "hr", "hr", "127.0.0.1", "hr", "hr", "15433", "orcl", null, false);
            SynchronizeDatabase synchronizer = ReadOracle(databaseRow);
            // GetVersion queries the server and reports Oracle.
            Assert.Equal(DatabaseTypeEnum.DatabasetType.Oracle, databaseRow.GetVersion());
            // Counters are summed by type: 1 function, 1 procedure, 5 tables and 1 view.
            Assert.Equal(new[] { 1, 1, 5, 1 }, new[] { ObjectTypeEnum.ObjectType.Function, ObjectTypeEnum.ObjectType.Procedure, ObjectTypeEnum.ObjectType.Table,
                ObjectTypeEnum.ObjectType.View }.Select(t => synchronizer.ObjectsCounter.Where(x => x.ObjectType == t).Sum(x => x.Counter)));
            // tableRows holds all 8 objects, including the procedure whose source text is in
            // Definition.
            Assert.Equal(8, databaseRow.tableRows.Count);
            Assert.Contains("INSERT INTO job_history", Row(databaseRow.tableRows.ToList(), "ADD_JOB_HISTORY").Definition);

            // Each read step returns true on success and fills its own list on the synchronizer.
            Assert.True(synchronizer.GetColumns() && synchronizer.GetRelations() && synchronizer.GetTriggers() && synchronizer.GetUniqueConstraints());
            // JOB_HISTORY's key spans two columns, and both are marked as key.
            Assert.Equal(new[] { "EMPLOYEE_ID", "START_DATE" }, synchronizer.ColumnRows.Where(x => x.TableName == "JOB_HISTORY" && x.IsPk).Select(x => x.Name).OrderBy(x => x));
            RelationRow relation = synchronizer.RelationRows.Single(x => x.Name == "JNOTE_JHIST_FK");
            // Both columns of the two-column foreign key are read, at ordinal positions 1 and 2.
            Assert.Equal(new[] { 1, 2 }, relation.Columns.Select(x => x.OrdinalPosition).OrderBy(x => x));
            Assert.Contains("add_job_history", synchronizer.TriggerRows.Single(x => x.Name == "UPDATE_JOB_HISTORY").Definition);
            // The primary key is read among the unique constraints and flagged IsPK.
            Assert.True(synchronizer.UniqueConstraintRows.Single(x => x.Name == "JHIST_ID_PK").IsPK);
        }

        /// <summary>
        /// A filter on table names: the table is dated by its newest unique index whatever the
        /// index's name, and the relation reaching it from another table is read.
        /// </summary>
        [Fact]
        public void AFilteredOracleReadDatesATableByItsIndexesAndKeepsTheRelationsReachingIt()
        {
            DatabaseRow all = new DatabaseRow(DatabaseTypeEnum.DatabasetType.Oracle, "hr", "hr", "127.0.0.1", "hr", "hr", "15433", "orcl", null, false);
            DatabaseRow regions = new DatabaseRow(DatabaseTypeEnum.DatabasetType.Oracle, "hr", "hr", "127.0.0.1", "hr", "hr", "15433", "orcl", null, false) { Filter = "REGIONS" };
            // Waits just over a second, so the index created next is dated later than anything
            // already in the schema when dates are compared to the second.
            System.Threading.Thread.Sleep(1100);
            // A function-based unique index, which becomes REGIONS' newest index and so sets the
            // date the table gets.
            OracleDdl("CREATE UNIQUE INDEX reg_name_lower_uk ON regions (lower(region_name))");
            try
            {
                // The unfiltered read gives the reference date for REGIONS.
                ReadOracle(all);
                SynchronizeDatabase synchronizer = ReadOracle(regions);
                Assert.True(synchronizer.GetRelations());
                // The filter leaves REGIONS as the only object read.
                Assert.Equal("REGIONS", regions.tableRows.Single().Name);
                Assert.Equal(Row(all.tableRows.ToList(), "REGIONS").ModifyDate, regions.tableRows.Single().ModifyDate);
                // DEPT_REG_FK belongs to DEPARTMENTS, which is outside the filter, yet it is read
                // because it points at REGIONS.
                Assert.Equal("DEPARTMENTS", synchronizer.RelationRows.Single(x => x.Name == "DEPT_REG_FK").FKTable);
            }
            finally
            {
                // Dropped even when an assertion fails, so later tests see HR without it.
                OracleDdl("DROP INDEX reg_name_lower_uk");
            }
        }

        /// <summary>
        /// Runs one DDL statement on the HR schema over its own connection, closing the reader at
        /// once.
        /// </summary>
        private static void OracleDdl(string sql)
        {
            using (OracleConnection connection = new OracleConnection(Oracle))
            {
                connection.Open();
                new OracleCommand(sql, connection).ExecuteReader().Close();
            }
        }

        [Fact]
        public void AddingAnOracleSchemaThenImportingItTwice()
        {
            int? databaseId = null;
            using (ConnectAndSynchForm form = new ConnectAndSynchForm(null, null))
            {
                form.AddDatabaseEvent += (s, e) => databaseId = ((IdEventArgs)e).DatabaseId;
                form.Show();
                Ui.Pump();
                Ui.Find<LookUpEdit>(form, "dbmsLookUpEdit").EditValue = "ORACLE";
                Ui.Find<TextEdit>(form, "hostTextEdit").Text = "127.0.0.1";
                Ui.Find<TextEdit>(form, "serviceNameTextEdit").Text = "orcl";
                Ui.Find<TextEdit>(form, "oracleLoginTextEdit").Text = "hr";
                Ui.Find<TextEdit>(form, "oraclePasswordTextEdit").Text = "wrong";
                // The port is still empty, so only the required-fields warning appears.
                Assert.Equal(new[] { "Required fields are not filled in." }, Ui.AnswerMessages(() => Click(form, "connectButton")));
                Ui.Find<TextEdit>(form, "portTextEdit").Text = "15433";
                // With the port set, the wrong password gets a message mentioning the password.
                Assert.Contains("password", Ui.AnswerMessages(() => Click(form, "connectButton")).Single());
                Ui.Find<TextEdit>(form, "oraclePasswordTextEdit").Text = "hr";
                // Save password is ticked, so the stored database keeps the password; the second
                // import below connects from the stored row alone.
                Ui.Find<CheckEdit>(form, "oracleSavePasswordCheckEdit").Checked = true;
                // Eight objects, as in the direct read above.
                Assert.Equal(8, Connect(form).Count);
                Assert.Empty(Ui.AnswerMessages(() => { Click(form, "importButton"); Wait(form); }));
                Assert.Equal("Import finished.", Ui.Find<LabelControl>(form, "progressLabelControl").Text);
                form.Close();
            }
            string where = " where database_id = " + databaseId;
            // Six rows in tables: five tables and the view, since the function and procedure go to
            // procedures.
            Assert.Equal(6, Convert.ToInt32(Scalar("select count(*) from tables" + where)));
            Assert.Equal("P", Column(databaseId.Value, "REGIONS", "REGION_ID", "constraint_type"));
            // NUMBER(8,2) is stored with length "8,2".
            Assert.Equal("8,2", Column(databaseId.Value, "EMPLOYEES", "SALARY", "data_length"));
            // Column comments in HR arrive as descriptions.
            Assert.Equal("Monthly salary.", Column(databaseId.Value, "EMPLOYEES", "SALARY", "description"));

            // Only REGIONS changes, so DEPARTMENTS must read as synchronized.
            OracleDdl("ALTER TABLE regions ADD region_code varchar(5)");
            try
            {
                Import(databaseId.Value, rows =>
                {
                    Assert.Equal(SynchronizeState.Updated, Row(rows, "REGIONS").SynchronizeState);
                    Assert.Equal(SynchronizeState.Synchronized, Row(rows, "DEPARTMENTS").SynchronizeState);
                });
            }
            finally
            {
                // Dropped again even when an assertion fails, so HR stays as the other tests
                // expect.
                OracleDdl("ALTER TABLE regions DROP COLUMN region_code");
            }
            // The repository keeps the column the second import added, although the source column
            // is gone again.
            Assert.Equal("NEW", Column(databaseId.Value, "REGIONS", "REGION_CODE", "status"));
        }
    }
}
