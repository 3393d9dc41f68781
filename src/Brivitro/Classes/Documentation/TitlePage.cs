/*
 * Collects the title page values for one database from its repository row, read once when the page
 * is built. The database type goes from the stored type text to its general type and then to
 * display text. The date is the moment of construction, formatted for display. HideDescription is
 * never set here and starts false, so the description shows unless a caller hides it.
 */
using System;
using System.Data;
using Brivitro.Data.MetadataServer;

namespace Brivitro.Classes.Documentation
{
    /// <summary>
    /// The first page: the database's title, name, host and DBMS, the date, and the database's
    /// description unless HideDescription.
    /// </summary>
    public class TitlePage
    {
        public string Title { get; set; }
        public string DatabaseName { get; set; }
        public string Host { get; set; }
        public string DatabaseType { get; set; }
        public string Date { get; set; }
        public string Description { get; set; }
        public bool HideDescription { get; set; }

        public TitlePage(int databaseId)
        {
            DataRowView database = DB.database.GetDataById(databaseId);
            Title = PrepareValue.ToString(database["title"]);
            DatabaseName = PrepareValue.ToString(database["name"]);
            Host = PrepareValue.ToString(database["host"]);
            DatabaseType = DatabaseTypeEnum.TypeToStringForDisplay(DatabaseTypeEnum.ToTypeGeneral(DatabaseTypeEnum.StringToType(PrepareValue.ToString(database["type"]))));
            Date = PrepareValue.SetDateWithFormatting(DateTime.Now);
            Description = PrepareValue.ToString(database["description"]);
        }
    }
}
