/*
 * Tests the documentation output for a "sales" database by generating it through DocWizardForm and
 * DocGeneratingForm and reading each written file back as text. The constructor enriches the
 * database on its first run only: it adds a description, a key, a relation, a trigger and a
 * function parameter. Generate drives the wizard's file page, and Text pulls comparable text out
 * of PDF, RTF, DOCX or ODT output. Each test owns a fresh temporary folder, which Dispose deletes.
 * The free-tier test changes the licence and restores PRO in finally, because the other tests
 * expect the PRO list of formats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Brivitro.Documentation;
using Brivitro.Enums;
using Brivitro.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Brivitro.Tests
{
    /// <summary>
    /// The documentation of the "sales" database (ExportTests), with a description, a key, a
    /// relation and a trigger on orders and a parameter of the function, generated through the
    /// wizard and the report window and read back from each file.
    /// </summary>
    [Collection("repository")]
    public class DocumentationTests : IDisposable
    {
        /// <summary>
        /// Static, so one SalesDatabase with its extra rows is built for the whole class rather
        /// than for each test instance that xUnit creates. It is separate from ExportTests' own
        /// field, so that class's database stays unmodified.
        /// </summary>
        private static SalesDatabase sales;
        /// <summary>
        /// A unique folder per test instance, so files from one test never satisfy another test's
        /// assertions.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brivitro_doc_" + Guid.NewGuid().ToString("N"));

        // Every section: the database's description is chapter 1, the module 2, the objects in no module 3.
        private static readonly string[] Everything = { "Sales", "Database documentation", "1. Sales", "Orders of the shop", "2. Ordering", "2.1. orders",
            "buyer_id", "pk_orders", "fk_orders_buyers", "orders.buyer_id = buyers.id", "3. Other objects", "3.1. buyers (Buyers)", "nvarchar(50)",
            "People who buy", "3.2. big_orders", "3.3. place_order", "@customer_id", "Who orders", "3.4. order_total", "@order_id" };
        /// <summary>
        /// The trigger inserted below has after = 1, on_insert = 1 and on_update = 1, which the
        /// documentation is expected to render as TriggerWhen.
        /// </summary>
        private const string Trigger = "trg_orders_audit", TriggerWhen = "After Insert, Update";

        public DocumentationTests(RepositoryFixture repository)
        {
            // The repository rows are added once, when the shared database is first created, so
            // later test instances do not insert duplicate keys, relations and triggers.
            if (sales == null)
            {
                sales = new SalesDatabase();
                // The description is stored as HTML, and Everything expects its text "Orders of
                // the shop" without the tags.
                repository.Sql("update databases set description = '<p>Orders of the shop</p>' where database_id = " + sales.DatabaseId);
                // The existing id columns of orders and buyers are looked up by name, since the
                // key and the relation below point at them.
                int orderId = ColumnId(repository, sales.OrdersId, "id"), buyerId = ColumnId(repository, sales.BuyersId, "id");
                // orders gets a second column, buyer_id, at position 2. scope_identity returns its
                // new id, which the relation uses as its foreign-key side.
                int orderBuyerId = Convert.ToInt32(repository.Sql("insert into columns (table_id, ordinal_position, name, datatype, nullable, status) values ("
                    + sales.OrdersId + ", 2, 'buyer_id', 'int', 1, 'NEW'); select scope_identity()"));
                // The primary key pk_orders is created first and then given orders.id as its
                // single column, at position 1.
                int key = Convert.ToInt32(repository.Sql("insert into unique_constraints (table_id, name, primary_key, disabled, source, status) values ("
                    + sales.OrdersId + ", 'pk_orders', 1, 0, 'DBMS', 'NEW'); select scope_identity()"));
                repository.Sql("insert into unique_constraints_columns (unique_constraint_id, column_id, ordinal_position) values (" + key + ", " + orderId + ", 1)");
                // fk_orders_buyers links orders (fk side) to buyers (pk side). Its column pair,
                // buyer_id to buyers.id, is what appears as "orders.buyer_id = buyers.id".
                int relation = Convert.ToInt32(repository.Sql("insert into tables_relations (fk_table_id, pk_table_id, name, source, status) values ("
                    + sales.OrdersId + ", " + sales.BuyersId + ", 'fk_orders_buyers', 'DBMS', 'NEW'); select scope_identity()"));
                repository.Sql("insert into tables_relations_columns (table_relation_id, column_fk_id, column_pk_id, ordinal_position) values ("
                    + relation + ", " + orderBuyerId + ", " + buyerId + ", 1)");
                repository.Sql("insert into triggers (table_id, name, [before], [after], instead_of, on_insert, on_update, on_delete, disabled, status) values ("
                    + sales.OrdersId + ", '" + Trigger + "', 0, 1, 0, 1, 1, 0, 0, 'NEW')");
                // The parameter is inserted through a select, so order_total's procedure_id is
                // found by database and name instead of being passed in.
                repository.Sql("insert into parameters (procedure_id, ordinal_position, name, datatype, parameter_mode, status) select procedure_id, 1, '@order_id', 'int', 'IN', 'NEW' "
                    + "from procedures where database_id = " + sales.DatabaseId + " and name = 'order_total'");
            }
            // Created again for every test, because Dispose removes it recursively after each one.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static int ColumnId(RepositoryFixture repository, int tableId, string name)
        {
            // Returns the id of the column with that name in the table; the name is concatenated
            // into the SQL as a quoted literal.
            return Convert.ToInt32(repository.Sql("select column_id from columns where table_id = " + tableId + " and name = '" + name + "'"));
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches every nested control and requires exactly one match, so a missing or
            // duplicated control name fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static List<string> Formats(DocWizardForm wizard)
        {
            // The wizard's format choices in display order, as the extensions of the
            // ExportDocTypesElem values behind the radio items. Generate uses this order to turn
            // an extension into a SelectedIndex.
            return Find<RadioGroup>(wizard, "formatRadioGroup").Properties.Items.Select(x => ((ExportDocTypesElem)x.Value).Extension).ToList();
        }

        /// <summary>
        /// Fills the file page, picks the format and generates; the messages shown.
        /// </summary>
        private List<string> Generate(DocWizardForm wizard, string fileName, string extension, bool generates = true)
        {
            Find<TextEdit>(wizard, "directoryTextEdit").Text = folder;
            Find<TextEdit>(wizard, "fileNameTextEdit").Text = fileName;
            // IndexOf returns -1 for an extension the wizard does not offer, which leaves no
            // format selected.
            Find<RadioGroup>(wizard, "formatRadioGroup").SelectedIndex = Formats(wizard).IndexOf(extension);
            bool generated = false;
            // The flag is captured inside the lambda so that wizard.Generate runs while
            // MessageBoxes.During collects the messages shown.
            List<string> shown = MessageBoxes.During(() => generated = wizard.Generate());
            // The collected messages are joined into the failure text, so an unexpected result
            // shows why the wizard refused or accepted.
            Assert.True(generated == generates, string.Join(" | ", shown));
            return shown;
        }

        /// <summary>
        /// The text of a PDF's pages (its WinAnsi strings), an RTF file, or a DOCX's or ODT's content.
        /// </summary>
        private static string Text(string file)
        {
            StringBuilder text = new StringBuilder();
            // Only the first operand of each Tj operator is read, so each shown string becomes one
            // line. Text drawn with other operators would not appear.
            if (file.EndsWith(".pdf"))
                using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                    foreach (PdfPage page in pdf.Pages)
                        foreach (COperator show in ContentReader.ReadContent(page).OfType<COperator>().Where(x => x.OpCode.OpCodeName == OpCodeName.Tj))
                            text.AppendLine(((CString)show.Operands[0]).Value);
            else if (file.EndsWith(".rtf"))
                text.Append(File.ReadAllText(file));
            else
                using (ZipArchive zip = ZipFile.OpenRead(file))
                using (Stream content = zip.GetEntry(file.EndsWith(".docx") ? "word/document.xml" : "content.xml").Open())
                    foreach (XText node in XDocument.Load(content).DescendantNodes().OfType<XText>())
                        text.AppendLine(node.Value);
            return text.ToString();
        }

        [Fact]
        public void FreeTierGeneratesPdfOnlyWithEverySection()
        {
            // FREE is set before the wizard is built, because the formats offered are checked
            // straight after construction.
            Licence.SetFunctionality(LicenseTypeEnum.LicenseType.FREE);
            // The export type list is emptied before the wizard is built and again in finally, so
            // the tier set here and the restored PRO tier each start from an empty list.
            ExportDocTypes.exportTypes.Clear();
            try
            {
                using (DocWizardForm wizard = new DocWizardForm(sales.DatabaseId))
                {
                    // Under FREE only PDF is offered, and the success message must name the full
                    // path of the saved file.
                    Assert.Equal(new[] { ".pdf" }, Formats(wizard));
                    Assert.Contains(Generate(wizard, "sales", ".pdf"), x => x.Contains("The documentation has been saved to " + Path.Combine(folder, "sales.pdf")));
                }
                string text = Text(Path.Combine(folder, "sales.pdf"));
                // With no section unchecked, the PDF holds every expected string plus the trigger
                // and its "After Insert, Update" timing.
                Assert.All(Everything.Concat(new[] { Trigger, TriggerWhen }), x => Assert.Contains(x, text));
            }
            finally
            {
                // PRO is restored even when an assertion fails, since the other tests expect the
                // five PRO formats.
                Licence.SetFunctionality(LicenseTypeEnum.LicenseType.PRO);
                ExportDocTypes.exportTypes.Clear();
            }
        }

        [Fact]
        public void ProTierGeneratesPdfRtfAndDocxWithTheChosenSections()
        {
            // No licence is set here, so the PRO tier left by the fixture or by the free-tier
            // test's finally is the one in effect.
            ExportDocTypes.exportTypes.Clear();
            foreach (string extension in new[] { ".pdf", ".rtf", ".docx" })
            {
                using (DocWizardForm wizard = new DocWizardForm(sales.DatabaseId))
                {
                    // Rechecked on every loop pass, with a new wizard for each of the three
                    // formats.
                    Assert.Equal(new[] { ".pdf", ".rtf", ".doc", ".docx", ".odt" }, Formats(wizard));
                    TreeView sections = Find<TreeView>(wizard, "sectionsTreeView");
                    // The Triggers section is cleared under Tables, and then the whole Views
                    // section.
                    sections.Nodes.Cast<TreeNode>().Single(x => x.Text == "Tables").Nodes.Cast<TreeNode>().Single(x => x.Text == "Triggers").Checked = false;
                    sections.Nodes.Cast<TreeNode>().Single(x => x.Text == "Views").Checked = false;
                    Generate(wizard, "sales", extension);
                }
                string text = Text(Path.Combine(folder, "sales" + extension));
                // Without the view, the numbering in chapter 3 closes up: big_orders (3.2) drops
                // out, so place_order moves from 3.3 to 3.2 and order_total from 3.4 to 3.3. The
                // replacements run in that order, because doing "3.4." first would turn
                // order_total's number into 3.3 and then into 3.2.
                Assert.All(Everything.Except(new[] { "3.2. big_orders" }).Select(x => x.Replace("3.3.", "3.2.").Replace("3.4.", "3.3.")), x => Assert.Contains(x, text));
                Assert.DoesNotContain(Trigger, text);
                Assert.DoesNotContain("big_orders", text);
            }
        }

        [Fact]
        public void EmptyOrInvalidFileNameGetsItsMessageAndNothingIsWritten()
        {
            using (DocWizardForm wizard = new DocWizardForm(sales.DatabaseId))
            {
                // A name of a single space counts as empty. In both cases Generate must return
                // false and show exactly one message.
                Assert.Contains("Enter the name of the file.", Generate(wizard, " ", ".pdf", false).Single());
                // A slash is one of the forbidden characters, so the whole name is refused instead
                // of being treated as a subfolder.
                Assert.Contains("The file name cannot contain any of the characters \\ / : * ? \" < > |.", Generate(wizard, "sales/2024", ".pdf", false).Single());
            }
            // Neither refused attempt may leave a file or folder behind.
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void ReportWindowShowsTheWholeDatabaseAndSavesItInAnOfferedFormat()
        {
            // The report window builds its list of formats itself, so the list is emptied first.
            ExportDocTypes.exportTypes.Clear();
            using (DocGeneratingForm form = new DocGeneratingForm(sales.DatabaseId))
            {
                // The text in the report window's rich editor, checked before any save. It
                // includes the trigger and the view, since no section is deselected here.
                string shown = Find<DevExpress.XtraRichEdit.RichEditControl>(form, "richEditControl").Text;
                Assert.All(new[] { "2.1. orders", Trigger, "3.2. big_orders", "@order_id" }, x => Assert.Contains(x, shown));

                // The format is chosen from the extension passed to Save; here it is ODT.
                Assert.True(form.Save(Path.Combine(folder, "sales.odt")));
                Assert.All(Everything.Concat(new[] { Trigger }), x => Assert.Contains(x, Text(Path.Combine(folder, "sales.odt"))));
                // OpenDocument: the package's first entry is its mimetype, stored (method 0) and without extra fields.
                byte[] odt = File.ReadAllBytes(Path.Combine(folder, "sales.odt"));
                // These are the ZIP local-header fields for the first entry: the compression
                // method at byte 8 and the extra-field length at byte 28. Both are unsigned, so a
                // sum of 0 means both are 0.
                Assert.Equal(0, BitConverter.ToUInt16(odt, 8) + BitConverter.ToUInt16(odt, 28));
                // The entry name starts at byte 30. The 47 bytes are the 8 of "mimetype" followed
                // by its stored 39-byte content.
                Assert.Equal("mimetypeapplication/vnd.oasis.opendocument.text", Encoding.ASCII.GetString(odt, 30, 47));
                bool saved = false;
                // An extension in capitals is the same format.
                Assert.Empty(MessageBoxes.During(() => saved = form.Save(Path.Combine(folder, "sales.PDF"))));
                // No message and a true result mean the capitalised .PDF was accepted. The "%PDF"
                // header then confirms the file really is a PDF.
                Assert.True(saved);
                Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(folder, "sales.PDF")), 0, 4));
                // Set to true first, so that the assertion below proves Save returned false rather
                // than never running.
                saved = true;
                Assert.Contains("Choose one of the formats offered: .pdf, .rtf, .doc, .docx, .odt.",
                    MessageBoxes.During(() => saved = form.Save(Path.Combine(folder, "sales.txt"))).Single());
                // An unoffered extension is refused with one message that lists the formats
                // offered.
                Assert.False(saved);
            }
        }
    }
}
