/*
 * Wraps the enum DatabaseRow uses to mark a database new, connected or synchronized.
 */
namespace Brivitro.Classes
{
    public class SynchConnectStateEnum
    {
        public enum SynchConnectStateType { New, Connected, Synchronized };
    }
}
