using Brivitro.Classes;
using System.ComponentModel;

namespace Brivitro.Documentation
{
    public class DocDBObjects
    {
        public ObjectTypeEnum.ObjectType ObjectType { get; set; }
        public string Name
        {
            get
            { return ObjectTypeEnum.TypeToStringForMenu(ObjectType); }

        }
        public int Id { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// Shared by all instances and never reset here, so ids keep growing across calls: a first
        /// list gets ids 1 to 7, a second one 8 to 14.
        /// </summary>
        public static int NextId { get; set; }

        public DocDBObjects(ObjectTypeEnum.ObjectType objectType, int parentId = 0)
        {
            Id = ++NextId;
            ParentId = parentId;
            this.ObjectType = objectType;
        }

        public static BindingList<DocDBObjects> LoadDocDBObjects()
        {
            BindingList<DocDBObjects> docDBObjectsList = new BindingList<DocDBObjects>();
            // Tables is added first so its id exists before the key, trigger and relation rows use
            // it as their parent.
            DocDBObjects tables = new DocDBObjects(ObjectTypeEnum.ObjectType.Table);
            docDBObjectsList.Add(tables);
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Key, tables.Id));
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Trigger, tables.Id));
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Relation, tables.Id));
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.View));
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Function));
            docDBObjectsList.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Procedure));

            return docDBObjectsList;
        }
    }
}
