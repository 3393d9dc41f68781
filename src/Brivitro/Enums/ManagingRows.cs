/*
 * Tracks the edit state of a row and turns a stored number back into that state.
 */
using System;

namespace Brivitro.Enums
{
    public class ManagingRowsEnum
    {
        public enum ManagingRows { ForAdding = -2, Added = -1, Unchanged = 0, Modified = 1, Deleted = 2}

        public static ManagingRows? IntToType(object managingRowsObj)
        {
            // Convert.ToInt32 turns null into 0, which gives Unchanged. Numbers outside -2 to 2
            // return null, and a non-numeric string throws.
            switch (Convert.ToInt32(managingRowsObj))
            {
                case -2: return ManagingRows.ForAdding;
                case -1: return ManagingRows.Added;
                case 0: return ManagingRows.Unchanged;
                case 1: return ManagingRows.Modified;
                case 2: return ManagingRows.Deleted;             
            }
            return null;
        }
    }
}
