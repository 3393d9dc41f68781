using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.Classes;
using Brivitro.Data.MetadataServer;

namespace Brivitro.Documentation
{
    /// <summary>
    /// What the documentation holds: the modules chosen, whether the objects outside every module
    /// are added after them, and the sections chosen in DocDBObjects' tree.
    /// </summary>
    public class DocGeneratingOptions
    {
        public List<int> DBModulesId { get; set; }
        public bool AppendObjectsWithoutModule { get; set; }
        public List<ObjectTypeEnum.ObjectType> DocDBObjectTypes { get; set; }

        public DocGeneratingOptions()
        {
            DBModulesId = new List<int>();
            DocDBObjectTypes = new List<ObjectTypeEnum.ObjectType>();
        }

        /// <summary>
        /// Every module of the database, the objects outside them and every section.
        /// </summary>
        public static DocGeneratingOptions GetAll(int databaseId)
        {
            return new DocGeneratingOptions
            {
                DBModulesId = DB.module.GetDataByDatabaseWithoutDescription(databaseId).Cast<DataRowView>().Select(x => (int)PrepareValue.ToInt(x["module_id"])).ToList(),
                AppendObjectsWithoutModule = true,
                DocDBObjectTypes = DocDBObjects.LoadDocDBObjects().Select(x => x.ObjectType).ToList()
            };
        }

        public bool IsChosen(ObjectTypeEnum.ObjectType objectType)
        {
            return DocDBObjectTypes.Contains(objectType);
        }
    }
}
