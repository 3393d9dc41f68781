/*
 * Pairs a sheet name with the schema, name and optional object type it belongs to, as a mutable
 * record; either constructor can create it, and every value can be reassigned later through the
 * properties.
 */
using Brivitro.Classes;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.Tools {
    public class SheetNameData {
        string schema;
        string name;
        /// <summary>
        /// Nullable so a record can carry a sheet name without a known object type.
        /// </summary>
        ObjectType? objectType;
        string sheetName;

        public string Schema {
            get { return schema; }
            set { schema = value; }
        }
        public string Name {
            get { return name; }
            set { name = value; }
        }
        public ObjectType? ObjectType {
            get { return objectType; }
            set { objectType = value; }
        }
        public string SheetName {
            get { return sheetName; }
            set { sheetName = value; }
        }
        public SheetNameData(string schema, string name, ObjectType? objectType, string sheetName) {
            this.Schema = schema;
            this.Name = name;
            this.ObjectType = objectType;
            this.SheetName = sheetName;
        }
        /// <summary>
        /// Sets only the sheet name, so Schema, Name and ObjectType stay null until their setters
        /// assign them.
        /// </summary>
        public SheetNameData(string sheetName) {
            this.SheetName = sheetName;
        }
    }
}
