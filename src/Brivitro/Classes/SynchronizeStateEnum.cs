namespace Brivitro.Classes
{
    /// <summary>
    /// An object's state against its DBMS, kept in the repository's status column as NEW, UPDATED,
    /// SYNCHRONIZED or DELETED. The order is the order objects are listed in.
    /// </summary>
    public class SynchronizeStateEnum
    {
        public enum SynchronizeState { New, Updated, Synchronized, Deleted };

        /// <summary>
        /// Empty or unknown text, as for objects the user added, gives Synchronized.
        /// </summary>
        public static SynchronizeState DBStringToState(string state)
        {
            switch (state)
            {
                case "NEW": return SynchronizeState.New;
                case "UPDATED": return SynchronizeState.Updated;
                case "DELETED": return SynchronizeState.Deleted;
            }
            return SynchronizeState.Synchronized;
        }
    }
}
