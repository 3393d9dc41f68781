/*
 * Holds one mutable cancel flag, false at creation, shared by any code that holds the same
 * instance.
 */
namespace Brivitro.Common.WaitFormCanceling {
    public class Locker {
        private bool isCanceled;
        public bool IsCanceled {
            get { return isCanceled; }
            set { isCanceled = value; }
        }

        public Locker() {
            IsCanceled = false;
        }
    }
}
