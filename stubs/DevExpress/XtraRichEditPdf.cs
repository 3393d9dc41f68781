// Stand-in for the DevExpress WinForms library (DevExpress.XtraRichEdit's PDF export): lays the document out on
// A4 pages through PDFsharp: paragraphs wrapped to the page width, tables with borders and a header row repeated
// on each page, page numbers at the foot. Text is written in WinAnsi encoding (Western European characters)
// with DejaVu Sans (Debian's fonts-dejavu-core) or, on Windows, Arial.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraRichEdit
{
    internal class PdfWriter
    {
        private const double Padding = 3;
        private static readonly double Bottom = StyleFormat.PageHeight - StyleFormat.Margin;
        private readonly PdfDocument pdf = new PdfDocument();
        private readonly Dictionary<string, XImage> images = new Dictionary<string, XImage>();
        private XGraphics graphics;
        private double y;

        static PdfWriter()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new SystemFontResolver();
        }

        public static void Write(Document document, string fileName)
        {
            PdfWriter writer = new PdfWriter();
            writer.NewPage();
            foreach (DocumentBlock block in document.Blocks)
            {
                if (block is DocumentParagraph)
                    writer.WriteParagraph((DocumentParagraph)block);
                else if (block is DocumentTable)
                    writer.WriteTable((DocumentTable)block);
                else
                    writer.NewPage();
            }
            writer.graphics.Dispose();
            writer.NumberPages();
            writer.pdf.Save(fileName);
        }

        private static XFont Font(double size, bool bold)
        {
            return new XFont("DejaVu Sans", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
        }

        private void NewPage()
        {
            if (graphics != null)
                graphics.Dispose();
            PdfPage page = pdf.AddPage();
            page.Width = XUnit.FromPoint(StyleFormat.PageWidth);
            page.Height = XUnit.FromPoint(StyleFormat.PageHeight);
            graphics = XGraphics.FromPdfPage(page);
            y = StyleFormat.Margin;
        }

        private void NumberPages()
        {
            XFont font = Font(8, false);
            for (int i = 0; i < pdf.PageCount; i++)
                using (XGraphics page = XGraphics.FromPdfPage(pdf.Pages[i], XGraphicsPdfPageOptions.Append))
                    page.DrawString("Page " + (i + 1) + " of " + pdf.PageCount, font, XBrushes.Gray,
                        new XRect(StyleFormat.Margin, Bottom + 15, StyleFormat.ContentWidth, 12), XStringFormats.TopRight);
        }

        private void WriteParagraph(DocumentParagraph paragraph)
        {
            StyleFormat format = StyleFormat.Of(paragraph.Style);
            XFont font = Font(format.Size, format.Bold);
            double lineHeight = format.Size * 1.3;
            List<string> lines = Wrap(paragraph.Text, font, StyleFormat.ContentWidth);
            // A heading is kept with at least two lines of what follows it.
            double keep = paragraph.Style == DocumentTextStyle.Normal ? lineHeight : lineHeight * lines.Count + 30;
            if (y > StyleFormat.Margin && y + format.Before + keep > Bottom)
                NewPage();
            else if (y > StyleFormat.Margin || paragraph.Style == DocumentTextStyle.Title)
                y += format.Before;
            foreach (string line in lines)
            {
                if (y + lineHeight > Bottom)
                    NewPage();
                graphics.DrawString(line, font, XBrushes.Black, new XRect(StyleFormat.Margin, y, StyleFormat.ContentWidth, lineHeight), XStringFormats.TopLeft);
                y += lineHeight;
            }
            y += format.After;
        }

        private void WriteTable(DocumentTable table)
        {
            double total = table.ColumnWidths.Sum();
            double[] widths = table.ColumnWidths.Select(x => x / total * StyleFormat.ContentWidth).ToArray();
            for (int r = 0; r < table.Rows.Count; r++)
            {
                bool header = r == 0 && table.HasHeader;
                double height = RowHeight(table.Rows[r], widths, header);
                if (y + height > Bottom && y > StyleFormat.Margin)
                {
                    NewPage();
                    if (table.HasHeader && !header)
                        WriteRow(table.Rows[0], widths, true, RowHeight(table.Rows[0], widths, true));
                }
                WriteRow(table.Rows[r], widths, header, height);
            }
            y += 6;
        }

        private double RowHeight(object[] row, double[] widths, bool header)
        {
            XFont font = Font(StyleFormat.TableSize, header);
            double height = StyleFormat.IconSize;
            for (int c = 0; c < row.Length && c < widths.Length; c++)
                if (!(row[c] is Image))
                    height = Math.Max(height, Wrap(row[c] as string, font, widths[c] - 2 * Padding).Count * StyleFormat.TableSize * 1.3);
            return height + 2 * Padding;
        }

        private void WriteRow(object[] row, double[] widths, bool header, double height)
        {
            XFont font = Font(StyleFormat.TableSize, header);
            double lineHeight = StyleFormat.TableSize * 1.3, x = StyleFormat.Margin;
            for (int c = 0; c < widths.Length; c++)
            {
                XRect cell = new XRect(x, y, widths[c], height);
                if (header)
                    graphics.DrawRectangle(XBrushes.Gainsboro, cell);
                graphics.DrawRectangle(new XPen(XColors.Gray, 0.5), cell);
                object content = c < row.Length ? row[c] : null;
                if (content is Image)
                    graphics.DrawImage(Picture((Image)content), x + Padding, y + Padding, StyleFormat.IconSize, StyleFormat.IconSize);
                else
                {
                    double top = y + Padding;
                    foreach (string line in Wrap(content as string, font, widths[c] - 2 * Padding))
                    {
                        graphics.DrawString(line, font, XBrushes.Black, new XRect(x + Padding, top, widths[c] - 2 * Padding, lineHeight), XStringFormats.TopLeft);
                        top += lineHeight;
                    }
                }
                x += widths[c];
            }
            y += height;
        }

        /// <summary>One XImage for every distinct picture.</summary>
        private XImage Picture(Image image)
        {
            byte[] png = StyleFormat.Png(image);
            string key = Convert.ToBase64String(png);
            XImage picture;
            if (!images.TryGetValue(key, out picture))
                images[key] = picture = XImage.FromStream(new MemoryStream(png));
            return picture;
        }

        /// <summary>The text's lines, each broken at spaces (or inside a word longer than the width) to fit the width.</summary>
        private List<string> Wrap(string text, XFont font, double width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && graphics.MeasureString(candidate, font).Width > width)
                    {
                        lines.Add(line);
                        candidate = word;
                    }
                    while (candidate.Length > 1 && graphics.MeasureString(candidate, font).Width > width)
                    {
                        int length = candidate.Length - 1;
                        while (length > 1 && graphics.MeasureString(candidate.Substring(0, length), font).Width > width)
                            length--;
                        lines.Add(candidate.Substring(0, length));
                        candidate = candidate.Substring(length);
                    }
                    line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    /// <summary>PDFsharp's fonts: DejaVu Sans, else Arial from the Windows fonts folder, else the first TrueType font found.</summary>
    internal class SystemFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(bold ? "bold" : "regular");
        }

        public byte[] GetFont(string faceName)
        {
            bool bold = faceName == "bold";
            string[] candidates =
            {
                "/usr/share/fonts/truetype/dejavu/" + (bold ? "DejaVuSans-Bold.ttf" : "DejaVuSans.ttf"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), bold ? "arialbd.ttf" : "arial.ttf")
            };
            string file = candidates.FirstOrDefault(File.Exists)
                ?? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).First();
            return File.ReadAllBytes(file);
        }
    }
}
