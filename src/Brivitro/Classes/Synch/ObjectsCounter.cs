using System.Collections.Generic;

namespace Brivitro.Classes.Synch
{
    public class ObjectCount
    {
        public ObjectTypeEnum.ObjectType ObjectType { get; set; }
        public int Counter { get; set; }
    }

    /// <summary>
    /// How many objects of each kind there are.
    /// </summary>
    public class ObjectsCounter : List<ObjectCount>
    {
        public void Add(ObjectTypeEnum.ObjectType objectType, int counter)
        {
            Add(new ObjectCount { ObjectType = objectType, Counter = counter });
        }
    }
}
