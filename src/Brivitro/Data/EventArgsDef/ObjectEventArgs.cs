using System;

namespace Brivitro.Data.EventArgsDef
{
    /// <summary>
    /// class containing info about a database object
    /// </summary>
    public class ObjectEventArgs : EventArgs
    {
        int _databaseId;
        int _objectId;
        int? _moduleId;
        string _moduleName;

        public ObjectEventArgs()
        { }

        /// <summary>
        /// When moduleId is omitted, ModuleId is -1. Passing null sets it to null, and the
        /// parameterless constructor also leaves it null.
        /// </summary>
        public ObjectEventArgs(int databaseId, int objectId, int? moduleId = -1, string moduleName = null)
        {
            this.DatabaseId = databaseId;
            this.ObjectId = objectId;
            this.ModuleId = moduleId;
            this.ModuleName = moduleName;
        }

        /// <summary>
        /// Id of object's database
        /// </summary>
        public int DatabaseId
        {
            get { return _databaseId; }
            set { _databaseId = value; }
        }
        /// <summary>
        /// Id of object
        /// </summary>
        public int ObjectId
        {
            get { return _objectId; }
            set { _objectId = value; }
        }

        /// <summary>
        /// Id of module
        /// </summary>
        public int? ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        /// <summary>
        /// Name of module
        /// </summary>
        public string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

    }
}
