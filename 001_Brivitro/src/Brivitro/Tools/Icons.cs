using System.Data;
using System.Drawing;
using Brivitro.Classes;
using Brivitro.Properties;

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
                    string mode = PrepareValue.ToString(row["parameter_mode"]).ToUpper();
                    return mode.Contains("IN") && mode.Contains("OUT") ? Resources.parameter_in_out_64
                        : mode.Contains("OUT") ? Resources.parameter_out_64 : Resources.parameter_in_64;
                case ObjectTypeEnum.ObjectType.Trigger:
                    return IsSet(row["disabled"]) ? Resources.trigger_disabled_64 : Resources.trigger_active_64;
                case ObjectTypeEnum.ObjectType.Key:
                    if (IsSet(row["primary_key"]))
                        return IsSet(row["disabled"]) ? Resources.primary_key_disabled_64 : Resources.primary_key_64;
                    return IsSet(row["disabled"]) ? Resources.unique_key_disabled_64 : Resources.unique_key_64;
            }
            return null;
        }

        /// <summary>
        /// The primary key icon for a primary key column (constraint_type P), else none.
        /// </summary>
        public static Bitmap SetColumnPKIconDoc(DataRow row)
        {
            return PrepareValue.ToString(row["constraint_type"]) == "P" ? Resources.primary_key_64 : null;
        }

        private static bool IsSet(object flag)
        {
            return !(flag is System.DBNull) && System.Convert.ToBoolean(flag);
        }
    }
}
