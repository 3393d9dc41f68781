/*
 * Holds the name, header and description shared by documented objects, read from a metadata
 * DataRow with name and description columns. Each constructor forms Name and NameHeader
 * differently. The database one uses a header counter started at 1. ColumnDoc adds a data type and
 * key icon, and GetColumns turns a table's column rows into a bindable list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using DevExpress.Utils;
using Brivitro.Tools;

namespace Brivitro.Classes.Documentation
{
    public class ObjectDoc
    {
        public string Name { get; set; }
        public string NameHeader { get; set; }
        public string Description { get; set; }
        
        public ObjectDoc() { }

        public ObjectDoc(DataRow row, bool withName = true)
        {
            if (withName)
                Name = PrepareValue.ToString(row["name"]);
            RetrieveDescription(row);
        }

        public ObjectDoc(DataRow row, ObjectTypeEnum.ObjectType objectType)
        {
            // For any other object type this constructor leaves every property unset.
            if (objectType == ObjectTypeEnum.ObjectType.Database)
            {
                Name = PrepareValue.ToString(row["name"]);
                DocHeaders docHeaders = new DocHeaders(1);
                NameHeader = docHeaders.CreateModuleNameWithOrder(row["title"] as string);
                RetrieveDescription(row);
            }
        }

        public ObjectDoc(DataRow row, DocHeaders docHeaders, int order, ObjectTypeEnum.ObjectType objectType)
        {
            // Name combines the row's name and title, and the ordered header is built from that
            // combined value.
            Name = PrepareValue.CreateNameDisplayed(row["name"], row["title"]);

            NameHeader = docHeaders.CreateNameWithOrder(Name, order, objectType);

            RetrieveDescription(row);
        }

        private void RetrieveDescription(DataRow row)
        {
            Description = PrepareValue.ToString(row["description"]);
        }
    }

    public class ColumnDoc : ObjectDoc
    {
        public string DataType { get; set; }
        public System.Drawing.Bitmap Icon { get; set; }

        public ColumnDoc() {  }

        public ColumnDoc(DataRow row) : base(row)
        {
            // The base constructor already loaded Name from the name column, so here it is
            // recombined with the title.
            Name = PrepareValue.CreateNameDisplayed(Name, row["title"]);
            DataType = PrepareValue.ToString(row["datatypeLen"]);
            Icon = Icons.SetColumnPKIconDoc(row);
        }

        public static BindingList<ColumnDoc> GetColumns(int tableId)
        {
            DataView columnsDataView;
            IEnumerable<ColumnDoc> columnsDocRows;
            BindingList<ColumnDoc> columnsDocList;

            try
            {
                columnsDataView = Data.MetadataServer.DB.column.GetDataByTableDoc(tableId);

                // Select is lazy, so each ColumnDoc is built during ToList inside the try, and
                // failures in the constructor are caught as well.
                columnsDocRows = columnsDataView.Table.AsEnumerable().Select(column => new ColumnDoc(column));
                columnsDocList = new BindingList<ColumnDoc>(columnsDocRows.ToList());
            }
            catch (Exception e)
            {
                CustomMessageBox.CustomMessageBoxForm.Show("Error while getting columns from the table. Details: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // After the error box is shown, callers receive null rather than an empty list and
                // must check for it.
                columnsDocList = null;
            }

            return columnsDocList;
        }
    }
}
