/*
 * Lists procedures. The shared object summary decides from the folder's type whether to query them
 * by module or by database, and a double-clicked procedure goes out through ShowProcedureControl.
 */
using System;
using Brivitro.MenuTree;
using static Brivitro.Data.MetadataServer.DB;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.SummaryControls
{
    /// <summary>
    /// The procedures of a database's or a module's "Procedures" folder.
    /// </summary>
    public class ProcedureSummaryUserControl : ObjectSummaryUserControl
    {
        public event EventHandler ShowProcedureControl;

        public ProcedureSummaryUserControl() : base(ObjectType.Procedure) { }

        protected override void ShowObject(object sender, EventArgs e)
        {
            if (ShowProcedureControl != null)
                ShowProcedureControl(sender, e);
        }

        public void SetParameters(DBTreeNode node, ObjectType? objectType)
        {
            // Both queries are passed in, and ShowObjects calls only the one the folder needs.
            ShowObjects(node, objectType, procedure.GetProceduresByModuleWithoutDescription, procedure.GetProceduresByDatabaseWithoutDescription);
        }
    }
}
