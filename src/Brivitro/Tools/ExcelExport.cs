using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Tools
{
    /// <summary>
    /// Writes the objects of a tree node (a database, module, folder or single object) to an Excel
    /// workbook: a sheet per object kind listing its objects, then a sheet per object with its
    /// columns or parameters. A file name ending in .xls gives the old binary format, any other
    /// .xlsx.
    /// </summary>
    public class ExcelExport
    {
        public static readonly ObjectType[] ObjectTypes = { ObjectType.Table, ObjectType.View, ObjectType.Procedure, ObjectType.Function };

        private List<SheetNameData> sheetNames = new List<SheetNameData>();
        private ICellStyle headerStyle;

        public List<SheetNameData> SheetNames
        {
            get { return sheetNames; }
        }

        public bool Export(DBTreeNode node, string file)
        {
            return Export(node, file, GetObjectTypes(node));
        }

        /// <summary>
        /// Exports only the given kinds among those of the node. Shows the error and returns false
        /// when the workbook cannot be written.
        /// </summary>
        public bool Export(DBTreeNode node, string file, IEnumerable<ObjectType> objectTypes)
        {
            try
            {
                IWorkbook workbook = Path.GetExtension(file).Equals(".xls", StringComparison.OrdinalIgnoreCase)
                    ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                headerStyle = workbook.CreateCellStyle();
                IFont bold = workbook.CreateFont();
                bold.IsBold = true;
                headerStyle.SetFont(bold);
                sheetNames.Clear();

                bool isObject = ObjectTypes.Contains(node.ObjectType);
                foreach (ObjectType objectType in GetObjectTypes(node).Intersect(objectTypes))
                {
                    List<ObjectRow> objects = GetObjects(node, objectType);
                    if (isObject)
                    {
                        objects = objects.Where(x => x.ObjectId == node.Id).ToList();
                    }
                    else
                    {
                        AddListSheet(workbook, objectType, objects);
                    }
                    objects.ForEach(x => AddObjectSheet(workbook, objectType, x));
                }

                if (workbook.NumberOfSheets == 0)
                {
                    workbook.CreateSheet(AddSheetName(null, null, null, node.Name).SheetName);
                }
                using (FileStream stream = File.Create(file))
                {
                    workbook.Write(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessage("Error while exporting to Excel: ", ex);
                return false;
            }
        }

        /// <summary>
        /// The kinds a node holds: all four for a database or module, the folder's own kind for an
        /// object folder, the object's kind for an object.
        /// </summary>
        public static List<ObjectType> GetObjectTypes(DBTreeNode node)
        {
            switch (node.ObjectType)
            {
                case ObjectType.Folder_Database:
                case ObjectType.Folder_Module:
                    ObjectType? folderType = ObjectTypeEnum.StringToTypeForMenu(node.Name);
                    return ObjectTypes.Where(x => x == folderType).ToList();
                case ObjectType.Table:
                case ObjectType.View:
                case ObjectType.Procedure:
                case ObjectType.Function:
                    return new List<ObjectType> { node.ObjectType };
            }
            return ObjectTypes.ToList();
        }

        /// <summary>
        /// A module and the folders in it carry the module's id, a database and its folders the
        /// database's id; any other node is read through its database.
        /// </summary>
        private List<ObjectRow> GetObjects(DBTreeNode node, ObjectType objectType)
        {
            bool inModule = node.ObjectType == ObjectType.Module || node.ObjectType == ObjectType.Folder_Module;
            int id = inModule || node.ObjectType == ObjectType.Database || node.ObjectType == ObjectType.Folder_Database
                ? node.Id : node.DatabaseId;
            DataView objects = null;
            switch (objectType)
            {
                case ObjectType.Table: objects = inModule ? DB.table.GetTablesByModule(id) : DB.table.GetTablesByDatabase(id); break;
                case ObjectType.View: objects = inModule ? DB.table.GetViewsByModule(id) : DB.table.GetViewsByDatabase(id); break;
                case ObjectType.Procedure: objects = inModule ? DB.procedure.GetProceduresByModule(id) : DB.procedure.GetProceduresByDatabase(id); break;
                case ObjectType.Function: objects = inModule ? DB.procedure.GetFunctionsByModule(id) : DB.procedure.GetFunctionsByDatabase(id); break;
            }
            return (from DataRowView row in objects select new ObjectRow(row)).ToList();
        }

        private void AddListSheet(IWorkbook workbook, ObjectType objectType, List<ObjectRow> objects)
        {
            ISheet sheet = workbook.CreateSheet(AddSheetName(null, null, null, ObjectTypeEnum.TypeToStringForMenu(objectType)).SheetName);
            AddRow(sheet, true, "Schema", "Name", "Title", "Description");
            objects.ForEach(x => AddRow(sheet, false, x.Schema, x.Name, x.Title, HtmlToText(x.Description)));
            SetColumnWidths(sheet, 4);
        }

        private void AddObjectSheet(IWorkbook workbook, ObjectType objectType, ObjectRow objectRow)
        {
            SheetNameData sheetName = AddSheetName(objectRow.Schema, objectRow.Name, objectType, objectRow.Schema + "." + objectRow.Name);
            ISheet sheet = workbook.CreateSheet(sheetName.SheetName);
            AddRow(sheet, true, ObjectTypeEnum.TypeToStringForSingle(objectType), objectRow.DisplayedName);
            AddRow(sheet, false, "Schema", objectRow.Schema);
            AddRow(sheet, false, "Name", objectRow.Name);
            AddRow(sheet, false, "Title", objectRow.Title);
            AddRow(sheet, false, "Description", HtmlToText(objectRow.Description));
            sheet.CreateRow(sheet.LastRowNum + 1);

            if (objectType == ObjectType.Table || objectType == ObjectType.View)
            {
                AddRow(sheet, true, "PK", "Name", "Title", "Data type", "Description");
                foreach (DataRowView column in DB.column.GetDataByTable(objectRow.ObjectId))
                {
                    ColumnRow columnRow = new ColumnRow(column);
                    AddRow(sheet, false, columnRow.IsPk ? "PK" : null, columnRow.Name, columnRow.Title, columnRow.DataType, columnRow.Description);
                }
            }
            else
            {
                AddRow(sheet, true, "Mode", "Name", "Data type", "Description");
                foreach (DataRowView parameter in DB.parameter.GetDataByProcedure(objectRow.ObjectId))
                {
                    ParameterRow parameterRow = new ParameterRow(parameter);
                    AddRow(sheet, false, parameterRow.ParameterMode, parameterRow.Name, parameterRow.DataType, parameterRow.Description);
                }
            }
            SetColumnWidths(sheet, 5);
        }

        /// <summary>
        /// Sheet names are at most 31 characters, without []:*?/\, and unique in a workbook
        /// whatever the case: a repeated name gets " (2)", " (3)" and so on.
        /// </summary>
        private SheetNameData AddSheetName(string schema, string name, ObjectType? objectType, string sheetName)
        {
            sheetName = WorkbookUtil.CreateSafeSheetName(sheetName);
            string uniqueName = sheetName;
            for (int i = 2; sheetNames.Any(x => x.SheetName.Equals(uniqueName, StringComparison.OrdinalIgnoreCase)); i++)
            {
                string suffix = " (" + i + ")";
                uniqueName = sheetName.Substring(0, Math.Min(sheetName.Length, 31 - suffix.Length)) + suffix;
            }
            SheetNameData sheetNameData = new SheetNameData(schema, name, objectType, uniqueName);
            sheetNames.Add(sheetNameData);
            return sheetNameData;
        }

        private void AddRow(ISheet sheet, bool isHeader, params string[] values)
        {
            IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1);
            for (int i = 0; i < values.Length; i++)
            {
                ICell cell = row.CreateCell(i);
                cell.SetCellValue(values[i]);
                if (isHeader)
                {
                    cell.CellStyle = headerStyle;
                }
            }
        }

        /// <summary>
        /// The last column holds the descriptions and gets the most room.
        /// </summary>
        private void SetColumnWidths(ISheet sheet, int count)
        {
            for (int i = 0; i < count; i++)
            {
                sheet.SetColumnWidth(i, (i == count - 1 ? 80 : 24) * 256);
            }
        }

        /// <summary>
        /// Object descriptions are HTML; the sheet gets their text.
        /// </summary>
        private static string HtmlToText(string html)
        {
            object content = PrepareValue.HtmlTextToXml(html);
            return content == null || content is string ? (string)content : new XElement("root", content).Value;
        }
    }
}
