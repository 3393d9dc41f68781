/*
 * Picks an unused default name for a new database object; only modules are handled, and other
 * types get an empty string.
 */
using System.Data;
using System;
using Brivitro.Classes;
using static Brivitro.Data.MetadataServer.DB;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivitro.Tools
{
    public class FindingNewName
    {
        /// <summary>
        /// Get the name of the database object that does not exist in DB
        /// </summary>
        /// <param name="databaseId">database_id</param>
        /// <param name="objectType">Type of object, for example: module</param>
        /// <returns>New name of object.</returns>
        public static string GetNewName(int databaseId, ObjectTypeEnum.ObjectType objectType)
        {
            DataView objectsWithNewTitle;
            switch (objectType)
            {
                case ObjectTypeEnum.ObjectType.Module:
                    {
                        // Returned unchanged when DoNewModuleTitleExists reports false for this
                        // database.
                        string insertedName = "New module";
                        if (module.DoNewModuleTitleExists(databaseId))
                        {
                            objectsWithNewTitle = module.GetDataByDatabaseNewTitle(databaseId);

                            // Kept when the view is empty or its first title has no number, giving
                            // "New module (2)".
                            int maxVersion = 2;
                            if (objectsWithNewTitle.Count > 0)
                            {
                                Regex rx = new Regex(insertedName + @" \([0-9]+\)");
                                // Only the first row's title is examined and the pattern is
                                // unanchored, so the result depends on the order in which
                                // GetDataByDatabaseNewTitle returns rows.
                                Match matchedName = rx.Match(PrepareValue.ToString(objectsWithNewTitle[0]["title"]));
                                if (matchedName.Success)
                                {
                                    string intNamePart = matchedName.Groups[0].Value;
                                    intNamePart = intNamePart.Replace(insertedName + " (", string.Empty);
                                    // For "New module (3)" the replace leaves "3)", removing the
                                    // last character leaves "3", and maxVersion becomes 4.
                                    intNamePart = intNamePart.Remove(intNamePart.Length - 1, 1);
                                    maxVersion = Convert.ToInt32(intNamePart) + 1;
                                }
                            }

                            return new StringBuilder().Append(insertedName).Append(" (").Append(maxVersion).Append(")").ToString();
                        }
                        else
                            return insertedName;
                    }
                default:
                    return string.Empty;
            }
        }
    }
}
