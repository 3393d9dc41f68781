/*
 * Chooses the image shown beside a row of metadata, for two kinds of caller. The Doc methods read
 * a DataRow and return the image. SetIcon and SetColumnPKIcon answer a grid's request for an
 * unbound column's value by writing into the event arguments. Rows can be DataRowViews or BasicRow
 * objects: GetState reduces either to a SynchronizeState, Pick turns that state into one of four
 * images, and IsSet reads the database's flag columns.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Classes.Synchronize;
using Brivitro.Properties;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;
using SynchronizeState = Brivitro.Classes.SynchronizeStateEnum.SynchronizeState;

namespace Brivitro.Tools
{
    /// <summary>
    /// Icons of the documentation rows.
    /// </summary>
    public class Icons
    {
        /// <summary>
        /// Relations: the PK or FK relation icon by isPKRelation; parameters by parameter_mode;
        /// triggers and keys by disabled, keys also by primary_key. Other kinds get none.
        /// </summary>
        public static Bitmap SetIconDoc(DataRow row, ObjectTypeEnum.ObjectType objectType, bool isPKRelation)
        {
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Relation:
                    return isPKRelation ? Resources.relation_pk_64 : Resources.relation_fk_64;
                case ObjectTypeEnum.ObjectType.Parameter:
                    // The mode is compared in upper case, so "in out", "INOUT" and "In" all match.
                    // A null or empty mode becomes "" and falls through to the IN image.
                    string mode = PrepareValue.ToString(row["parameter_mode"]).ToUpper();
                    // Both words are tested first because a mode such as "INOUT" also contains
                    // "OUT" on its own. "OUT" by itself contains no "IN", so it gets the out
                    // image.
                    return mode.Contains("IN") && mode.Contains("OUT") ? Resources.parameter_in_out_64
                        : mode.Contains("OUT") ? Resources.parameter_out_64 : Resources.parameter_in_64;
                case ObjectTypeEnum.ObjectType.Trigger:
                    return IsSet(row["disabled"]) ? Resources.trigger_disabled_64 : Resources.trigger_active_64;
                case ObjectTypeEnum.ObjectType.Key:
                    // A key row that is not primary is drawn as a unique key, and the disabled
                    // flag is read the same way for both.
                    if (IsSet(row["primary_key"]))
                        return IsSet(row["disabled"]) ? Resources.primary_key_disabled_64 : Resources.primary_key_64;
                    return IsSet(row["disabled"]) ? Resources.unique_key_disabled_64 : Resources.unique_key_64;
            }
            // Every kind not listed above, such as a table or a column, ends here with no image.
            return null;
        }

        /// <summary>
        /// The primary key icon for a primary key column (constraint_type P), else none.
        /// </summary>
        public static Bitmap SetColumnPKIconDoc(DataRow row)
        {
            // The match is exact and case-sensitive, so "p" or a null constraint_type gives no
            // icon.
            return PrepareValue.ToString(row["constraint_type"]) == "P" ? Resources.primary_key_64 : null;
        }

        /// <summary>
        /// Fills a grid's unbound icon column: the kind of the row's object, marked new, updated or
        /// deleted by its status (columns only when deleted, triggers by whether they are disabled).
        /// </summary>
        public static void SetIcon(CustomColumnDataEventArgs e, GridColumn column, ObjectType objectType)
        {
            // The grid raises this event for every unbound column, both when reading and when
            // writing a cell. Only reads of the given column are answered; all other calls leave
            // e.Value untouched.
            if (e.Column != column || !e.IsGetData)
                return;
            // The state is read once, before the type is checked, even for kinds that ignore it.
            SynchronizeState state = GetState(e.Row);
            switch (objectType)
            {
                case ObjectType.Table:
                    e.Value = Pick(state, Resources.table_16, Resources.table_new_16, Resources.table_updated_16, Resources.table_deleted_16);
                    break;
                case ObjectType.View:
                    e.Value = Pick(state, Resources.view_16, Resources.view_new_16, Resources.view_updated_16, Resources.view_deleted_16);
                    break;
                case ObjectType.Procedure:
                    e.Value = Pick(state, Resources.procedure_16, Resources.procedure_new_16, Resources.procedure_updated_16, Resources.procedure_deleted_16);
                    break;
                case ObjectType.Function:
                    e.Value = Pick(state, Resources.function_16, Resources.function_new_16, Resources.function_updated_16, Resources.function_deleted_16);
                    break;
                case ObjectType.Module:
                    e.Value = Resources.module_16;
                    break;
                case ObjectType.Column:
                    e.Value = state == SynchronizeState.Deleted ? Resources.delete_16 : null;
                    break;
                case ObjectType.Relation:
                    // Every relation row in a grid gets the FK image at 64 pixels; isPKRelation
                    // plays no part here.
                    e.Value = Resources.relation_fk_64;
                    break;
                case ObjectType.Trigger:
                    // A row that is not a TriggerRow gets the active trigger image.
                    TriggerRow trigger = e.Row as TriggerRow;
                    e.Value = trigger != null && trigger.Disabled ? Resources.trigger_disabled_64 : Resources.trigger_active_64;
                    break;
            }
        }

        /// <summary>
        /// Fills a grid's unbound key column with the primary key icon for primary key columns.
        /// </summary>
        public static void SetColumnPKIcon(CustomColumnDataEventArgs e, GridColumn column)
        {
            // Rows that are not DataRowViews are skipped and keep whatever value the grid already
            // had.
            DataRowView row = e.Row as DataRowView;
            if (e.Column == column && e.IsGetData && row != null)
                e.Value = PrepareValue.ToString(row["constraint_type"]) == "P" ? Resources.primary_key_16 : null;
        }

        /// <summary>
        /// Returns Synchronized whenever the row carries no state. That covers a DataRowView whose
        /// table has no status column, and any object that is neither a DataRowView nor a BasicRow.
        /// </summary>
        private static SynchronizeState GetState(object row)
        {
            DataRowView dataRow = row as DataRowView;
            if (dataRow != null)
                return dataRow.Row.Table.Columns.Contains("status") ? SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(dataRow["status"]))
                    : SynchronizeState.Synchronized;
            BasicRow basicRow = row as BasicRow;
            return basicRow != null ? basicRow.Status : SynchronizeState.Synchronized;
        }

        /// <summary>
        /// Synchronized, and any state not named below, gives the plain image. For example, a table
        /// row in state Updated gets table_updated_16.
        /// </summary>
        private static Bitmap Pick(SynchronizeState state, Bitmap synchronized, Bitmap added, Bitmap updated, Bitmap deleted)
        {
            switch (state)
            {
                case SynchronizeState.New: return added;
                case SynchronizeState.Updated: return updated;
                case SynchronizeState.Deleted: return deleted;
            }
            return synchronized;
        }

        /// <summary>
        /// DBNull counts as false. Any other value goes through Convert.ToBoolean, so a bool or a
        /// nonzero number is true, and a string must read True or False or the conversion throws.
        /// </summary>
        private static bool IsSet(object flag)
        {
            return !(flag is System.DBNull) && System.Convert.ToBoolean(flag);
        }
    }
}
