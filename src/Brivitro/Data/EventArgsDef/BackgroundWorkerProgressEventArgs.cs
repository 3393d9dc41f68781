using System;
using System.Collections.Generic;

namespace Brivitro.Data.EventArgsDef
{
    /// <summary>
    /// Progress of a background job as steps done out of Max, reported in whole percent, with the
    /// messages shown beside it.
    /// </summary>
    public class BackgroundWorkerProgressEventArgs : EventArgs
    {
        private int steps;

        public int Max { get; set; }

        public List<string> Messages { get; private set; }

        /// <summary>
        /// Percent of Max done, at most 100; 0 while Max is not set.
        /// </summary>
        public int ProgressCalculated
        {
            get { return Max > 0 ? Math.Min(100, steps * 100 / Max) : 0; }
        }

        public BackgroundWorkerProgressEventArgs()
        {
            Messages = new List<string>();
        }

        public bool IncrementProgress()
        {
            return IncrementProgress(1);
        }

        /// <summary>
        /// True when the percent shown changes.
        /// </summary>
        public bool IncrementProgress(int steps)
        {
            int before = ProgressCalculated;
            this.steps += steps;
            return ProgressCalculated != before;
        }

        /// <summary>
        /// Returns the messages, the state handed to BackgroundWorker.ReportProgress.
        /// </summary>
        public object SetMessage(string message)
        {
            return SetMessage(new List<string> { message });
        }

        public object SetMessage(List<string> messages)
        {
            Messages = messages;
            return Messages;
        }

        public void Clear()
        {
            steps = 0;
            Messages = new List<string>();
        }
    }
}
