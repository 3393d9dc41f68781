/*
 * Lists a view's columns in the grid of the shared object page. It stores them and the view's own
 * fields through the same table and column stores that tables use.
 */
using System.Data;
using DevExpress.XtraGrid.Columns;
using Brivitro.Classes;
using Brivitro.Data.MetadataServer;
using Brivitro.Enums;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// The editor page of a view, with its columns.
    /// </summary>
    public class ViewUserControl : ObjectUserControl
    {
        private GridColumn nullableGridColumn;

        public ViewUserControl() : base(ObjectType.View, "Columns")
        {
            AddGridColumn("#", "ordinal_position", 30);
            AddGridColumn("Name", "name", 140);
            AddGridColumn("Title", "title", 140, true);
            AddGridColumn("Data type", "datatypeLen", 100);
            // Kept in a field because its visibility is set again on every load.
            nullableGridColumn = AddGridCheckColumn("Nullable", "nullable");
            AddGridColumn("Description", "description", 300, true);
        }

        protected override DataRowView GetObject(int id)
        {
            // A view's record is read by id from the table store.
            return DB.table.GetDataById(id);
        }

        protected override DataView GetGridData(int id)
        {
            // Set from the licence each time the grid loads, before the columns are fetched.
            nullableGridColumn.Visible = Licence.IsViewColumnsNullableColumnVisible;
            return DB.column.GetDataByTable(id);
        }

        protected override int UpdateObject(string title, string description, string moduleIds)
        {
            return DB.table.Update(objectId, title, description, moduleIds);
        }

        protected override int UpdateGrid()
        {
            return CommonFunctionsDatabase.UpdateColumns(objectGrid);
        }
    }
}
