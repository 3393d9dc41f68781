/*
 * Lists tables the same way the procedure summary lists procedures, using table queries, and
 * passes a double-clicked table on through ShowTableControl.
 */
using System;
using Brivitro.MenuTree;
using static Brivitro.Data.MetadataServer.DB;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.SummaryControls
{
    /// <summary>
    /// The tables of a database's or a module's "Tables" folder.
    /// </summary>
    public class TableSummaryUserControl : ObjectSummaryUserControl
    {
        public event EventHandler ShowTableControl;

        public TableSummaryUserControl() : base(ObjectType.Table) { }

        protected override void ShowObject(object sender, EventArgs e)
        {
            if (ShowTableControl != null)
                ShowTableControl(sender, e);
        }

        public void SetParameters(DBTreeNode node, ObjectType? objectType)
        {
            // With objectType Module the tables are read by module id, otherwise by database id;
            // both come from node.Id.
            ShowObjects(node, objectType, table.GetTablesByModuleWithoutDescription, table.GetTablesByDatabaseWithoutDescription);
        }
    }
}
