// Stand-in for the DevExpress WinForms library (DevExpress.XtraRichEdit and its API.Native namespace), the
// document engine: a RichEditDocumentServer holds a plain document (paragraphs in a few styles, tables whose
// cells hold text or an image, page breaks) that the caller builds, and writes it as it is given: PDF through
// PDFsharp (XtraRichEditPdf.cs), DOCX through DocumentFormat.OpenXml and ODT as a plain OpenDocument package
// (XtraRichEditOpenXml.cs), RTF as RTF text (below). The stand-in cannot write Word 97's binary format: a DOC
// file holds the same RTF text, which word processors open by its content. RichEditControl shows the document
// read-only, as RTF in a RichTextBox, without its pictures.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, Rtf, Doc, OpenXml, OpenDocument }

    public class RichEditDocumentServer : IDisposable
    {
        public RichEditDocumentServer()
        {
            Document = new Document();
        }

        public Document Document { get; private set; }

        public string RtfText { get { return RtfWriter.Write(Document); } }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Rtf:
                case DocumentFormat.Doc:
                    File.WriteAllText(fileName, RtfText, Encoding.ASCII);
                    break;
                case DocumentFormat.OpenXml:
                    OpenXmlWriter.Write(Document, fileName);
                    break;
                case DocumentFormat.OpenDocument:
                    OpenDocumentWriter.Write(Document, fileName);
                    break;
                default:
                    throw new NotSupportedException("The document cannot be saved in the format " + format + ".");
            }
        }

        public void ExportToPdf(string fileName)
        {
            PdfWriter.Write(Document, fileName);
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Shows a document read-only: its RTF in a RichTextBox, without pictures and with table cells
    /// separated by tabs (Mono's cannot load pictures and runs cells together).
    /// </summary>
    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            ReadOnly = true;
            BackColor = SystemColors.Window;
        }

        public string RtfText
        {
            get { return Rtf; }
            set { Rtf = Regex.Replace(Regex.Replace(value, @"\{\\pict[^}]*\}", string.Empty), @"\\cell(?![a-z])", @"\tab"); }
        }
    }

    /// <summary>Font size, weight and spacing (points) of each paragraph style; every writer uses them.</summary>
    internal class StyleFormat
    {
        public double Size, Before, After;
        public bool Bold;

        public static StyleFormat Of(DocumentTextStyle style)
        {
            switch (style)
            {
                case DocumentTextStyle.Title: return new StyleFormat { Size = 26, Bold = true, Before = 160, After = 12 };
                case DocumentTextStyle.Subtitle: return new StyleFormat { Size = 13, Before = 4, After = 4 };
                case DocumentTextStyle.Heading1: return new StyleFormat { Size = 16, Bold = true, Before = 14, After = 6 };
                case DocumentTextStyle.Heading2: return new StyleFormat { Size = 13, Bold = true, Before = 12, After = 4 };
                case DocumentTextStyle.Heading3: return new StyleFormat { Size = 11, Bold = true, Before = 8, After = 3 };
                default: return new StyleFormat { Size = 10, After = 4 };
            }
        }

        public const double TableSize = 9, IconSize = 12;
        /// <summary>A4 with 50 pt margins.</summary>
        public const double PageWidth = 595, PageHeight = 842, Margin = 50, ContentWidth = PageWidth - 2 * Margin;

        public static byte[] Png(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    internal static class RtfWriter
    {
        public static string Write(Document document)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Arial;}}{\colortbl;\red128\green128\blue128;\red230\green230\blue230;}\paperw11906\paperh16838"
                + @"\margl1000\margr1000\margt1000\margb1000" + "\n");
            // A page break is the next paragraph's "page break before" (a \page after a table is lost).
            bool pageBreak = false;
            foreach (DocumentBlock block in document.Blocks)
            {
                DocumentParagraph paragraph = block as DocumentParagraph;
                DocumentTable table = block as DocumentTable;
                if (paragraph != null)
                {
                    StyleFormat format = StyleFormat.Of(paragraph.Style);
                    rtf.AppendFormat(@"\pard\plain{0}\sb{1}\sa{2}\fs{3}{4} {5}\par", pageBreak ? @"\pagebb" : "", (int)(format.Before * 20),
                        (int)(format.After * 20), (int)(format.Size * 2), format.Bold ? @"\b" : "", Text(paragraph.Text)).Append('\n');
                }
                else if (table != null)
                {
                    if (pageBreak)
                        rtf.Append(@"\pard\plain\page" + "\n");
                    WriteTable(rtf, table);
                }
                pageBreak = block is DocumentPageBreak;
            }
            return rtf.Append(@"\pard\plain\par}").ToString();
        }

        private static void WriteTable(StringBuilder rtf, DocumentTable table)
        {
            const string border = @"\brdrs\brdrw10\brdrcf1";
            double total = table.ColumnWidths.Sum();
            for (int r = 0; r < table.Rows.Count; r++)
            {
                bool header = r == 0 && table.HasHeader;
                rtf.Append(@"\trowd\trgaph70\trleft0" + (header ? @"\trhdr" : ""));
                double right = 0;
                foreach (float width in table.ColumnWidths)
                {
                    right += width / total * StyleFormat.ContentWidth * 20;
                    rtf.Append(@"\clbrdrt" + border + @"\clbrdrl" + border + @"\clbrdrb" + border + @"\clbrdrr" + border
                        + (header ? @"\clcbpat2" : "") + @"\cellx" + (int)right);
                }
                rtf.Append('\n');
                foreach (object cell in table.Rows[r])
                {
                    rtf.Append(@"\pard\plain\intbl\fs" + (int)(StyleFormat.TableSize * 2) + (header ? @"\b " : " "));
                    Image image = cell as Image;
                    if (image != null)
                        rtf.AppendFormat(@"{{\pict\pngblip\picw{0}\pich{1}\picwgoal{2}\pichgoal{2} {3}}}", image.Width, image.Height,
                            (int)(StyleFormat.IconSize * 20), string.Concat(StyleFormat.Png(image).Select(x => x.ToString("x2"))));
                    else
                        rtf.Append(Text(cell as string));
                    rtf.Append(@"\cell" + "\n");
                }
                rtf.Append(@"\row" + "\n");
            }
        }

        /// <summary>The text with RTF's special characters escaped, line breaks as \line and other characters as \u.</summary>
        private static string Text(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in (text ?? string.Empty).Replace("\r\n", "\n"))
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c == '\n')
                    escaped.Append(@"\line ");
                else if (c > 127)
                    escaped.Append(@"\u").Append((int)(short)c).Append('?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum DocumentTextStyle { Normal, Title, Subtitle, Heading1, Heading2, Heading3 }

    public abstract class DocumentBlock { }

    public class DocumentParagraph : DocumentBlock
    {
        public string Text { get; set; }
        public DocumentTextStyle Style { get; set; }
    }

    public class DocumentPageBreak : DocumentBlock { }

    /// <summary>Rows of cells, each a string or an Image; ColumnWidths are relative.</summary>
    public class DocumentTable : DocumentBlock
    {
        public DocumentTable(float[] columnWidths)
        {
            ColumnWidths = columnWidths;
            Rows = new List<object[]>();
        }

        public float[] ColumnWidths { get; private set; }
        public List<object[]> Rows { get; private set; }
        /// <summary>The first row is a header: bold, shaded, repeated on each new page.</summary>
        public bool HasHeader { get; set; }

        public void AddRow(params object[] cells)
        {
            Rows.Add(cells);
        }
    }

    public class Document
    {
        public Document()
        {
            Blocks = new List<DocumentBlock>();
        }

        public List<DocumentBlock> Blocks { get; private set; }

        public void AppendParagraph(string text, DocumentTextStyle style = DocumentTextStyle.Normal)
        {
            Blocks.Add(new DocumentParagraph { Text = text, Style = style });
        }

        public void AppendPageBreak()
        {
            Blocks.Add(new DocumentPageBreak());
        }

        /// <summary>A table whose first row is the header.</summary>
        public DocumentTable AppendTable(float[] columnWidths, params string[] header)
        {
            DocumentTable table = new DocumentTable(columnWidths) { HasHeader = true };
            table.AddRow(header);
            Blocks.Add(table);
            return table;
        }
    }
}
