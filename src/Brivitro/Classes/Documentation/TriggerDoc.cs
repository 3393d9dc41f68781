/*
 * Builds documentation entries for the triggers of one table. GetTriggers loads the trigger rows
 * for a table id and wraps each row in a TriggerDoc, then returns them as a BindingList for data
 * binding. The row constructor fills the base fields from the row, then adds a when-run
 * description and an icon.
 */
using Brivitro.Data.MetadataServer;
using Brivitro.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using CustomMessageBox;
using static Brivitro.Classes.Synch.TriggerRow;

namespace Brivitro.Classes.Documentation {
    public class TriggerDoc : ObjectDoc {
        private string when;
        public string When {
            get { return when; }
            set { when = value; }
        }
        private Bitmap _icon;
        public Bitmap Icon {
            get { return _icon; }
            set { _icon = value; }
        }


        /// <summary>
        /// Leaves When and Icon null.
        /// </summary>
        public TriggerDoc() {

        }

        public TriggerDoc(DataRow row)
            : base(row, true) {

            // GetWhenRunDetails comes from the static import of TriggerRow and turns the row's
            // data into a when-run description.
            this.When = GetWhenRunDetails(row);
            this.Icon = Icons.SetIconDoc(row, ObjectTypeEnum.ObjectType.Trigger, false);

        }

        public static BindingList<TriggerDoc> GetTriggers(int tableId) {
            try {
                var triggers = DB.trigger.GetDataByTableDoc(tableId);

                var shortTriggers = triggers.Table.AsEnumerable().Select(trigger => new TriggerDoc(trigger));

                return new BindingList<TriggerDoc>(shortTriggers.ToList());
            }
            catch (Exception e) {
                // Any failure, including one thrown by a TriggerDoc constructor during ToList, is
                // shown to the user here. The method then returns null, not an empty list, so
                // callers must check for null.
                CustomMessageBoxForm.Show("Error while getting triggers from the table. Details: " + e.Message, "Error");
                return null;
            }
        }
    }
}
