/*
 * Carries one integer, ProgressMax, from whoever raises the event to its handlers; the constructor
 * sets it through the property, and handlers may overwrite it.
 */
using System;

namespace Brivitro.Data.EventArgsDef {
    public class InitializeSavingProgressEventArgs : EventArgs {
        private int progressMax;
        public InitializeSavingProgressEventArgs(int progressMax) {
            ProgressMax = progressMax;
        }

        public int ProgressMax {
            get { return progressMax; }
            set { progressMax = value; }
        }
    }
}
