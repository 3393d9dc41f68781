/*
 * Builds the documentation model for one database from its metadata row. The base constructor
 * fills the name, numbered header and description, and this constructor then decides whether
 * objects without a module are shown under a first module named after the database. It then loads
 * the module list, title page and legend.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Brivitro.Tools;
using DevExpress.Utils;
using static Brivitro.Data.MetadataServer.DB;
using System.ComponentModel;
using Brivitro.Documentation;
using Brivitro.Data.MetadataServer;

namespace Brivitro.Classes.Documentation
{
    public class DatabaseDoc : ObjectDoc
    {
        /// <summary>
        /// Taken from the row's database_id column and exposed only through GetDatabaseId.
        /// </summary>
        int Id;
        public string Title { get; set; }
        public BindingList<ModuleDoc> Modules { get; set; }
        public List<LegendDocRow> Legend { get; set; }

        public TitlePage TitlePage{ get; set; }

        public DatabaseDoc(int databaseId, DocGeneratingOptions docGeneratingOptions = null) : base(database.GetDataById(databaseId).Row, ObjectTypeEnum.ObjectType.Database)
        {
            DataRowView database = Data.MetadataServer.DB.database.GetDataById(databaseId);

            Id = (int)PrepareValue.ToInt(database["database_id"]);
            Title = PrepareValue.ToString(database["title"]);

            string withoutModuleName=null, withoutModuleDescription=null;
            bool isModule = true;
            //if needed, changing first module name to "Empty module" and adding first module description to database description
            if ((docGeneratingOptions==null && module.CountModulesScalarQuery(databaseId)==0)
                 || (docGeneratingOptions != null && docGeneratingOptions.DBModulesId.Count==0 && docGeneratingOptions.AppendObjectsWithoutModule))
            {
                withoutModuleName = Title;
                // Description was already set by the base constructor, so it is read here, not
                // reloaded.
                withoutModuleDescription = Description;
                isModule = false;
            }

            // The last argument is 2 only when real modules exist and the database has its own
            // description, otherwise 1.
            Modules = ModuleDoc.GetModules(databaseId, docGeneratingOptions, withoutModuleName, withoutModuleDescription, 
                                                        (isModule && !String.IsNullOrEmpty(Description)) ? 2 : 1);

            TitlePage = new TitlePage(databaseId);
            // The description is hidden when it is empty or has been moved into the first module.
            TitlePage.HideDescription = (String.IsNullOrEmpty(Description) || (!isModule)); //if it was first module
            Legend = LegendDoc.Load();
        }

        public int GetDatabaseId()
        {
            return Id;
        }
    }
}
