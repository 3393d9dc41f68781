/*
 * Turns relation rows into documentation entries, each holding the other table's name, an icon and
 * the join condition. The getPKRelations flag picks both which DB.relation query runs and which
 * table-name column each entry reads. GetRelations maps every row of the returned view into an
 * entry and wraps them in a BindingList for binding. On any exception it shows an error box and
 * returns null, so callers must check for null.
 */
using System.Data;
using System.Linq;
using System.ComponentModel;
using Brivitro.Data.MetadataServer;
using System;
using System.Collections.Generic;
using Brivitro.Tools;
using System.Drawing;
using CustomMessageBox;

namespace Brivitro.Classes.Documentation
{
    public class RelationsDoc : ObjectDoc
    {
        public String Table { get; set; }
        public String Join { get; set; }
        public Bitmap Icon { get; set; }

        public RelationsDoc() : base()
        {

        }


        public RelationsDoc(DataRow row, bool getPKRelations) : base(row, true)
        {
            // The flag picks the column: true reads pk_table_name, false reads fk_table_name.
            Table = getPKRelations ? PrepareValue.ToString(row["pk_table_name"]) : PrepareValue.ToString(row["fk_table_name"]);
            Icon = Tools.Icons.SetIconDoc(row, ObjectTypeEnum.ObjectType.Relation, getPKRelations);
            Join = PrepareValue.ToString(row["join_condition"]);
        }

        public static BindingList<RelationsDoc> GetRelations(Int32 tableId, bool getPKRelations)
        {
            try
            {

                DataView dv = getPKRelations ? DB.relation.GetPKByTableDoc(tableId) : DB.relation.GetFKByTableDoc(tableId);
                var relations = from relation in dv.Table.AsEnumerable()
                                select new RelationsDoc(relation, getPKRelations);

                // The LINQ query is deferred, so rows are only turned into entries here, inside
                // the try, and a failing row still reaches the catch.
                List<RelationsDoc> lista = new List<RelationsDoc>(relations);
                return new BindingList<RelationsDoc>(lista);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Error while getting relations from the table. Details: " + ex.Message, "Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                // Null, not an empty list, signals failure.
                return null;
            }
        }



    }
}
