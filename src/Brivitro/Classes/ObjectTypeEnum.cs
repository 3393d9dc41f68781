/*
 * Converts object kinds to and from uppercase codes, plural menu captions and short labels, and
 * names the key column for each kind. The menu caption is the base text for TypeToStringForSingle,
 * TypeToStringForSingleLower and TypeToStringLower, which derive singular and lowercase forms from
 * it. Parsing covers fewer kinds than formatting, because StringToType and StringToTypeForMenu
 * recognise only a few strings. A kind a method does not list gets null, or an empty string from
 * the derived-label helpers.
 */
using System;
using System.Linq;

namespace Brivitro.Classes
{
    public class ObjectTypeEnum
    {
        /// <summary>
        /// These numeric values belong to the enum itself; TypeToInt uses a separate numbering.
        /// </summary>
        public enum ObjectType { Database = 1, Function = 2, Procedure = 3, Table = 4, View = 5, Column = 6, Module = 7,
            Folder_Module_In_Database = 8, Folder_Database = 9, Folder_Module = 10, Trigger = 11, Parameter = 12,
            Relation = 13, Key = 14, ColumnPK = 15 };
        
        /// <summary>
        /// Folder kinds, ColumnPK and null return null. Only the codes DATABASE through MODULE
        /// round-trip through StringToType.
        /// </summary>
        public static string TypeToString(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Database: return "DATABASE";
                case ObjectType.Table: return "TABLE";
                case ObjectType.View: return "VIEW";
                case ObjectType.Procedure: return "PROCEDURE";
                case ObjectType.Function: return "FUNCTION";
                case ObjectType.Module: return "MODULE";
                case ObjectType.Column: return "COLUMN";
                case ObjectType.Trigger: return "TRIGGER";
                case ObjectType.Parameter: return "PARAMETER";
                case ObjectType.Relation: return "RELATION";
                case ObjectType.Key: return "KEY";
            }
            return null;
        }

        /// <summary>
        /// The Database kind is captioned "Documentations". Each caption ends in an "s" that the
        /// singular helpers strip.
        /// </summary>
        public static string TypeToStringForMenu(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Database: return "Documentations";
                case ObjectType.Table: return "Tables";
                case ObjectType.View: return "Views";
                case ObjectType.Procedure: return "Procedures";
                case ObjectType.Function: return "Functions";
                case ObjectType.Module: return "Modules";
                case ObjectType.Column: return "Columns";
                case ObjectType.Key: return "Keys";
                case ObjectType.Relation: return "Relations";
                case ObjectType.Trigger: return "Triggers";
                case ObjectType.Parameter: return "Parameters";
            }
            return null;
        }

        /// <summary>
        /// Tables and views share "T", and functions and procedures share "P"; every other kind
        /// gives null.
        /// </summary>
        public static string TypeToStringShort(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Table:
                case ObjectType.View:
                    return "T";
                case ObjectType.Function:
                case ObjectType.Procedure:
                    return "P";
            }
            return null;
        }

        /// <summary>
        /// Returns its own ordinal, not the enum value: Table gives 1 here although
        /// ObjectType.Table is 4.
        /// </summary>
        public static int? TypeToInt(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Table: return 1;
                case ObjectType.View: return 2;
                case ObjectType.Procedure: return 3;
                case ObjectType.Function: return 4;
            }
            return null;
        }

        public static string TypeToStringForSingle(ObjectType? objectType)
        {
            string menuName = TypeToStringForMenu(objectType);
            // Drops the caption's final character, so "Tables" becomes "Table" and
            // "Documentations" becomes "Documentation". An unlisted kind yields an empty string,
            // not null.
            return !string.IsNullOrEmpty(menuName) ? menuName.Substring(0, menuName.Length - 1) : string.Empty;
        }

        public static string TypeToStringForSingleLower(ObjectType? objectType)
        {
            string menuName = TypeToStringForMenu(objectType);
            // Trims the same way as TypeToStringForSingle and then lowercases, so Procedure gives
            // "procedure".
            return !string.IsNullOrEmpty(menuName) ? menuName.Substring(0, menuName.Length - 1).ToLower() : string.Empty;
        }

        public static string TypeToStringLower(ObjectType? objectType)
        {
            string menuName = TypeToStringForMenu(objectType);
            // Keeps the plural, so View gives "views".
            return !string.IsNullOrEmpty(menuName) ? menuName.ToLower() : string.Empty;
        }

        /// <summary>
        /// Accepts only the five captions listed, case-sensitively; "Documentations" and the other
        /// captions from TypeToStringForMenu return null.
        /// </summary>
        public static ObjectType? StringToTypeForMenu(string objectTypeName)
        {
            switch (objectTypeName)
            {
                case "Tables": return ObjectType.Table;
                case "Views": return ObjectType.View;
                case "Procedures": return ObjectType.Procedure;
                case "Functions": return ObjectType.Function;
                case "Modules": return ObjectType.Module;
   
            }
            return null;
        }

        public static ObjectType? StringToType(string objectTypeString)
        {
            // Any string containing "SQLSERVER" (such as "SQLSERVER_2000"), or exactly "ORACLE",
            // is read as DATABASE. This means database type codes from
            // DatabaseTypeEnum.TypeToString parse to ObjectType.Database.
            if (!string.IsNullOrEmpty(objectTypeString) 
                && (objectTypeString.Contains("SQLSERVER") || objectTypeString == "ORACLE")) 
            {
                objectTypeString = "DATABASE";
            }

            // A null string skips the rewrite above and falls through to return null.
            switch (objectTypeString)
            {
                case "DATABASE": return ObjectType.Database;
                case "TABLE": return ObjectType.Table;
                case "VIEW": return ObjectType.View;
                case "PROCEDURE": return ObjectType.Procedure;
                case "FUNCTION": return ObjectType.Function;
                case "MODULE": return ObjectType.Module;

            }
            return null;
        }

        // returns true for types which are stored in the database
        public static bool IsFromDatabase(ObjectType objectType)
        {
            // The six kinds listed here are the same set that StringToType parses and
            // GetKeyFieldName names a key for.
            switch (objectType)
            {
                case ObjectType.Database:
                case ObjectType.Table:
                case ObjectType.View:
                case ObjectType.Procedure:
                case ObjectType.Function:
                case ObjectType.Module:
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Tables and views share "table_id", and functions and procedures share "procedure_id";
        /// kinds outside IsFromDatabase return null.
        /// </summary>
        public static string GetKeyFieldName(ObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                case ObjectType.Table:
                case ObjectType.View: return "table_id";
                case ObjectType.Function:
                case ObjectType.Procedure: return "procedure_id";
                case ObjectType.Module: return "module_id";
                case ObjectType.Database: return "database_id";
            }
            return null;
        }

    }
}
