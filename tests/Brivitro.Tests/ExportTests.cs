/*
 * Builds a documented "sales" database in the repository and tests its XML and Excel exports.
 * SalesDatabase inserts a buyers table with a title and an HTML description, an orders table, a
 * view, a procedure with a parameter, a function and a module linked to orders. It then loads the
 * tree that the editor would build. ExportTests shares one SalesDatabase across its tests, writes
 * into a temporary folder per test and restores the current directory, which the XML export writes
 * into. The checks read the files back through XDocument and NPOI.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataServer;
using Brivitro.Forms;
using Brivitro.MenuTree;
using Brivitro.Properties;
using Brivitro.Tools;
using Brivitro.UserControls.WindowControls;
using NPOI.SS.UserModel;
using DevExpress.XtraTreeList;
using Xunit;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Tests
{
    /// <summary>
    /// A documented database "sales" with a module, tables with columns, a view, a procedure and a
    /// function, as synchronization and the editor leave them in the repository, and its tree.
    /// </summary>
    public class SalesDatabase
    {
        /// <summary>
        /// The repository ids of the rows created below. The function's id is not kept.
        /// </summary>
        public readonly int DatabaseId, ModuleId, BuyersId, OrdersId, ViewId, ProcedureId;
        public readonly DBTreeNode Database;

        public SalesDatabase()
        {
            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, "sales", "Sales", "dbhost", "reader", "secret", false, null);
            Assert.Equal(0, DB.database.Insert(databaseRow));
            DatabaseId = databaseRow.Id.Value;
            // The description is HTML, and the exports are expected to show its text as "People
            // who buy".
            BuyersId = Insert("tables", "buyers", "TABLE", "Buyers", "<p>People who <b>buy</b></p>");
            OrdersId = Insert("tables", "orders", "TABLE", null, null);
            ViewId = Insert("tables", "big_orders", "VIEW", null, "Orders over 100");
            ProcedureId = Insert("procedures", "place_order", "PROCEDURE", null, null);
            Insert("procedures", "order_total", "FUNCTION", null, null);
            Column(BuyersId, 1, "id", "int", null, "P", null);
            Column(BuyersId, 2, "name", "nvarchar", "50", null, "Full name");
            Column(OrdersId, 1, "id", "int", null, "P", null);
            Column(ViewId, 1, "total", "money", null, null, "Sum of the lines");
            // The only parameter is @customer_id on place_order, with a description.
            Sql("insert into parameters (procedure_id, ordinal_position, name, datatype, parameter_mode, description, status) values (@p0, 1, '@customer_id', 'int', 'IN', 'Who orders', 'NEW')", ProcedureId);

            DBTreeNode module = new DBTreeNode { ObjectType = ObjectType.Module, DatabaseId = DatabaseId };
            // Insert returns 0 on success and fills module.Id, which becomes ModuleId.
            Assert.Equal(0, DB.module.Insert(module, "Ordering", "Taking orders"));
            ModuleId = module.Id;
            string linked = null;
            // The module gets exactly one link, to orders, so module exports contain only that
            // table.
            Assert.Equal(0, DB.module.AddLinks(ModuleId, new List<DBTreeNode> { new DBTreeNode { Id = OrdersId, ObjectType = ObjectType.Table } }, ref linked));
            // The tree as the editor loads it.
            Database = ((IEnumerable<DBTreeNode>)new DBTreeMenu(new TreeList()).LoadDBData()).Single(x => x.ObjectType == ObjectType.Database && x.Id == DatabaseId);
        }

        private int Insert(string table, string name, string objectType, string title, string description)
        {
            return Insert(DatabaseId, table, "dbo", name, objectType, title, description);
        }

        public static int Insert(int databaseId, string table, string schema, string name, string objectType, string title = null, string description = null)
        {
            // scope_identity returns the id created by this insert as a decimal, and
            // Convert.ToInt32 turns it into an int. Title and description may be null.
            return Convert.ToInt32(Sql("insert into " + table + " (database_id, [schema], name, title, description, object_type, status) values (@p0, @p1, @p2, @p3, @p4, @p5, 'NEW'); select scope_identity()",
                databaseId, schema, name, title, description, objectType));
        }

        private void Column(int tableId, int position, string name, string type, string length, string constraintType, string description)
        {
            // Every column is nullable. length and constraintType may be null, with "P" marking
            // the primary-key columns.
            Sql("insert into columns (table_id, ordinal_position, name, datatype, data_length, nullable, constraint_type, description, status) values (@p0, @p1, @p2, @p3, @p4, 1, @p5, @p6, 'NEW')",
                tableId, position, name, type, length, constraintType, description);
        }

        private static object Sql(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.MetadataConnection))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // The values are bound in order as @p0, @p1, …. A null is sent as DBNull.Value,
                // because a parameter whose value is null is not sent at all.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                // Opens a new connection to the repository for each statement and returns the
                // first column of the first row, or null for a statement without a result.
                return command.ExecuteScalar();
            }
        }
    }

    [Collection("repository")]
    public class ExportTests : IDisposable
    {
        private static SalesDatabase sales;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brivitro_export_" + Guid.NewGuid().ToString("N"));
        private readonly string currentDirectory = Environment.CurrentDirectory;

        public ExportTests(RepositoryFixture repository)
        {
            // The first test instance builds the database, and later instances reuse it.
            sales = sales ?? new SalesDatabase();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The directory is restored before the folder is deleted, since the XML test makes
            // that folder current.
            Environment.CurrentDirectory = currentDirectory;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The editor's window part with its tree loaded from the repository, the node of the sales
        /// database's object focused.
        /// </summary>
        private static void InEditor(ObjectType objectType, int objectId, Action<MetadataEditorUserControl> action)
        {
            using (Form form = new Form())
            {
                MetadataEditorUserControl editor = new MetadataEditorUserControl(true) { Dock = DockStyle.Fill };
                // An empty handler is attached, so the event has a subscriber while the editor
                // runs.
                editor.SelectedObjectChanged += delegate { };
                form.Controls.Add(editor);
                form.Show();
                TreeList tree = (TreeList)editor.Controls.Find("metadataTreeList", true).Single();
                SearchTreeNodeOperation search = new SearchTreeNodeOperation();
                // The inner FindNode finds the database's node, and the outer one finds the object
                // of that type and id inside it.
                tree.FocusedNode = search.FindNode(search.FindNode(tree.Nodes, sales.DatabaseId), tree.Nodes, objectType, sales.DatabaseId, objectId, null);
                // Lets the window handle the focus change before the action runs.
                Application.DoEvents();
                action(editor);
            }
        }

        [Fact]
        public void XmlExportOfTheFocusedNodeWritesTheIndexAndThePagesOfItsDatabase()
        {
            // The export writes to the current directory.
            Environment.CurrentDirectory = folder;
            // Exporting from a table node must show no message at all.
            InEditor(ObjectType.Table, sales.BuyersId, editor => Assert.Empty(MessageBoxes.During(editor.ExportToXml)));

            // index.xml links each database to its page under documentations/<id>/documentation,
            // without the extension.
            XElement database = XDocument.Load("index.xml").Root.Element("Databases").Element("Database");
            Assert.Equal("Sales", (string)database.Attribute("name"));
            Assert.Equal("documentations/" + sales.DatabaseId + "/documentation", (string)database.Attribute("src"));
            XElement module = database.Element("Modules").Element("Module");
            Assert.Equal("Ordering", (string)module.Attribute("name"));
            // A table inside a module gets its own page path under modules/<module id>/tables.
            Assert.Equal("modules/" + sales.ModuleId + "/tables/" + sales.OrdersId, (string)module.Element("Tables").Element("Table").Attribute("src"));
            // The database's Tables list holds the two tables in name order, with the title in
            // parentheses. The view is not among them.
            Assert.Equal(new[] { "dbo.buyers (Buyers)", "dbo.orders" }, database.Element("Tables").Elements("Table").Select(x => (string)x.Attribute("name")));

            XElement page = XDocument.Load((string)database.Attribute("src") + ".xml").Root;
            Assert.Equal("SQL Server", page.Descendants("Row").Single(x => (string)x.Attribute("name") == "DBMS").Value);
            // The database page counts 2 tables, the view not included.
            Assert.Equal("2", page.Descendants("Object").Single(x => x.Value == "Tables").Attribute("count").Value);
            XElement buyers = XDocument.Load("tables/" + sales.BuyersId + ".xml").Root;
            // The HTML markup of the description is dropped and only its text is kept.
            Assert.Equal("People who buy", buyers.Element("Informations").Element("Description").Value);
            // Among the buyers columns without a PK element, only name has a description.
            Assert.Equal(new[] { "Full name" }, buyers.Descendants("Column").Where(x => x.Element("PK") == null).Select(x => x.Element("Description").Value));
            Assert.True(File.Exists("modules/" + sales.ModuleId + "/tables/" + sales.OrdersId + ".xml"));
            Assert.Equal("@customer_id", XDocument.Load("procedures/" + sales.ProcedureId + ".xml").Root.Descendants("Parameter").Single().Element("Name").Value);
        }

        private List<List<string>> Sheet(IWorkbook workbook, string name)
        {
            // Each row's cells are read as strings, so every cell written must be text.
            return workbook.GetSheet(name).Cast<IRow>().Select(row => row.Cells.Select(x => x.StringCellValue).ToList()).ToList();
        }

        [Theory]
        [InlineData("sales.xlsx")]
        [InlineData("sales.xls")]
        public void ExcelExportWritesADatabaseAFolderAndATable(string fileName)
        {
            string file = Path.Combine(folder, fileName);
            DBTreeNode tables = sales.Database.GetDirectoryNode(ObjectType.Table);
            // Exports to the same file three times, for the database, its Tables folder and the
            // first table. After each export the sheet names are taken and the file is reopened.
            var exports = new[] { sales.Database, tables, tables.Nodes.First() }.Select(node =>
            {
                ExcelExport export = new ExcelExport();
                Assert.True(export.Export(node, file));
                using (FileStream stream = File.OpenRead(file))
                    return new { Sheets = export.SheetNames.Select(x => x.SheetName).ToList(), Workbook = WorkbookFactory.Create(stream) };
            }).ToList();

            // Each kind gets a folder sheet followed by one sheet per object.
            Assert.Equal(new[] { "Tables", "dbo.buyers", "dbo.orders", "Views", "dbo.big_orders", "Procedures", "dbo.place_order", "Functions", "dbo.order_total" }, exports[0].Sheets);
            Assert.Equal(new[] { "Tables", "dbo.buyers", "dbo.orders" }, exports[1].Sheets);
            Assert.Equal(new[] { "dbo.buyers" }, exports[2].Sheets);
            foreach (var export in exports)
                Assert.Equal(export.Sheets, Enumerable.Range(0, export.Workbook.NumberOfSheets).Select(x => export.Workbook.GetSheetName(x)));

            IWorkbook workbook = exports[0].Workbook;
            // The second row of the Tables sheet, after its header, holds schema, name, title and
            // description.
            Assert.Equal(new List<string> { "dbo", "buyers", "Buyers", "People who buy" }, Sheet(workbook, "Tables")[1]);
            List<List<string>> buyers = Sheet(workbook, "dbo.buyers");
            Assert.Equal(new List<string> { "Table", "buyers (Buyers)" }, buyers[0]);
            Assert.Contains(new List<string> { "Description", "People who buy" }, buyers);
            Assert.Contains(new List<string> { "PK", "Name", "Title", "Data type", "Description" }, buyers);
            // A column that is not part of a key has an empty PK and title cell. The length is
            // added to the type, giving "nvarchar(50)".
            Assert.Contains(new List<string> { "", "name", "", "nvarchar(50)", "Full name" }, buyers);
            Assert.Contains(new List<string> { "IN", "@customer_id", "int", "Who orders" }, Sheet(workbook, "dbo.place_order"));
        }

        [Fact]
        public void ExcelFormExportsTheChosenKindsOfAModule()
        {
            DBTreeNode module = sales.Database.GetDirectoryNode(ObjectType.Module).Nodes.Single();
            string file = Path.Combine(folder, "module.xlsx");
            using (ExcelForm form = new ExcelForm(module))
            {
                form.Show();
                // Every object type the exporter knows starts selected.
                Assert.Equal(ExcelExport.ObjectTypes.ToList(), form.SelectedObjectTypes);
                // Every checkbox except "Tables" is cleared, so only the module's tables are
                // exported. The module holds orders only.
                form.Controls.OfType<CheckBox>().Where(x => x.Text != "Tables").ToList().ForEach(x => x.Checked = false);
                Assert.True(form.Export(file));
            }
            using (FileStream stream = File.OpenRead(file))
            {
                IWorkbook workbook = WorkbookFactory.Create(stream);
                Assert.Equal(new[] { "Tables", "dbo.orders" }, Enumerable.Range(0, workbook.NumberOfSheets).Select(x => workbook.GetSheetName(x)));
            }
        }

        [Fact]
        public void ExcelSheetNamesAreShortUniqueAndValid()
        {
            DatabaseRow databaseRow = new DatabaseRow(DatabaseTypeEnum.DatabasetType.SqlServer, "archive", "Archive", "dbhost", "reader", "secret", false, null);
            Assert.Equal(0, DB.database.Insert(databaseRow));
            int databaseId = databaseRow.Id.Value;
            SalesDatabase.Insert(databaseId, "tables", "history", "orders_of_the_year_by_month_2023", "TABLE");
            SalesDatabase.Insert(databaseId, "tables", "history", "orders_of_the_year_by_month_2024", "TABLE");
            // The schema "a/b" holds a slash, which is not allowed in an Excel sheet name.
            SalesDatabase.Insert(databaseId, "tables", "a/b", "c", "TABLE");
            ExcelExport export = new ExcelExport();

            Assert.True(export.Export(new DBTreeNode { Id = databaseId, DatabaseId = databaseId, Name = "Tables", ObjectType = ObjectType.Folder_Database }, Path.Combine(folder, "archive.xls")));
            // Excel limits sheet names to 31 characters. The first long name is cut to 31 after
            // "history.", and the second, equal to it after 23 characters, is cut to 27 and gets "
            // (2)". The slash becomes a space, so "a/b" and "c" give "a b.c".
            Assert.Equal(new[] { "Tables", "a b.c", "history.orders_of_the_year_by_m", "history.orders_of_the_year_ (2)" }, export.SheetNames.Select(x => x.SheetName));
            // Name keeps the full object name, while SheetName holds the shortened one.
            Assert.Equal("orders_of_the_year_by_month_2024", export.SheetNames.Last().Name);
        }

        [Fact]
        public void CancellingTheSaveDialogExportsNothing()
        {
            InEditor(ObjectType.Table, sales.BuyersId, editor =>
            {
                List<string> dialogs = new List<string>();
                using (Timer timer = new Timer { Interval = 200 })
                {
                    // Every 200 ms any open form titled "Save As" is recorded and closed, which
                    // cancels the dialog the export opens.
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(x => x.Text == "Save As").ToList().ForEach(x => { dialogs.Add(x.Text); x.Close(); });
                    timer.Start();
                    Assert.Empty(MessageBoxes.During(editor.ExportToExcel));
                }
                // The dialog was shown exactly once and the cancellation showed no message.
                Assert.Equal(new[] { "Save As" }, dialogs);
            });
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void ExcelExportToAFileThatCannotBeWrittenShowsTheErrorAndFails()
        {
            bool result = true;
            // The folder "missing" does not exist, so the file cannot be created there.
            List<string> shown = MessageBoxes.During(() => result = new ExcelExport().Export(sales.Database, Path.Combine(folder, "missing", "sales.xlsx")));

            Assert.False(result);
            // The failure is reported to the user with the exception's message after this prefix,
            // and Export returns false.
            Assert.Contains(shown, x => x.Contains("Error while exporting to Excel: "));
        }
    }
}
