/*
 * Builds a rich-text document from a loaded database description and writes it to a file. The
 * constructor does the whole build in order: title page and legend, the optional database
 * description, then each module with its tables, views, procedures and functions. Each object
 * section is added only when its row list holds items. HTML descriptions are turned into plain
 * text by Plain before they reach paragraphs or table cells. Export is called after construction
 * and picks the format from the file name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Brivitro.Classes.Documentation;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Brivitro.Documentation
{
    /// <summary>
    /// The documentation's layout: title page, legend, the database's description as chapter 1
    /// (unless hidden), then one chapter per module with its tables and views (columns, keys,
    /// relations, triggers) and procedures and functions (parameters), each section only when it
    /// was loaded and holds rows.
    /// </summary>
    public class DocReport
    {
        public RichEditDocumentServer DocumentServer { get; private set; }
        /// <summary>
        /// Shortcut to DocumentServer's document; every Append call in this class writes through
        /// it, so content lands in the order the methods run.
        /// </summary>
        private Document document;

        public DocReport(DatabaseDoc databaseDoc)
        {
            DocumentServer = new RichEditDocumentServer();
            document = DocumentServer.Document;
            // The title page must come first. Each AddModule begins with a page break, so every
            // module starts on a new page after the title, legend and description.
            AddTitlePage(databaseDoc);
            foreach (ModuleDoc module in databaseDoc.Modules)
                AddModule(module);
        }

        /// <summary>
        /// Saves the document in the format of the file's extension (ExportDocTypes).
        /// </summary>
        public void Export(string fileName)
        {
            DocumentFormat documentFormat = ExportDocTypes.GetDocumentFormat(fileName);
            // When ExportDocTypes finds no rich-text format for the name, the document is written
            // as PDF instead of being rejected.
            if (documentFormat == DocumentFormat.Undefined)
                DocumentServer.ExportToPdf(fileName);
            else
                DocumentServer.SaveDocument(fileName, documentFormat);
        }

        private void AddTitlePage(DatabaseDoc databaseDoc)
        {
            TitlePage titlePage = databaseDoc.TitlePage;
            document.AppendParagraph(titlePage.Title, DocumentTextStyle.Title);
            document.AppendParagraph("Database documentation", DocumentTextStyle.Subtitle);
            document.AppendParagraph("Database: " + titlePage.DatabaseName + "\nHost: " + titlePage.Host + "\nDBMS: " + titlePage.DatabaseType
                + "\nGenerated: " + titlePage.Date);
            document.AppendPageBreak();
            document.AppendParagraph("Legend", DocumentTextStyle.Heading1);
            // Width ratio 1:12 keeps the icon column narrow; its header is empty, so only the
            // meaning column is captioned.
            DocumentTable legend = document.AppendTable(new float[] { 1, 12 }, "", "Meaning");
            foreach (var row in databaseDoc.Legend)
                legend.AddRow(row.Icon, row.Description);
            // When hidden, neither the heading nor the description is written, and the first
            // module follows the legend directly.
            if (!titlePage.HideDescription)
            {
                document.AppendParagraph(databaseDoc.NameHeader, DocumentTextStyle.Heading1);
                AddDescription(titlePage.Description);
            }
        }

        private void AddModule(ModuleDoc module)
        {
            document.AppendPageBreak();
            document.AppendParagraph(module.NameHeader, DocumentTextStyle.Heading1);
            AddDescription(module.Description);
            // A null list counts as empty, so a section that was never loaded is skipped instead
            // of throwing.
            foreach (TableViewDoc table in module.Tables ?? Enumerable.Empty<TableViewDoc>())
                AddTable(table, "Table");
            foreach (TableViewDoc view in module.Views ?? Enumerable.Empty<TableViewDoc>())
                AddTable(view, "View");
            foreach (ProcedureFunctionDoc procedure in module.Procedures ?? Enumerable.Empty<ProcedureFunctionDoc>())
                AddProcedure(procedure, "Procedure");
            foreach (ProcedureFunctionDoc function in module.Functions ?? Enumerable.Empty<ProcedureFunctionDoc>())
                AddProcedure(function, "Function");
        }

        private void AddTable(TableViewDoc table, string kind)
        {
            document.AppendParagraph(table.NameHeader, DocumentTextStyle.Heading2);
            document.AppendParagraph(kind);
            AddDescription(table.Description);
            AddSection("Columns", table.Columns, new float[] { 1, 6, 4, 9 }, new[] { "", "Name", "Data type", "Description" },
                x => new object[] { x.Icon, x.Name, x.DataType, Plain(x.Description) });
            AddSection("Keys", table.UniqueConstraints, new float[] { 1, 6, 6, 7 }, new[] { "", "Name", "Columns", "Description" },
                x => new object[] { x.Icon, x.Name, x.Columns, Plain(x.Description) });
            // Primary-key relations come first, then foreign-key ones, in a single table; either
            // list may be null, and the section disappears only when both are empty. ToList is
            // needed because AddSection takes an IList.
            AddSection("Relations", (table.PKRelations ?? Enumerable.Empty<RelationsDoc>()).Concat(table.FKRelations ?? Enumerable.Empty<RelationsDoc>()).ToList(),
                new float[] { 1, 5, 4, 7, 5 }, new[] { "", "Name", "Table", "Join", "Description" },
                x => new object[] { x.Icon, x.Name, x.Table, x.Join, Plain(x.Description) });
            AddSection("Triggers", table.Triggers, new float[] { 1, 6, 5, 8 }, new[] { "", "Name", "When", "Description" },
                x => new object[] { x.Icon, x.Name, x.When, Plain(x.Description) });
        }

        private void AddProcedure(ProcedureFunctionDoc procedure, string kind)
        {
            document.AppendParagraph(procedure.NameHeader, DocumentTextStyle.Heading2);
            document.AppendParagraph(kind);
            AddDescription(procedure.Description);
            AddSection("Parameters", procedure.Parameters, new float[] { 1, 6, 4, 9 }, new[] { "", "Name", "Data type", "Description" },
                x => new object[] { x.Icon, x.Name, x.DataType, Plain(x.Description) });
        }

        private void AddSection<T>(string title, IList<T> rows, float[] columnWidths, string[] header, System.Func<T, object[]> cells)
        {
            // Null or empty rows add nothing: no heading and no header-only table.
            if (rows == null || rows.Count == 0)
                return;
            document.AppendParagraph(title, DocumentTextStyle.Heading3);
            DocumentTable table = document.AppendTable(columnWidths, header);
            foreach (T row in rows)
                table.AddRow(cells(row));
        }

        private void AddDescription(string description)
        {
            string text = Plain(description);
            // A description that is empty after stripping markup leaves no blank paragraph.
            if (text.Length > 0)
                document.AppendParagraph(text);
        }

        /// <summary>
        /// Descriptions are HTML: the text, with line breaks for br and the ends of paragraphs,
        /// divisions and list items.
        /// </summary>
        private static string Plain(string html)
        {
            // Text without a tag only has its entities decoded, for example "a &amp; b" becomes "a
            // & b"; null becomes an empty string.
            if (string.IsNullOrEmpty(html) || !html.Contains("<"))
                return WebUtility.HtmlDecode(html ?? string.Empty).Trim();
            // Breaks must be inserted before tags are removed, or the line boundaries would be
            // lost; tag names match in any case.
            string text = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</li>", "\n", RegexOptions.IgnoreCase);
            // Decoding after stripping keeps an encoded "&lt;b&gt;" as literal text instead of
            // removing it as a tag.
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            // Collapses runs of blank lines, for example "<p>a<br></p><p>b</p>" gives "a\n\nb\n",
            // then "a\nb\n", and after Trim "a\nb".
            return Regex.Replace(text, @"\n\s*\n+", "\n").Trim();
        }
    }
}
