using System.Data;

namespace Brivitro.Classes.Synch
{
    public class ModuleRow
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The description is read only with withDescription, from a query that has it.
        /// </summary>
        public ModuleRow(DataRowView row, bool withDescription = false)
        {
            Id = System.Convert.ToInt32(row["module_id"]);
            Title = PrepareValue.ToString(row["title"]);
            if (withDescription)
                Description = PrepareValue.ToString(row["description"]);
        }
    }
}
