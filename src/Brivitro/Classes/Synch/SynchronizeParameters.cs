/*
 * Carries the state of one synchronization run: a database row, the number of objects to
 * synchronize, a Locker, and a total that adds a fixed step count to that number.
 */
using Brivitro.Common.WaitFormCanceling;

namespace Brivitro.Classes.Synch
{
    public class SynchronizeParameters
    {
        public const int numberOfSteps = 8;

        DatabaseRow databaseRowV;
        public DatabaseRow databaseRow
        {
            get { return databaseRowV; }
            set { databaseRowV = value; }
        }

        int synchObjectsCountV;
        public int synchObjectsCount
        {
            get { return synchObjectsCountV; }
            set { synchObjectsCountV = value; }
        }

        Locker dbSynchLockerV;
        public Locker dbSynchLocker
        {
            get { return dbSynchLockerV; }
            set { dbSynchLockerV = value; }
        }
       
        /// <summary>
        /// Recomputed on each read, so it tracks later changes to synchObjectsCount; for example, 5
        /// objects gives 5 + 8 = 13.
        /// </summary>
        public int allObjectsCount
        {
            get { return synchObjectsCount + numberOfSteps; }
        }
    }
}
