/*
 * Builds a fixed legend that pairs each icon from the project resources with a short caption,
 * covering key, trigger, relation and parameter-direction symbols. Load creates a new list on
 * every call, so a caller can change its copy without affecting other callers.
 */
using System.Collections.Generic;

namespace Brivitro.Classes.Documentation
{
    public class LegendDoc
    {
        /// <summary>
        /// Returns eleven rows in the listed order, with keys and triggers each given as an enabled
        /// and a disabled pair.
        /// </summary>
        public static List<LegendDocRow> Load()
        {
            return new List<LegendDocRow>()
            {
                new LegendDocRow(Brivitro.Properties.Resources.primary_key_64, "Primary key"),
                new LegendDocRow(Brivitro.Properties.Resources.primary_key_disabled_64, "Primary key disabled"),
                new LegendDocRow(Brivitro.Properties.Resources.unique_key_64, "Unique key"),
                new LegendDocRow(Brivitro.Properties.Resources.unique_key_disabled_64, "Unique key disabled"),
                new LegendDocRow(Brivitro.Properties.Resources.trigger_active_64, "Active trigger"),
                new LegendDocRow(Brivitro.Properties.Resources.trigger_disabled_64, "Disabled trigger"),
                new LegendDocRow(Brivitro.Properties.Resources.relation_pk_64, "Primary key relation"),
                new LegendDocRow(Brivitro.Properties.Resources.relation_fk_64, "Foreign key relation"),
                new LegendDocRow(Brivitro.Properties.Resources.parameter_in_64, "Input"),
                new LegendDocRow(Brivitro.Properties.Resources.parameter_out_64, "Output"),
                new LegendDocRow(Brivitro.Properties.Resources.parameter_in_out_64, "Input/Output")
            };
        }
    }
}
