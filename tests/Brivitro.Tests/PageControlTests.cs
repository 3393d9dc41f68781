/*
 * Exercises the object pages and folder summaries of the editor against a database created per
 * test in the shared repository. The constructor inserts a database named Sales with tables orders
 * and customers, view open_orders, procedure ship_order, function order_total, their columns and
 * parameters, a DBMS relation, a primary key, a trigger and a module Shipping holding orders. Each
 * test puts one page into the same window through Show, drives the page's grids through the
 * DataGridView each GridControl holds, and then reads the repository back with SQL to see what was
 * stored. Because xUnit builds a new instance per test, every test works on its own freshly
 * inserted database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Common;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using Brivitro.MenuTree;
using Brivitro.Overriden_controls;
using Brivitro.TestSupport;
using Brivitro.UserControls;
using Brivitro.UserControls.PanelControls;
using Brivitro.UserControls.SummaryControls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Tests
{
    /// <summary>
    /// The object pages and folder summaries of the editor, each shown in a window on a database of
    /// its own in the test repository, and used as the user uses them.
    /// </summary>
    [Collection("repository")]
    public class PageControlTests : IDisposable
    {
        private readonly RepositoryFixture repository;
        /// <summary>
        /// One window is reused for every page a test shows; Show replaces its contents each time.
        /// </summary>
        private readonly Form window = new Form { Width = 1000, Height = 700 };
        /// <summary>
        /// Ids of the rows inserted by the constructor, used both to build tree nodes and to check
        /// stored values.
        /// </summary>
        private readonly int databaseId, ordersId, customersId, viewId, procedureId, functionId, moduleId, triggerId;
        private readonly DBTreeNode databaseNode;

        public PageControlTests(RepositoryFixture repository)
        {
            this.repository = repository;
            // Tests start on the PRO tier; FreeTierLocksWhatItsSwitchesName lowers it, and Dispose
            // raises it again.
            Licence.SetFunctionality(LicenseTypeEnum.LicenseType.PRO);
            DatabaseRow database = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, "sales", "Sales", "dbhost", "reader", "secret", false, null);
            // Insert is expected to return 0 and fill in database.Id, which the next line reads.
            Assert.Equal(0, DB.database.Insert(database));
            databaseId = database.Id.Value;
            // Root node of the test database; Node hangs every other node under it by default.
            databaseNode = new DBTreeNode { Id = databaseId, DatabaseId = databaseId, Name = "Sales", Title = "Sales", ObjectType = ObjectType.Database };

            ordersId = Object("tables", "orders", "TABLE");
            customersId = Object("tables", "customers", "TABLE");
            // The view is stored in the tables table with object type VIEW, so the database page
            // counts 2 tables and 1 view.
            viewId = Object("tables", "open_orders", "VIEW");
            procedureId = Object("procedures", "ship_order", "PROCEDURE");
            // Procedure and function share the procedures table and differ only by object type.
            functionId = Object("procedures", "order_total", "FUNCTION");
            Column(ordersId, 1, "id", "P");
            Column(ordersId, 2, "customer_id", null);
            // A column with status DELETED, which the table page still lists and
            // RemovingDeletedColumnsAndUserObjectsOfATable removes.
            Column(ordersId, 3, "fax", null, "DELETED");
            Column(customersId, 1, "id", "P");
            Column(viewId, 1, "id", null);
            Sql("insert into parameters (procedure_id, ordinal_position, name, datatype, parameter_mode) values (" + procedureId + ", 1, '@order_id', 'int', 'IN')");
            // Ordinal 0 with no name and mode OUT is the function's return value, the single
            // parameter row its page shows.
            Sql("insert into parameters (procedure_id, ordinal_position, name, datatype, parameter_mode) values (" + functionId + ", 0, null, 'money', 'OUT')");
            // The one relation read from the DBMS: orders.customer_id points at customers.id.
            int relationId = Id("insert into tables_relations (fk_table_id, pk_table_id, name, source, status) values (" + ordersId + ", " + customersId + ", 'fk_orders_customers', 'DBMS', 'SYNCHRONIZED')");
            Sql("insert into tables_relations_columns (table_relation_id, column_fk_id, column_pk_id, ordinal_position) values (" + relationId + ", "
                + ColumnId(ordersId, "customer_id") + ", " + ColumnId(customersId, "id") + ", 1)");
            // Primary key pk_orders on orders.id, shown on the constraints tab.
            int keyId = Id("insert into unique_constraints (table_id, name, primary_key, disabled, source, status) values (" + ordersId + ", 'pk_orders', 1, 0, 'DBMS', 'SYNCHRONIZED')");
            Sql("insert into unique_constraints_columns (unique_constraint_id, column_id, ordinal_position) values (" + keyId + ", " + ColumnId(ordersId, "id") + ", 1)");
            // The trigger's definition is what the table page shows in its script box once the
            // trigger row is focused.
            triggerId = Id("insert into triggers (table_id, name, [after], on_insert, disabled, definition, status) values (" + ordersId
                + ", 'orders_audit', 1, 1, 0, 'create trigger orders_audit on orders after insert as select 1', 'SYNCHRONIZED')");
            moduleId = Id("insert into modules (database_id, title, description) values (" + databaseId + ", 'Shipping', 'Getting orders out')");
            // Only orders belongs to the module, so the module's table summary lists a single row.
            Sql("insert into modules_tables (module_id, table_id) values (" + moduleId + ", " + ordersId + ")");
        }

        public void Dispose()
        {
            window.Dispose();
            // Puts the licence tier back, since it is process-wide state that a test may have
            // changed.
            Licence.SetFunctionality(LicenseTypeEnum.LicenseType.PRO);
        }

        #region Repository data

        private object Sql(string sql)
        {
            return repository.Sql(sql);
        }

        private int Id(string insert)
        {
            // scope_identity in the same batch returns the id of the row just inserted; it comes
            // back as a decimal, hence Convert.ToInt32.
            return Convert.ToInt32(Sql(insert + "; select scope_identity()"));
        }

        private int Object(string table, string name, string objectType)
        {
            // The definition becomes "create table orders", "create procedure ship_order" and so
            // on, which is why pages' scripts start with "create ".
            return Id("insert into " + table + " (database_id, [schema], name, object_type, definition, status) values (" + databaseId + ", 'dbo', '"
                + name + "', '" + objectType + "', 'create " + objectType.ToLower() + " " + name + "', 'SYNCHRONIZED')");
        }

        private void Column(int tableId, int position, string name, string constraintType, string status = "SYNCHRONIZED")
        {
            // A null constraint type is written as SQL null rather than a quoted string; every
            // column is a non-nullable int.
            Sql("insert into columns (table_id, ordinal_position, name, datatype, nullable, constraint_type, status) values (" + tableId + ", "
                + position + ", '" + name + "', 'int', 0, " + (constraintType == null ? "null" : "'" + constraintType + "'") + ", '" + status + "')");
        }

        private int ColumnId(int tableId, string name)
        {
            // Column names are unique within each table inserted here, so table and name identify
            // one column.
            return Convert.ToInt32(Sql("select column_id from columns where table_id = " + tableId + " and name = '" + name + "'"));
        }

        private DBTreeNode Node(int id, ObjectType objectType, DBTreeNode parent = null)
        {
            // Without a parent the node sits directly under the test database node.
            return new DBTreeNode { Id = id, DatabaseId = databaseId, ObjectType = objectType, ParentNode = parent ?? databaseNode };
        }

        #endregion

        #region The user's hands

        private T Show<T>(T control) where T : Control
        {
            // Clearing first leaves one page in the window, so Ui.Find cannot hit a control of the
            // previous page.
            control.Dock = DockStyle.Fill;
            window.Controls.Clear();
            window.Controls.Add(control);
            window.Show();
            // Pumping messages lets the page's load and layout handlers run before the test
            // touches it.
            Ui.Pump();
            return control;
        }

        private static DataGridView Cells(GridControl grid)
        {
            // Single throws unless the grid holds exactly one DataGridView, which every grid used
            // here does.
            return grid.Controls.OfType<DataGridView>().Single();
        }

        private static int ColumnIndex(GridControl grid, string fieldName)
        {
            // Each grid column carries its GridColumn in Tag; the match is by FieldName and throws
            // when the field is not shown.
            return Cells(grid).Columns.Cast<DataGridViewColumn>().Single(x => ((GridColumn)x.Tag).FieldName == fieldName).Index;
        }

        /// <summary>
        /// Opens the cell's editor, puts the value in and leaves the cell; false when the editor does
        /// not open.
        /// </summary>
        private static bool Edit(GridControl grid, int row, string fieldName, object value)
        {
            DataGridView cells = Cells(grid);
            cells.CurrentCell = cells[ColumnIndex(grid, fieldName), row];
            // BeginEdit returns false for a read-only cell, which the free-tier test reads as a
            // locked field.
            if (!cells.BeginEdit(true))
                return false;
            // A choice is picked from the list; text is typed.
            ComboBox list = cells.EditingControl as ComboBox;
            if (list != null)
                list.SelectedValue = value;
            else
                cells.EditingControl.Text = Convert.ToString(value);
            // Committing the edit and pumping lets the page see the change and mark itself edited.
            cells.EndEdit();
            Ui.Pump();
            return true;
        }

        private static void Focus(GridControl grid, int row)
        {
            DataGridView cells = Cells(grid);
            // Keeps the current column so only the row moves; with no current cell yet it starts
            // at column 0.
            cells.CurrentCell = cells[cells.CurrentCell != null ? cells.CurrentCell.ColumnIndex : 0, row];
            Ui.Pump();
        }

        private static void DoubleClick(GridControl grid, int row)
        {
            Focus(grid, row);
            // OnDoubleClick is protected, so it is invoked through reflection to raise the same
            // event a user's double click would, on the row just focused.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cells(grid), new object[] { EventArgs.Empty });
        }

        private static void Describe(Control page, string description)
        {
            // The description editor is read and written through its htmlTextBox.
            Ui.Find<TextBox>(page, "htmlTextBox").Text = description;
        }

        private static void ClickAddModule(CheckedComboBoxEdit modules)
        {
            modules.ShowPopup();
            Ui.Pump();
            // The popup holds one button, the one that adds a module; Single throws if that
            // changes.
            modules.PopupWindow.Controls.OfType<SimpleButton>().Single().PerformClick();
            Ui.Pump();
        }

        #endregion

        [Fact]
        public void EachPageShowsItsObject()
        {
            DatabaseUserControl databasePage = Show(new DatabaseUserControl());
            databasePage.SetParameters(databaseNode);
            Assert.Equal("Database: Sales", Ui.Find<LabelControl>(databasePage, "headerLabel").Text);
            // Each object type is counted separately from the constructor's rows: 2 tables, 1
            // view, 1 procedure, 1 function.
            Assert.Contains(databasePage.Controls.Find("detailsTableLayoutPanel", true).Single().Controls.Cast<Control>(), x => x.Text == "2 tables, 1 views, 1 procedures, 1 functions");

            ModuleUserControl modulePage = Show(new ModuleUserControl());
            modulePage.SetParameters(Node(moduleId, ObjectType.Module));
            Assert.Equal("Shipping", Ui.Find<TextEdit>(modulePage, "titleTextEdit").Text);
            Assert.Equal("Getting orders out", Ui.Find<TextBox>(modulePage, "htmlTextBox").Text);

            TableUserControl tablePage = Show(new TableUserControl());
            tablePage.SetParameters(Node(ordersId, ObjectType.Table));
            Assert.Equal("Table: dbo.orders", Ui.Find<LabelControl>(tablePage, "tableLabel").Text);
            // Three rows: id, customer_id and the DELETED column fax, which is still listed.
            Assert.Equal(3, Cells(Ui.Find<GridControl>(tablePage, "tableColumnsGrid")).RowCount);
            Assert.Equal("fk_orders_customers", ((BindingList<RelationRow>)Ui.Find<GridControl>(tablePage, "tableRelationsGrid").DataSource)[0].Name);
            Assert.Equal("pk_orders", ((BindingList<UniqueConstraintRow>)Ui.Find<GridControl>(tablePage, "tableConstraintsGrid").DataSource)[0].Name);
            // The trigger script is filled in for the focused trigger row, so row 0 is focused
            // first.
            Focus(Ui.Find<GridControl>(tablePage, "tableTriggerGrid"), 0);
            Assert.StartsWith("create trigger orders_audit", Ui.Find<MemoEdit>(tablePage, "triggerScriptMemoEdit").Text);
            Assert.False(tablePage.Controls.Find("tableStatusUserControl", true).Single().Visible);

            foreach (var page in new[] { Tuple.Create<ObjectUserControl, DBTreeNode, string>(new ViewUserControl(), Node(viewId, ObjectType.View), "View: dbo.open_orders"),
                Tuple.Create<ObjectUserControl, DBTreeNode, string>(new ProcedureUserControl(), Node(procedureId, ObjectType.Procedure), "Procedure: dbo.ship_order"),
                Tuple.Create<ObjectUserControl, DBTreeNode, string>(new FunctionUserControl(), Node(functionId, ObjectType.Function), "Function: dbo.order_total") })
            {
                Show(page.Item1).SetParameters(page.Item2);
                Assert.Equal(page.Item3, Ui.Find<LabelControl>(page.Item1, "headerLabel").Text);
                // Each has one row: the view's single column, the procedure's one parameter, the
                // function's return value.
                Assert.Equal(1, Cells(Ui.Find<GridControl>(page.Item1, "objectGrid")).RowCount);
                Assert.StartsWith("create ", Ui.Find<MemoEdit>(page.Item1, "scriptMemoEdit").Text);
            }
        }

        [Fact]
        public void SummariesListTheFolderAndOpenTheObjectDoubleClicked()
        {
            DBTreeNode moduleNode = Node(moduleId, ObjectType.Module);
            moduleNode.Title = "Shipping";

            TableSummaryUserControl tables = Show(new TableSummaryUserControl());
            List<ObjectEventArgs> opened = new List<ObjectEventArgs>();
            tables.ShowTableControl += (sender, e) => opened.Add((ObjectEventArgs)e);
            tables.SetParameters(Node(databaseId, ObjectType.Folder_Database), ObjectType.Database);
            Assert.Equal("Tables in the documentation Sales", Ui.Find<LabelControl>(tables, "summaryLabel").Text);
            GridControl grid = Ui.Find<GridControl>(tables, "summaryGrid");
            // Rows come back ordered by name, so customers comes first and orders is row 1.
            Assert.Equal(new[] { "customers", "orders" }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(x => x["name"]));
            DoubleClick(grid, 1);
            // The event carries both the object id and its database id, which is what the handler
            // needs to open the page.
            Assert.Equal(ordersId, opened.Single().ObjectId);
            Assert.Equal(databaseId, opened.Single().DatabaseId);

            // The same control is reused with a module folder and then lists only the module's
            // tables.
            tables.SetParameters(Node(moduleId, ObjectType.Folder_Module, moduleNode), ObjectType.Module);
            Assert.Equal("Tables in the module Shipping", Ui.Find<LabelControl>(tables, "summaryLabel").Text);
            Assert.Equal(ordersId, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()["table_id"]);

            ProcedureSummaryUserControl procedures = Show(new ProcedureSummaryUserControl());
            procedures.ShowProcedureControl += (sender, e) => opened.Add((ObjectEventArgs)e);
            procedures.SetParameters(Node(databaseId, ObjectType.Folder_Database), ObjectType.Database);
            DoubleClick(Ui.Find<GridControl>(procedures, "summaryGrid"), 0);
            Assert.Equal(procedureId, opened.Last().ObjectId);

            ModuleSummaryUserControl modules = Show(new ModuleSummaryUserControl());
            modules.ShowModuleControl += (sender, e) => opened.Add((ObjectEventArgs)e);
            modules.SetParameters(Node(databaseId, ObjectType.Folder_Module_In_Database));
            Assert.Equal("Modules in the documentation Sales", Ui.Find<LabelControl>(modules, "summaryLabel").Text);
            DoubleClick(Ui.Find<GridControl>(modules, "summaryGrid"), 0);
            Assert.Equal(moduleId, opened.Last().ObjectId);

            // The View and Function summaries pass on their handlers when they load.
            ViewSummaryUserControl views = new ViewSummaryUserControl();
            views.ShowViewControl += (sender, e) => opened.Add((ObjectEventArgs)e);
            Show(views);
            views.SetParameters(Node(databaseId, ObjectType.Folder_Database), ObjectType.Database);
            DoubleClick(Ui.Find<GridControl>(views, "allDatabaseViewsGrid"), 0);
            Assert.Equal(viewId, opened.Last().ObjectId);

            FunctionSummaryUserControl functions = new FunctionSummaryUserControl();
            functions.ShowFunctionControl += (sender, e) => opened.Add((ObjectEventArgs)e);
            Show(functions);
            functions.SetParameters(Node(databaseId, ObjectType.Folder_Database), ObjectType.Database);
            DoubleClick(Ui.Find<GridControl>(functions, "allDatabaseFunctionsGrid"), 0);
            Assert.Equal(functionId, opened.Last().ObjectId);
        }

        [Fact]
        public void ModuleComboOfAPageAddsAModuleToItsDatabase()
        {
            using (MainForm form = new MainForm(true))
            {
                form.Show();
                Ui.Pump();
                TreeList tree = Ui.Find<TreeList>(form, "metadataTreeList");
                Func<TreeListNode, DBTreeNode> record = x => (DBTreeNode)tree.GetDataRecordByNode(x);
                // Other tests' databases may also be in the tree, so the node is matched on this
                // test's database id as well as its type.
                TreeListNode database = tree.Nodes.Single(x => record(x).Id == databaseId && record(x).ObjectType == ObjectType.Database);
                tree.FocusedNode = database.Nodes.Single(x => record(x).Name == "Tables").Nodes.Single(x => record(x).Name == "dbo.customers");
                Ui.Pump();
                // The list opened on a table in no module changes nothing: nothing asks to save.
                Assert.Empty(MessageBoxes.During(() => ClickAddModule(Ui.Find<CheckedComboBoxEditWithButtons>(form, "tableModuleCheckedCommoBoxEdit"))));

                // Adding a module focuses a new module node of the same database and opens its
                // editor.
                Assert.Equal(ObjectType.Module, record(tree.FocusedNode).ObjectType);
                Assert.Equal(databaseId, record(tree.FocusedNode).DatabaseId);
                tree.ActiveEditor.Text = "Billing";
                // OnKeyDown is protected; invoking it with Enter commits the name typed into the
                // tree's editor, which stores the module.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree.ActiveEditor, new object[] { new KeyEventArgs(Keys.Enter) });
                Ui.Pump();
                Assert.Equal(databaseId, Sql("select database_id from modules where title = 'Billing' and database_id = " + databaseId));
                // Closing asks a question; answering No ends the form without further changes.
                Ui.AnswerMessages(() => form.Close(), DialogResult.No);
            }
        }

        [Fact]
        public void SavingATableStoresItsTitleModulesColumnsRelationsKeysAndTriggers()
        {
            TableUserControl page = Show(new TableUserControl());
            int progress = 0;
            // Progress starts at minus the announced maximum and each update adds one, so 0 at the
            // end means exactly that many updates.
            page.InitializeSavingProgressBarEvent += (sender, e) => progress = -((InitializeSavingProgressEventArgs)e).ProgressMax;
            page.UpdateSavingProgressEvent += (sender, e) => progress++;
            page.SetParameters(Node(ordersId, ObjectType.Table));
            Ui.Find<TextEdit>(page, "tableTitleTextEdit").Text = "Orders";
            // The module list takes a string of ids; this one puts orders into Shipping.
            Ui.Find<CheckedComboBoxEditWithButtons>(page, "tableModuleCheckedCommoBoxEdit").EditValue = moduleId.ToString();
            Describe(page, "Placed orders");
            // Row 1 is customer_id, the second column by ordinal.
            Assert.True(Edit(Ui.Find<GridControl>(page, "tableColumnsGrid"), 1, "description", "Who ordered"));

            XtraTabControl tabs = Ui.Find<XtraTabControl>(page, "tableXtraTabControl");
            tabs.SelectedTabPageIndex = 2;
            GridControl relations = Ui.Find<GridControl>(page, "tableRelationsGrid");
            // Orders has one relation, so row 1 is the empty row for a new one.
            Focus(relations, 1);
            Assert.True(Edit(relations, 1, "Name", "fk_orders_shipper"));
            // The primary-key table is picked before the column pairs so the pair lists can offer
            // customers' columns.
            Ui.Find<LookUpEdit>(page, "tableRelationsPrimaryKeyTableLookUpEdit").EditValue = customersId;
            GridControl pairs = Ui.Find<GridControl>(page, "tableRelationsColumnsGrid");
            Assert.True(Edit(pairs, 0, "ColumnFkId", ColumnId(ordersId, "customer_id")));
            Assert.True(Edit(pairs, 0, "ColumnPkId", ColumnId(customersId, "id")));
            Assert.True(Edit(relations, 0, "Description", "Each order's customer"));

            tabs.SelectedTabPageIndex = 3;
            GridControl keys = Ui.Find<GridControl>(page, "tableConstraintsGrid");
            // Row 1 is again the empty row, following pk_orders.
            Focus(keys, 1);
            Assert.True(Edit(keys, 1, "Name", "uk_orders_customer"));
            Assert.True(Edit(Ui.Find<GridControl>(page, "tableConstraintsColumnGrid"), 0, "ColumnId", ColumnId(ordersId, "customer_id")));

            tabs.SelectedTabPageIndex = 4;
            Assert.True(Edit(Ui.Find<GridControl>(page, "tableTriggerGrid"), 0, "Description", "Keeps the audit"));
            Assert.True(page.Edit.IsEdited);

            Assert.True(page.Save());
            Assert.False(page.Edit.IsEdited);
            // Each update reported by the page was counted against the announced maximum.
            Assert.Equal(0, progress);
            Assert.Equal("Orders", Sql("select title from tables where table_id = " + ordersId));
            Assert.Equal("Placed orders", Sql("select description from tables where table_id = " + ordersId));
            Assert.Equal(ordersId, Sql("select table_id from modules_tables where module_id = " + moduleId));
            Assert.Equal("Who ordered", Sql("select description from columns where column_id = " + ColumnId(ordersId, "customer_id")));
            Assert.Equal("Each order's customer", Sql("select description from tables_relations where name = 'fk_orders_customers' and fk_table_id = " + ordersId));
            // A relation added on the page is stored with source USER.
            Assert.Equal(customersId, Sql("select pk_table_id from tables_relations where source = 'USER' and name = 'fk_orders_shipper' and fk_table_id = " + ordersId));
            Assert.Equal(1, Sql("select count(*) from tables_relations_columns c join tables_relations r on r.table_relation_id = c.table_relation_id where r.name = 'fk_orders_shipper' and r.fk_table_id = " + ordersId));
            Assert.Equal(ColumnId(ordersId, "customer_id"), Sql("select c.column_id from unique_constraints_columns c join unique_constraints k on k.unique_constraint_id = c.unique_constraint_id where k.name = 'uk_orders_customer' and k.table_id = " + ordersId));
            Assert.Equal("Keeps the audit", Sql("select description from triggers where trigger_id = " + triggerId));
        }

        [Fact]
        public void RemovingDeletedColumnsAndUserObjectsOfATable()
        {
            int userRelationId = Id("insert into tables_relations (fk_table_id, pk_table_id, name, source) values (" + ordersId + ", " + customersId + ", 'fk_user', 'USER')");
            TableUserControl page = Show(new TableUserControl());
            page.SetParameters(Node(ordersId, ObjectType.Table));

            GridControl columns = Ui.Find<GridControl>(page, "tableColumnsGrid");
            // Row 2 is fax, the DELETED column.
            Focus(columns, 2);
            ContextMenuStrip columnsMenu = Ui.Find<GridControl>(page, "tableColumnsGrid").ContextMenuStrip;
            // The first menu item removes the column from the repository at once, before any Save,
            // leaving two rows.
            columnsMenu.Items[0].PerformClick();
            Assert.Null(Sql("select column_id from columns where name = 'fax' and table_id = " + ordersId));
            Assert.Equal(2, Cells(columns).RowCount);

            Ui.Find<XtraTabControl>(page, "tableXtraTabControl").SelectedTabPageIndex = 2;
            GridControl relations = Ui.Find<GridControl>(page, "tableRelationsGrid");
            Focus(relations, 0);
            // Delete leaves the pairs of a relation read from the DBMS as they are.
            GridControl pairs = Ui.Find<GridControl>(page, "tableRelationsColumnsGrid");
            Focus(pairs, 0);
            // OnKeyDown is protected and is invoked through reflection to send a Delete key to the
            // focused pair.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cells(pairs), new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(1, Cells(pairs).RowCount);
            // The refused delete leaves the page unedited.
            Assert.False(page.Edit.IsEdited);
            relations.ContextMenuStrip.Items[0].PerformClick();
            // The first menu item on the DBMS relation keeps it, so the row count stays at three.
            Assert.Equal(3, Cells(relations).RowCount);
            // Row 1 is fk_user, the relation added with source USER before the page loaded.
            Focus(relations, 1);
            relations.ContextMenuStrip.Items[0].PerformClick();
            Assert.True(page.Edit.IsEdited);
            Assert.True(page.Save());
            Assert.Null(Sql("select name from tables_relations where table_relation_id = " + userRelationId));
            // After saving, only the DBMS relation is left on orders.
            Assert.Equal(1, Sql("select count(*) from tables_relations where fk_table_id = " + ordersId));
        }

        [Fact]
        public void ATableWhoseTriggersCannotBeStoredIsNotSaved()
        {
            // A check constraint makes SQL Server refuse one description value, so the trigger
            // update fails while the rest of the data is fine.
            Sql("alter table triggers add constraint ck_triggers_test check (description <> 'Refused')");
            try
            {
                TableUserControl page = Show(new TableUserControl());
                page.SetParameters(Node(ordersId, ObjectType.Table));
                Ui.Find<XtraTabControl>(page, "tableXtraTabControl").SelectedTabPageIndex = 4;
                Assert.True(Edit(Ui.Find<GridControl>(page, "tableTriggerGrid"), 0, "Description", "Refused"));
                bool saved = true;
                Assert.Contains("Error while updating the triggers", MessageBoxes.During(() => saved = page.Save()).Single());
                Assert.False(saved);
                // A failed save keeps the page marked edited, so the user's changes are not lost.
                Assert.True(page.Edit.IsEdited);
            }
            finally
            {
                // Dropped in finally because the triggers table is shared with every other test.
                Sql("alter table triggers drop constraint ck_triggers_test");
            }
        }

        [Fact]
        public void SavingStoresTheDescriptionsOfADatabaseModuleViewProcedureAndFunction()
        {
            DatabaseUserControl databasePage = Show(new DatabaseUserControl());
            databasePage.SetParameters(databaseNode);
            Ui.Find<TextEdit>(databasePage, "titleTextEdit").Text = "Sales 2024";
            Describe(databasePage, "Orders and customers");
            Assert.True(databasePage.Edit.IsEdited);
            Assert.True(databasePage.Save());
            Assert.False(databasePage.Edit.IsEdited);
            Assert.Equal("Orders and customers", Sql("select description from databases where title = 'Sales 2024' and database_id = " + databaseId));

            ModuleUserControl modulePage = Show(new ModuleUserControl());
            modulePage.SetParameters(Node(moduleId, ObjectType.Module));
            Describe(modulePage, "All about shipping");
            Assert.True(modulePage.Save());
            Assert.Equal("All about shipping", Sql("select description from modules where module_id = " + moduleId));

            ViewUserControl viewPage = Show(new ViewUserControl());
            viewPage.SetParameters(Node(viewId, ObjectType.View));
            // The string of module ids puts the view into Shipping, stored as a modules_tables
            // row.
            Ui.Find<CheckedComboBoxEditWithButtons>(viewPage, "moduleCheckedComboBoxEdit").EditValue = moduleId.ToString();
            Describe(viewPage, "Orders not shipped");
            Assert.True(Edit(Ui.Find<GridControl>(viewPage, "objectGrid"), 0, "description", "The order"));
            Assert.True(viewPage.Save());
            Assert.Equal("Orders not shipped", Sql("select description from tables where table_id = " + viewId));
            Assert.Equal(viewId, Sql("select table_id from modules_tables where table_id = " + viewId + " and module_id = " + moduleId));
            Assert.Equal("The order", Sql("select description from columns where table_id = " + viewId));

            foreach (var page in new[] { Tuple.Create<ObjectUserControl, int>(new ProcedureUserControl(), procedureId),
                Tuple.Create<ObjectUserControl, int>(new FunctionUserControl(), functionId) })
            {
                // Procedure and function pages are both fed a node of their own type; both store
                // into the procedures and parameters tables.
                Show(page.Item1).SetParameters(Node(page.Item2, page.Item1 is ProcedureUserControl ? ObjectType.Procedure : ObjectType.Function));
                Ui.Find<TextEdit>(page.Item1, "titleTextEdit").Text = "Title " + page.Item2;
                Describe(page.Item1, "Description " + page.Item2);
                // Row 0 is the procedure's one parameter, or the function's return value.
                Assert.True(Edit(Ui.Find<GridControl>(page.Item1, "objectGrid"), 0, "description", "Parameter " + page.Item2));
                Assert.True(page.Item1.Save());
                Assert.Equal("Description " + page.Item2, Sql("select description from procedures where title = 'Title " + page.Item2 + "' and procedure_id = " + page.Item2));
                Assert.Equal("Parameter " + page.Item2, Sql("select description from parameters where procedure_id = " + page.Item2));
            }
        }

        [Fact]
        public void FreeTierLocksWhatItsSwitchesName()
        {
            Licence.SetFunctionality(LicenseTypeEnum.LicenseType.FREE);
            TableUserControl tablePage = Show(new TableUserControl());
            tablePage.SetParameters(Node(ordersId, ObjectType.Table));
            // On the free tier the nullable column is not shown at all, so Any is used here;
            // ColumnIndex would throw.
            Assert.False(Ui.Find<GridControl>(tablePage, "tableColumnsGrid").Controls.OfType<DataGridView>().Single().Columns
                .Cast<DataGridViewColumn>().Any(x => ((GridColumn)x.Tag).FieldName == "nullable"));
            XtraTabControl tabs = Ui.Find<XtraTabControl>(tablePage, "tableXtraTabControl");
            tabs.SelectedTabPageIndex = 2;
            GridControl relations = Ui.Find<GridControl>(tablePage, "tableRelationsGrid");
            // Only the DBMS relation is listed; no empty row for a new relation is offered.
            Assert.Equal(1, Cells(relations).RowCount);
            Assert.False(Edit(relations, 0, "Description", "Each order's customer"));
            Assert.True(Ui.Find<LinkUserControl>(tablePage, "relationsLinkUserControl").Visible);
            tabs.SelectedTabPageIndex = 3;
            Assert.Equal(1, Cells(Ui.Find<GridControl>(tablePage, "tableConstraintsGrid")).RowCount);
            Assert.False(Edit(Ui.Find<GridControl>(tablePage, "tableConstraintsGrid"), 0, "Description", "Order number"));
            tabs.SelectedTabPageIndex = 4;
            Assert.False(Edit(Ui.Find<GridControl>(tablePage, "tableTriggerGrid"), 0, "Description", "Keeps the audit"));
            // Column descriptions stay editable on the free tier, unlike relations, keys and
            // triggers.
            Assert.True(Edit(Ui.Find<GridControl>(tablePage, "tableColumnsGrid"), 0, "description", "Order number"));

            ProcedureUserControl procedurePage = Show(new ProcedureUserControl());
            procedurePage.SetParameters(Node(procedureId, ObjectType.Procedure));
            Assert.False(Ui.Find<HtmlUserControl>(procedurePage, "descriptionHtmlUserControl").Enabled);
            Assert.False(Edit(Ui.Find<GridControl>(procedurePage, "objectGrid"), 0, "description", "The order"));
            Assert.True(Ui.Find<LinkUserControl>(procedurePage, "licenceLinkUserControl").Visible);
            Ui.Find<TextEdit>(procedurePage, "titleTextEdit").Text = "Ship";
            // The title still saves even though description and parameters are locked.
            Assert.True(procedurePage.Save());
            Assert.Equal("Ship", Sql("select title from procedures where procedure_id = " + procedureId));

            FunctionUserControl functionPage = Show(new FunctionUserControl());
            functionPage.SetParameters(Node(functionId, ObjectType.Function));
            Assert.False(Ui.Find<HtmlUserControl>(functionPage, "descriptionHtmlUserControl").Enabled);
            Assert.False(Edit(Ui.Find<GridControl>(functionPage, "objectGrid"), 0, "description", "The total"));

            ViewUserControl viewPage = Show(new ViewUserControl());
            viewPage.SetParameters(Node(viewId, ObjectType.View));
            // View descriptions are not locked on the free tier and its licence link stays hidden.
            Assert.True(Ui.Find<HtmlUserControl>(viewPage, "descriptionHtmlUserControl").Enabled);
            Assert.False(Ui.Find<LinkUserControl>(viewPage, "licenceLinkUserControl").Visible);
        }

        [Fact]
        public void APageLeftWithChangesStaysEditedUntilSavedOrReloaded()
        {
            TableUserControl tablePage = Show(new TableUserControl());
            tablePage.SetParameters(Node(ordersId, ObjectType.Table));
            Assert.False(tablePage.Edit.IsEdited);
            Describe(tablePage, "Draft");
            Assert.True(tablePage.Edit.IsEdited);
            // The first tab's caption gains " *" while there are unsaved changes.
            Assert.Equal("Table *", Ui.Find<XtraTabControl>(tablePage, "tableXtraTabControl").TabPages[0].Text);
            // Loading the same object again discards the draft: the page is no longer edited and
            // nothing was written.
            tablePage.SetParameters(Node(ordersId, ObjectType.Table));
            Assert.False(tablePage.Edit.IsEdited);
            Assert.Null(Sql("select description from tables where table_id = " + ordersId));

            ProcedureUserControl procedurePage = Show(new ProcedureUserControl());
            procedurePage.SetParameters(Node(procedureId, ObjectType.Procedure));
            Ui.Find<TextEdit>(procedurePage, "titleTextEdit").Text = "Ship";
            // A title change alone is enough to mark the procedure page edited.
            Assert.True(procedurePage.Edit.IsEdited);
        }
    }
}
