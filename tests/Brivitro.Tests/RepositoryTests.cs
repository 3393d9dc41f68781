/*
 * Exercises the repository's data-access layer, meaning the DB adapters and the documentation
 * readers, against the shared repository database that RepositoryFixture supplies to every class
 * in the "repository" collection. A typical test first registers objects through the fixture's
 * AddObject, then loads source rows into ConvertingToTables and passes its tables to a Synchronize
 * call. It then edits the stored rows as the editor does, and checks both what the adapters read
 * back and what ColumnDoc, ParameterDoc, RelationsDoc and the other Doc classes output. Nothing
 * here clears the database between tests, so each test uses its own object names. Errors that
 * would appear in message boxes are collected by MessageBoxes.During and checked as text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Brivitro.Classes;
using Brivitro.Classes.Documentation;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.MenuTree;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;
using Xunit;

namespace Brivitro.Tests
{
    /// <summary>
    /// The class has no IClassFixture, so xUnit supplies RepositoryFixture through this collection.
    /// Every class in the collection therefore shares one fixture instance, and classes of one
    /// collection never run in parallel with each other.
    /// </summary>
    [Collection("repository")]
    public class RepositoryTests
    {
        /// <summary>
        /// Shared by all tests in the collection. Rows the tests add stay in it, which is why
        /// counts below are checked against direct queries or scoped by table id.
        /// </summary>
        private readonly RepositoryFixture repository;

        public RepositoryTests(RepositoryFixture repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Synchronizes source columns of table dbo.&lt;table&gt; in the fixture's database. The
        /// rows are first loaded into ConvertingToTables.Columns, which is the table shape
        /// DB.column.Synchronize takes. The result is passed through unchanged: 0 on success, and
        /// -1 when the table is not in the repository, as the second test checks.
        /// </summary>
        private int Synchronized(string table, params ColumnRow[] columns)
        {
            ConvertingToTables tables = new ConvertingToTables();
            tables.ReloadColumnsTable(columns);
            return DB.column.Synchronize(tables.Columns, table, "dbo", repository.DatabaseId);
        }

        /// <summary>
        /// Builds one source column, always nullable. length is the raw length text, for example
        /// "50", and constraintType is "P" for a primary-key column or "F" for a foreign-key
        /// column, as used in these tests.
        /// </summary>
        private static ColumnRow Column(string name, int position, string type, string length = null, string constraintType = null)
        {
            return new ColumnRow { Name = name, Position = position, DataType = type, DataLength = length, ConstraintType = constraintType, Nullable = true };
        }

        /// <summary>
        /// Finds a stored column's id by its name within one table. Single throws when the name is
        /// missing or appears twice, so a wrong setup fails here rather than later in the relation
        /// code.
        /// </summary>
        private int ColumnId(int tableId, string name)
        {
            return DB.column.GetDataByTable(tableId).Cast<DataRowView>().Where(x => (string)x["name"] == name).Select(x => Convert.ToInt32(x["column_id"])).Single();
        }

        [Fact]
        public void ColumnsSynchronizeThenEditThenRemoveDeleted()
        {
            // The table must already be registered, because column synchronization finds it by
            // name and schema, not by id.
            int tableId = repository.AddObject("tables", "customers", "TABLE");
            // Three source columns go into an empty table; the first is the primary key.
            Assert.Equal(0, Synchronized("customers", Column("id", 1, "int", null, "P"), Column("name", 2, "nvarchar", "50"), Column("fax", 3, "nvarchar", "20")));

            // GetDataByTable returns a view, and its Table is the underlying DataTable, which is
            // edited in place and handed back to Update.
            DataTable columns = DB.column.GetDataByTable(tableId).Table;
            Assert.Equal(new[] { "id", "name", "fax" }, columns.Rows.Cast<DataRow>().Select(x => (string)x["name"]));
            // datatypeLen joins type and length, so "nvarchar" with "50" reads as "nvarchar(50)".
            Assert.Equal("nvarchar(50)", columns.Rows[1]["datatypeLen"]);
            // Index 1 is "name", because the rows come back in position order, as asserted just
            // above.
            columns.Rows[1]["title"] = "Customer name";
            columns.Rows[1]["description"] = "Full name";
            // Update writes the title and description set on the row; 0 means success.
            Assert.Equal(0, DB.column.Update(columns));

            // The source drops "fax": it stays, marked deleted, out of the documentation; the
            // description written in the editor is kept.
            Assert.Equal(0, Synchronized("customers", Column("id", 1, "int", null, "P"), Column("name", 2, "nvarchar", "100")));
            // Looked up by name, not by index, since the deleted fax row is still among the rows.
            DataRowView name = DB.column.GetDataByTable(tableId).Cast<DataRowView>().Single(x => (string)x["name"] == "name");
            Assert.Equal("Full name", name["description"]);
            // The length follows the source, 50 becoming 100, in the same synchronization that
            // keeps the description.
            Assert.Equal("nvarchar(100)", name["datatypeLen"]);
            // Index 2 is still fax, and ColumnRow maps its stored status to
            // SynchronizeState.Deleted.
            Assert.Equal(SynchronizeStateEnum.SynchronizeState.Deleted, new ColumnRow(DB.column.GetDataByTable(tableId)[2]).Status);
            // ColumnDoc leaves out the deleted column and adds the title in parentheses, so "name"
            // with title "Customer name" becomes "name (Customer name)". The untitled "id" stays
            // bare.
            BindingList<ColumnDoc> documented = ColumnDoc.GetColumns(tableId);
            Assert.Equal(new[] { "id", "name (Customer name)" }, documented.Select(x => x.Name));

            // ToTable copies the view into a new DataTable, so the Delete calls on its rows below
            // change nothing in the repository by themselves.
            DataTable deleted = DB.column.GetDataByTable(tableId).ToTable();
            // Every row whose status is not DELETED is removed from the copy, so only fax is left
            // for DB.column.Delete.
            deleted.Rows.Cast<DataRow>().Where(x => (string)x["status"] != "DELETED").ToList().ForEach(x => x.Delete());
            Assert.Equal(0, DB.column.Delete(deleted));
            // Three columns less fax leaves 2.
            Assert.Equal(2, DB.column.GetDataByTable(tableId).Count);
        }

        [Fact]
        public void SynchronizingColumnsOfAnUnknownTableShowsTheErrorAndReturnsIt()
        {
            int result = 0;
            // During runs the action and returns the texts of the message boxes raised meanwhile;
            // result is assigned inside the lambda because the action returns nothing.
            var shown = MessageBoxes.During(() => result = Synchronized("missing", Column("id", 1, "int")));

            // The failure is both shown to the user and returned as -1, so a caller can react
            // without reading the message.
            Assert.Equal(-1, result);
            Assert.Contains(shown, x => x.Contains("Error while synchronizing the columns: Table dbo.missing does not exist in the repository."));
        }

        [Fact]
        public void ParametersSynchronizeEditAndDelete()
        {
            // The procedure must exist in the repository before its parameters are synchronized by
            // name.
            int procedureId = repository.AddObject("procedures", "add_order", "PROCEDURE");
            ConvertingToTables tables = new ConvertingToTables();
            // Two parameters with modes IN and INOUT, in positions 1 and 2.
            tables.ReloadParametersTable(new[]
            {
                new ParameterRow { Name = "customer", Position = 1, DataType = "int", ParameterMode = "IN" },
                new ParameterRow { Name = "order_id", Position = 2, DataType = "int", ParameterMode = "INOUT" }
            });
            Assert.Equal(0, DB.parameter.Synchronize(tables.Parameters, "add_order", "dbo", repository.DatabaseId));

            DataTable parameters = DB.parameter.GetDataByProcedure(procedureId).Table;
            parameters.Rows[0]["description"] = "Who orders";
            Assert.Equal(0, DB.parameter.Update(parameters));
            // The undescribed parameter comes back as an empty string, not null, and the list
            // follows parameter order.
            Assert.Equal(new[] { "Who orders", "" }, ParameterDoc.GetParameters(procedureId).Select(x => x.Description));

            // As with columns, Delete is handed the rows to remove. Row 0 (customer) is dropped
            // from the copy, so only order_id is removed from the repository.
            DataTable second = DB.parameter.GetDataByProcedure(procedureId).ToTable();
            second.Rows[0].Delete();
            Assert.Equal(0, DB.parameter.Delete(second));
            // customer, the parameter left out of the delete list, is the one that remains.
            Assert.Equal("customer", new ParameterRow(DB.parameter.GetDataByProcedure(procedureId)[0]).Name);
            Assert.Equal(1, DB.parameter.GetDataByProcedure(procedureId).Count);
        }

        [Fact]
        public void UserRelationIsAddedReadAndDeleted()
        {
            // Two tables whose columns the relation will join; customers and orders hold the ids
            // of clients and sales.
            int customers = repository.AddObject("tables", "clients", "TABLE");
            int orders = repository.AddObject("tables", "sales", "TABLE");
            // A primary key on clients.id gives the relation a key column to point at.
            Assert.Equal(0, Synchronized("clients", Column("id", 1, "int", null, "P")));
            Assert.Equal(0, Synchronized("sales", Column("id", 1, "int", null, "P"), Column("client_id", 2, "int")));

            // The blank relation at the end of the list is filled in as in the relations tab.
            RelationRow relation = DB.relation.GetDataObjectByTableId(orders).Single();
            // With no relation stored, the list holds only the blank row in ForAdding state, and
            // Single fails if anything else is there.
            Assert.Equal(ManagingRowsEnum.ManagingRows.ForAdding, relation.RowState);
            relation.Name = "fk_sales_clients";
            relation.PKTableId = customers;
            relation.SetModified();
            // The first column pair links sales.client_id to clients.id by the column ids ColumnId
            // looks up.
            relation.Columns[0].ColumnFkId = ColumnId(orders, "client_id");
            relation.Columns[0].ColumnPkId = ColumnId(customers, "id");
            // After this call the relation holds the filled pair followed by an empty one, and
            // InsertUpdate is expected to succeed with both present.
            relation.AddEmptyColumn();
            Assert.Equal(0, DB.relation.InsertUpdate(relation));
            // A successful InsertUpdate turns the row Unchanged.
            Assert.Equal(ManagingRowsEnum.ManagingRows.Unchanged, relation.RowState);

            BindingList<RelationRow> relations = DB.relation.GetDataObjectByTableId(orders);
            RelationRow stored = relations.First();
            // JoinCondition reads fk_table.fk_column = pk_table.pk_column, here "sales.client_id =
            // clients.id".
            Assert.Equal("sales.client_id = clients.id", stored.JoinCondition);
            // A relation added in the editor is editable, unlike the synchronized one in
            // RelationsAndTheirColumnsSynchronize.
            Assert.True(stored.IsEditable);
            Assert.Equal("client_id", stored.Columns[0].ColumnFkName);
            // Reading again appends a fresh blank ForAdding row after the stored relation.
            Assert.Equal(ManagingRowsEnum.ManagingRows.ForAdding, relations.Last().RowState);
            // The flag picks the side. With false, the primary-key table clients lists the
            // referencing table sales; with true, the referencing table sales lists clients.
            Assert.Equal("sales", RelationsDoc.GetRelations(customers, false).Single().Table);
            Assert.Equal("clients", RelationsDoc.GetRelations(orders, true).Single().Table);

            // Delete takes relation ids; afterwards only the blank row is left, so the list has a
            // single entry.
            Assert.Equal(0, DB.relation.Delete(new BindingList<int> { stored.Id }));
            Assert.Single(DB.relation.GetDataObjectByTableId(orders));
        }

        [Fact]
        public void RelationWithoutPrimaryKeyTableShowsTheServerErrorAndStaysModified()
        {
            int tableId = repository.AddObject("tables", "notes", "TABLE");
            // The only row is the blank relation, because the table has no relations yet.
            RelationRow relation = DB.relation.GetDataObjectByTableId(tableId).Single();
            relation.Name = "fk_notes";
            // PKTableId is never set, so the row cannot be saved and the server reports the error.
            relation.SetModified();

            int result = 0;
            var shown = MessageBoxes.During(() => result = DB.relation.InsertUpdate(relation));

            // A nonzero result, the server's text after the fixed prefix, and the row still
            // Modified, so it is not marked saved.
            Assert.NotEqual(0, result);
            Assert.Contains(shown, x => x.Contains("Error while updating the relation: "));
            Assert.Equal(ManagingRowsEnum.ManagingRows.Modified, relation.RowState);
            // Checked with plain SQL, so the test does not depend on how the adapter reads
            // relations.
            Assert.Equal(0, Convert.ToInt32(repository.Sql("select count(*) from tables_relations where name = 'fk_notes'")));
        }

        [Fact]
        public void RelationsAndTheirColumnsSynchronize()
        {
            int items = repository.AddObject("tables", "items", "TABLE");
            int lines = repository.AddObject("tables", "lines", "TABLE");
            Assert.Equal(0, Synchronized("items", Column("id", 1, "int", null, "P")));
            // "F" marks lines.item_id as a foreign-key column before the relation naming it
            // arrives.
            Assert.Equal(0, Synchronized("lines", Column("item_id", 1, "int", null, "F")));

            ConvertingToTables tables = new ConvertingToTables();
            // UpdatedTables names the tables whose relations this run covers; here only lines.
            tables.ReloadUpdatedTablesTable(new[] { new ObjectRow { Name = "lines", Schema = "dbo" } });
            // The relation fk_lines_items from lines to items, whose last value is the delete rule
            // CASCADE checked below.
            tables.Relations.Rows.Add("fk_lines_items", "lines", "items", "dbo", "dbo", null, "NO ACTION", "CASCADE");
            // One column pair at ordinal 1: lines.item_id to items.id.
            tables.RelationsColumns.Rows.Add("fk_lines_items", "lines", "dbo", "item_id", "items", "dbo", "id", 1);
            string succeeded = string.Empty;
            // succeeded is passed by ref and comes back with the repository ids of the tables
            // handled, here only the id of lines.
            Assert.Equal(0, DB.relation.Synchronize(tables.Relations, tables.UpdatedTables, repository.DatabaseId, ref succeeded));
            Assert.Equal(lines.ToString(), succeeded);
            // Relation columns are synchronized in a second call, after the relation they belong
            // to exists.
            Assert.Equal(0, DB.relationColumns.Synchronize(tables.RelationsColumns, repository.DatabaseId, ref succeeded));

            // Read from the primary-key side, the join still reads from lines to items.
            RelationRow relation = DB.relation.GetDataObjectByTableId(items).First();
            Assert.Equal("lines.item_id = items.id", relation.JoinCondition);
            Assert.Equal("CASCADE", relation.DeleteRule);
            // Synchronized relations come from the source and are not editable.
            Assert.False(relation.IsEditable);
            Assert.Equal(1, DB.relationColumns.GetColumnsByRelationId(relation.Id).Count);

            // The source no longer has the relation: it is kept, marked deleted, and can be removed.
            tables.Relations.Clear();
            // lines is still in UpdatedTables but no relation is given, so its stored relation is
            // marked deleted rather than removed.
            Assert.Equal(0, DB.relation.Synchronize(tables.Relations, tables.UpdatedTables, repository.DatabaseId, ref succeeded));
            Assert.True(DB.relation.GetDataObjectByTableId(items).First().CanBeDeleted());
            // The deleted relation no longer appears in the documentation.
            Assert.Empty(RelationsDoc.GetRelations(items, false));
        }

        [Fact]
        public void UserKeyIsAddedAndItsColumnsSynchronize()
        {
            int tableId = repository.AddObject("tables", "products", "TABLE");
            // Neither column is a key, so the table has no constraint yet.
            Assert.Equal(0, Synchronized("products", Column("id", 1, "int"), Column("code", 2, "nvarchar", "10")));

            // With no constraint stored, the list holds only the blank key row.
            UniqueConstraintRow key = DB.constraint.GetDataObjectByTableId(tableId).Single();
            key.Name = "uk_products_code";
            key.Description = "One code per product";
            key.SetModified();
            key.Columns[0].ColumnId = ColumnId(tableId, "code");
            // The blank row's first column is set to code and saved as a user-defined key.
            Assert.Equal(0, DB.constraint.InsertUpdate(key));

            UniqueContraintDoc documented = UniqueContraintDoc.GetUniqueContraints(tableId).Single();
            // The documented columns come as one string of names; a single column gives just
            // "code".
            Assert.Equal("code", documented.Columns);
            Assert.Equal("One code per product", documented.Description);

            ConvertingToTables tables = new ConvertingToTables();
            // Each row holds a column name, its position and the constraint name.
            tables.UniqueConstraintsColumns.Rows.Add("id", 1, "uk_products_code");
            tables.UniqueConstraintsColumns.Rows.Add("code", 2, "uk_products_code");
            // Synchronizing products' constraint columns replaces code alone with id then code,
            // the order of the positions given.
            Assert.Equal(0, DB.constraintColumn.Synchronize(tables.UniqueConstraintsColumns, "products", "dbo", repository.DatabaseId));
            UniqueConstraintRow stored = DB.constraint.GetDataObjectByTableId(tableId).First();
            // Both columns are read back in position order.
            Assert.Equal(new[] { "id", "code" }, DB.constraintColumn.GetConstraintColumnsByConstraintId(stored.Id).Cast<DataRowView>().Select(x => (string)x["name"]));
            Assert.Equal(4, stored.UniqueConstraintTypeInt);

            // Delete takes constraint ids; afterwards the documentation lists no key for the
            // table.
            Assert.Equal(0, DB.constraint.Delete(new BindingList<int> { stored.Id }));
            Assert.Empty(UniqueContraintDoc.GetUniqueContraints(tableId));
        }

        [Fact]
        public void TriggersAreReadDescribedAndDeleted()
        {
            int tableId = repository.AddObject("tables", "payments", "TABLE");
            // The trigger is written straight into the triggers table: after, firing on insert and
            // update, not disabled.
            repository.Sql("insert into triggers (table_id, name, [after], on_insert, on_update, disabled, definition) values (" + tableId + ", 'tr_payments', 'true', 'true', 'true', 'false', 'create trigger tr_payments')");

            TriggerRow trigger = DB.trigger.GetDataObjectByTableId(tableId).Single();
            // WhenRun combines the timing and the event flags, so after with insert and update
            // reads "After Insert, Update".
            Assert.Equal("After Insert, Update", trigger.WhenRun);
            Assert.Equal("create trigger tr_payments", trigger.Definition);
            trigger.Description = "Audits payments";
            // Update takes a list of trigger rows; the description set here is what TriggerDoc
            // reads next.
            Assert.Equal(0, DB.trigger.Update(new System.Collections.Generic.List<TriggerRow> { trigger }));
            Assert.Equal("Audits payments", TriggerDoc.GetTriggers(tableId).Single().Description);

            // Delete takes trigger ids, and the table is then left with no triggers.
            Assert.Equal(0, DB.trigger.Delete(new BindingList<int> { trigger.Id }));
            Assert.Empty(DB.trigger.GetDataByTable(tableId));
        }

        [Fact]
        public void ModulesLinkObjectsAndNameNewModules()
        {
            int tableId = repository.AddObject("tables", "invoices", "TABLE");
            // Tables and views are both rows of the tables table, told apart by object type.
            int viewId = repository.AddObject("tables", "open_invoices", "VIEW");
            // With no module yet the suggested name is "New module"; once that name is taken the
            // next suggestion is "New module (2)".
            Assert.Equal("New module", FindingNewName.GetNewName(repository.DatabaseId, ObjectTypeEnum.ObjectType.Module));
            DBTreeNode module = new DBTreeNode { DatabaseId = repository.DatabaseId, ObjectType = ObjectTypeEnum.ObjectType.Module };
            // Insert fills in module.Id, which the rest of the test uses.
            Assert.Equal(0, DB.module.Insert(module, "New module", null));
            Assert.Equal("New module (2)", FindingNewName.GetNewName(repository.DatabaseId, ObjectTypeEnum.ObjectType.Module));

            // The last argument is the module ids as text, so the table joins the new module along
            // with getting its title and description.
            Assert.Equal(0, DB.table.Update(tableId, "Invoices", "<p>Sent to customers</p>", module.Id.ToString()));
            string linked = string.Empty;
            // AddLinks links the view to the module; linked comes back by ref with the ids of the
            // objects linked.
            Assert.Equal(0, DB.module.AddLinks(module.Id, new System.Collections.Generic.List<DBTreeNode>
                { new DBTreeNode { Id = viewId, ObjectType = ObjectTypeEnum.ObjectType.View } }, ref linked));
            Assert.Equal(viewId.ToString(), linked);

            DataRowView table = DB.table.GetTablesByModule(module.Id).Cast<DataRowView>().Single();
            Assert.Equal("Invoices", table["title"]);
            // modules_id holds module ids as text, here the single id.
            Assert.Equal(module.Id.ToString(), table["modules_id"]);
            Assert.True(ObjectRow.IsInModule(ObjectTypeEnum.ObjectType.View, viewId, module.Id));
            // The scalar count must equal the number of rows the list query returns for the same
            // database.
            Assert.Equal(DB.module.GetDataByDatabase(repository.DatabaseId).Count, DB.module.CountModulesScalarQuery(repository.DatabaseId));
        }

        [Fact]
        public void IgnoredObjectsAreAddedOnceAndRemoved()
        {
            // Builds a one-row table naming the table dbo.tmp_load as ignored in this database.
            DataTable ignored = ConvertingToTables.ReloadIgnoredObjectsTable(repository.DatabaseId, "dbo", "tmp_load", "TABLE");
            Assert.Equal(0, DB.ignoredObjects.Insert(ignored));
            // Inserting the same row again still returns 0, and no duplicate appears: the count
            // below is 1.
            Assert.Equal(0, DB.ignoredObjects.Insert(ignored));
            Assert.Equal(1, Convert.ToInt32(repository.Sql("select count(*) from ignored_objects where name = 'tmp_load'")));
            // Delete takes the same table and removes the row.
            Assert.Equal(0, DB.ignoredObjects.Delete(ignored));
            Assert.Equal(0, Convert.ToInt32(repository.Sql("select count(*) from ignored_objects where name = 'tmp_load'")));
        }

        [Fact]
        public void UserNameComesFromTheLoginsLicence()
        {
            // A licence row maps a login to a user name.
            repository.Sql("insert into licenses ([login], user_name, [key]) values ('anna', 'Anna Smith', 'KEY')");
            Assert.Equal("Anna Smith", DB.licence.GetUserNameByLogin("anna"));
        }

        [Fact]
        public void DatabaseIsReadWithItsObjectCountsAndRenamed()
        {
            Assert.Equal(0, DB.database.UpdateTitle(repository.DatabaseId, "Shop"));
            // The database row is read together with its per-type object counters.
            DatabaseRow database = new DatabaseRow(DB.database.GetDataByIdWithCounter(repository.DatabaseId), true);
            Assert.Equal("Shop", DB.database.GetTitle(repository.DatabaseId));
            Assert.Equal(DatabaseTypeEnum.DatabasetType.SqlServer, database.TypeGeneral);
            Assert.Equal("dbhost", database.Host);
            // The Table counter must match a direct count of TABLE rows for this database, which
            // includes every table the other tests in the collection added.
            Assert.Equal(Convert.ToInt32(repository.Sql("select count(*) from tables where object_type = 'TABLE' and database_id = " + repository.DatabaseId)),
                database.ObjectsCount.Single(x => x.ObjectType == ObjectTypeEnum.ObjectType.Table).Counter);
        }

        [Fact]
        public void AMemberOfTheUsersRoleEditsButCannotAddLicences()
        {
            // Made as RepositoryCreator adds a user: login, database user, member of "users".
            string login = "editor_" + repository.Database.Substring(repository.Database.Length - 6);
            // The last six characters of the database name keep the login distinct for each
            // repository database.
            repository.Sql("use [master]; create login [" + login + "] with password='Editor-Pass1', default_database=[master]");
            repository.Sql("create user [" + login + "] for login [" + login + "];");
            repository.Sql("exec sp_addrolemember @rolename = 'users', @membername = '" + login + "';");
            // Connects as the new login instead of the fixture's administrator, so only the rights
            // of the users role apply.
            string connectionString = "Data Source=127.0.0.1;Initial Catalog=" + repository.Database + ";User ID=" + login + ";Password=Editor-Pass1";

            // The adapter's connection is replaced, so module_insert runs under that login.
            modulesTableAdapter modules = new modulesTableAdapter { Connection = new SqlConnection(connectionString) };
            int? moduleId = null, result = null;
            string message = null;
            // The new id, a result code and a message come back through the ref arguments; 0 means
            // success.
            modules.module_insert(repository.DatabaseId, "Billing", null, ref moduleId, ref result, ref message);
            Assert.Equal(0, result);
            // The new module is found by the id returned and has the title given.
            Assert.Equal("Billing", modules.GetDataByDatabase(repository.DatabaseId).Rows.Cast<DataRow>().Single(x => Convert.ToInt32(x["module_id"]) == moduleId)["title"]);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // A direct insert into licenses is refused for this login, so SqlException is
                // expected.
                Assert.Throws<SqlException>(() => new SqlCommand("insert into licenses ([login]) values ('" + login + "')", connection).ExecuteNonQuery());
            }
        }
    }
}
