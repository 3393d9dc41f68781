/*
 * Holds one trigger's details read from a repository row. The row constructor reads the flags
 * through RowValue.Flag and builds WhenRun with GetWhenRunDetails, which is static so that plain
 * DataRows can use it too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Brivitro.Classes.Synchronize;

namespace Brivitro.Classes.Synch
{
    public class TriggerRow : BasicRow
    {
        public string TableName { get; set; }
        public string TableSchema { get; set; }
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// When the trigger fires, e.g. "After Insert, Update".
        /// </summary>
        public string WhenRun { get; set; }

        /// <summary>
        /// Leaves every property at its default, for callers that fill it in themselves.
        /// </summary>
        public TriggerRow() { }

        /// <summary>
        /// withDefinition: also read the trigger's script.
        /// </summary>
        public TriggerRow(DataRowView row, bool withDefinition) : base(row)
        {
            // Id and Name are read here after the base constructor has already seen the same row.
            Id = Convert.ToInt32(row["trigger_id"]);
            Name = PrepareValue.ToString(row["name"]);
            Before = RowValue.Flag(row.Row, "before");
            After = RowValue.Flag(row.Row, "after");
            InsteadOf = RowValue.Flag(row.Row, "instead_of");
            OnInsert = RowValue.Flag(row.Row, "on_insert");
            OnUpdate = RowValue.Flag(row.Row, "on_update");
            OnDelete = RowValue.Flag(row.Row, "on_delete");
            Disabled = RowValue.Flag(row.Row, "disabled");
            Description = RowValue.Get(row, "description") as string;
            // Without withDefinition, Definition stays null.
            if (withDefinition)
                Definition = RowValue.Get(row, "definition") as string;
            WhenRun = GetWhenRunDetails(row.Row);
        }

        public static string GetWhenRunDetails(DataRow row)
        {
            List<string> events = new List<string>();
            if (RowValue.Flag(row, "on_insert"))
                events.Add("Insert");
            if (RowValue.Flag(row, "on_update"))
                events.Add("Update");
            if (RowValue.Flag(row, "on_delete"))
                events.Add("Delete");
            // Before wins over instead_of, and with neither set the text says After even when the
            // after flag is off. For example, instead_of with on_delete gives "Instead of Delete",
            // and no event flags give "After " with a trailing space.
            string when = RowValue.Flag(row, "before") ? "Before" : RowValue.Flag(row, "instead_of") ? "Instead of" : "After";
            return when + " " + string.Join(", ", events);
        }
    }
}
