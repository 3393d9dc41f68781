/*
 * Builds documentation entries for the unique constraints of one table. GetUniqueContraints loads
 * the constraint rows for a table id and wraps each row in a UniqueContraintDoc, then returns them
 * as a BindingList for data binding. Each entry takes its base fields from the row, its column
 * text from joined_columns and a key icon.
 */
using Brivitro.Data.MetadataServer;
using Brivitro.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using CustomMessageBox;

namespace Brivitro.Classes.Documentation {
    public class UniqueContraintDoc : ObjectDoc {
        private Bitmap _icon;
        public Bitmap Icon {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _columns;
        public string Columns {
            get { return _columns; }
            set { _columns = value; }
        }
        private int isNotEmpty;
        public int IsNotEmpty {
            get { return isNotEmpty; }
            set { isNotEmpty = value; }
        }

        /// <summary>
        /// Leaves Columns and Icon null and IsNotEmpty at 0. Only entries built from a row get 1.
        /// </summary>
        public UniqueContraintDoc() {

        }

        public UniqueContraintDoc(DataRow row)
            : base(row, true) {

            // Calling .Value needs unique_constraint_id to convert to a number. If the conversion
            // yields null, an InvalidOperationException leaves the constructor, and
            // GetUniqueContraints reports it as an error.
            int id = PrepareValue.ToInt(row["unique_constraint_id"]).Value;

            this.Columns = PrepareValue.ToString(row["joined_columns"]);
            this.Icon = Icons.SetIconDoc(row, ObjectTypeEnum.ObjectType.Key, false);
            // Always 1 for an entry built from data, which marks it apart from one made by the
            // parameterless constructor.
            this.IsNotEmpty = 1;

        }
        public static BindingList<UniqueContraintDoc> GetUniqueContraints(int tableId) {
            try {
                var constraints = DB.constraint.GetDataByTableDoc(tableId);

                var shortConstraints =
                    constraints.Table.AsEnumerable().Select(constraint => new UniqueContraintDoc(constraint));

                return new BindingList<UniqueContraintDoc>(shortConstraints.ToList());
            }
            catch (Exception e) {
                // Returns null rather than an empty list after showing the message, so callers
                // must check for null.
                CustomMessageBoxForm.Show("Error while getting unique constraints from the table. Details: " + e.Message, "Error");
                return null;
            }
        }
    }
}
