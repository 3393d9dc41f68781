using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Documentation
{
    /// <summary>
    /// Lists the export formats offered and derives file-dialog filters and rich-edit formats from
    /// them.
    /// </summary>
    public class ExportDocTypes
    {
        public static List<ExportDocTypesElem> exportTypes = new List<ExportDocTypesElem>(); 
        
        public static List<ExportDocTypesElem> GetExportTypes()
        {
            // The list is built once, on the first call that finds it empty, so the licence must
            // be set before then.
            if (exportTypes.Count == 0)
            {
                // PDF is always offered, first, and carries DocumentFormat.Undefined.
                exportTypes.Add(new ExportDocTypesElem("PDF", ".pdf", DocumentFormat.Undefined));
                if (Enums.Licence.AreWordExportsEnable)
                {
                    exportTypes.Add(new ExportDocTypesElem("Rich Text Format", ".rtf", DocumentFormat.Rtf));
                    exportTypes.Add(new ExportDocTypesElem("Word 97-2003 Document", ".doc", DocumentFormat.Doc));
                    exportTypes.Add(new ExportDocTypesElem("Word Document", ".docx", DocumentFormat.OpenXml));
                    exportTypes.Add(new ExportDocTypesElem("OpenDocument Text", ".odt", DocumentFormat.OpenDocument));
                }
            }
            return exportTypes;
        }

        public static DocumentFormat GetDocumentFormat(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName);
            List<ExportDocTypesElem> exportTypes = GetExportTypes();
            // Matching ignores case, so ".DOCX" is taken as ".docx"; the name must end in a listed
            // extension.
            ExportDocTypesElem elem = exportTypes.SingleOrDefault(x => x.Extension.Equals(extension, StringComparison.OrdinalIgnoreCase));
            return elem.DocumentFormat;
        }

        public static string GetFilters()
        {
            StringBuilder filters = new StringBuilder();
            List<ExportDocTypesElem> exportTypes = GetExportTypes();
            foreach (ExportDocTypesElem elem in exportTypes)
            {
                filters.Append(elem.Name).Append(" (*").Append(elem.Extension).Append(")|*")
                    .Append(elem.Extension).Append("|");
            }

            String filtersStr = filters.ToString();

            // Each entry adds "Name (*.ext)|*.ext|" and the last bar is cut, e.g. "PDF
            // (*.pdf)|*.pdf". The count check keeps Substring off an empty string.
            return exportTypes.Count > 0 ? filtersStr.Substring(0, filtersStr.Length - 1) : filtersStr;
        }
    }
}
