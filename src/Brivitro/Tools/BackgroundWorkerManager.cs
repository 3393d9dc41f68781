/*
 * Reports progress from a BackgroundWorker through one shared BackgroundWorkerProgressEventArgs
 * object that keeps the running count, maximum and current message. Each call updates that object,
 * then passes its ProgressCalculated as the percentage and a message object as user state to
 * BackgroundWorker.ReportProgress, which raises ProgressChanged. Clear resets the shared state.
 */
using Brivitro.Data.EventArgsDef;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.Tools
{
    public class BackgroundWorkerManager
    {
        BackgroundWorker bw;
        /// <summary>
        /// Reused for every report, so progress and the last message carry over between calls until
        /// Clear.
        /// </summary>
        BackgroundWorkerProgressEventArgs backgroundWorkerProgressEventArgs;

        public BackgroundWorkerManager(BackgroundWorker bw)
        {
            this.bw = bw;
            this.backgroundWorkerProgressEventArgs = new BackgroundWorkerProgressEventArgs();
        }

        public void SetMaxProgress(int max)
        {
            this.backgroundWorkerProgressEventArgs.Max = max;
        }

        /// <summary>
        /// Advances by one and reports every time, unlike the stepped overload, which reports only
        /// when IncrementProgress(steps) returns true.
        /// </summary>
        public void ReportProgress(List<string> messages)
        {
            this.backgroundWorkerProgressEventArgs.IncrementProgress();
            // BackgroundWorker.ReportProgress throws InvalidOperationException when the worker's
            // WorkerReportsProgress is false.
            bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.SetMessage(messages));
        }

        public void ReportProgress(string message)
        {
            this.backgroundWorkerProgressEventArgs.IncrementProgress();
            bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.SetMessage(message));
        }

        public void ReportProgress(string message, int steps)
        {
            if (this.backgroundWorkerProgressEventArgs.IncrementProgress(steps))
                bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.SetMessage(message));
        }

        /// <summary>
        /// Changes the message and reports it at the current progress without advancing the count.
        /// </summary>
        public void SetMessage(List<string> messages)
        {
            bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.SetMessage(messages));
        }
        public void SetMessage(string message)
        {
            bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.SetMessage(message));
        }

        /// <summary>
        /// Advances without changing the message. A report is raised only when the shared object's
        /// IncrementProgress returns true, and it resends the current Messages.
        /// </summary>
        public void IncrementProgress()
        {
            if (this.backgroundWorkerProgressEventArgs.IncrementProgress())
                bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.Messages);
        }

        public void IncrementProgress(int steps)
        {
            if (this.backgroundWorkerProgressEventArgs.IncrementProgress(steps))
                bw.ReportProgress(this.backgroundWorkerProgressEventArgs.ProgressCalculated, this.backgroundWorkerProgressEventArgs.Messages);
        }


        public void Clear()
        {
            this.backgroundWorkerProgressEventArgs.Clear();
        }
    }
}
