/*
 * Connects a database, or reopens a stored one, and then lists and imports its objects on a second
 * page that replaces the connection page. The connect button tests and saves the connection, then
 * builds the SynchronizeParameters that listing, ignoring and importing all share. Listing and
 * importing both run through RunInBackground on one reused BackgroundWorker, so only one runs at a
 * time, and the buttons are disabled meanwhile. Cancelling only sets the shared Locker's
 * IsCanceled flag, which the completion code later reads to choose its message. AddDatabaseEvent
 * fires once the window has closed, and only if this window added a new database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.DatabaseManagement;
using Brivitro.Classes.Synch;
using Brivitro.Common.WaitFormCanceling;
using Brivitro.Data;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer;
using Brivitro.MenuTree;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;
using CustomMessageBox;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace Brivitro.Forms
{
    /// <summary>
    /// Connects a database to the repository and imports its objects. The first page holds the
    /// connection (checked, tested and saved by DatabaseAddEditChecks); the second lists the source's
    /// objects with their state against the repository, to tick for import or to ignore. Listing
    /// and importing run in the background, with progress; Close cancels a running import.
    /// </summary>
    public partial class ConnectAndSynchForm : XtraForm
    {
        private readonly TreeList metadataTreeList;
        private readonly DatabaseAddEditChecks databaseAddEditChecks;
        private readonly BackgroundWorker backgroundWorker;
        private readonly BackgroundWorkerManager backgroundWorkerManager;
        private SynchronizeParameters synchronizeParameters;
        private SynchronizeDatabase synchronizeDatabase;
        private int? addedDatabaseId;

        /// <summary>
        /// Raised (with IdEventArgs) when the window closes after a database was added.
        /// </summary>
        public event EventHandler AddDatabaseEvent;
        /// <summary>
        /// Raised after each import.
        /// </summary>
        public event EventHandler SynchFinishedEvent;

        /// <summary>
        /// A null database id connects a new database; otherwise that database's stored connection
        /// is shown, to import its objects again, and the tree's node is refreshed afterwards.
        /// </summary>
        public ConnectAndSynchForm(int? databaseId, TreeList metadataTreeList)
        {
            InitializeComponent();
            this.metadataTreeList = metadataTreeList;
            // A database id means an existing database, so the title offers a re-import rather
            // than a new connection.
            Text = databaseId.HasValue ? "Import database's objects" : "Connect a database";
            // The database types list is shared and is built on first use only.
            if (DatabaseTypes.databaseTypesDataSource == null)
                DatabaseTypes.CreateDatabaseTypesDataSource();
            databaseAddEditChecks = new DatabaseAddEditChecks(databaseId, oracleLayoutControlItem, sqlServerLayoutControlItem, hostTextEdit,
                serviceNameTextEdit, portTextEdit, databaseNameTextEdit, schemaTextEdit, authenticationLookUpEdit, sqlServerLoginTextEdit,
                sqlServerPasswordTextEdit, oracleLoginTextEdit, oraclePasswordTextEdit, dbmsLookUpEdit, oracleSavePasswordCheckEdit,
                sqlServerSavePasswordCheckEdit, useDifferentSchemaCheckEdit);
            // WorkerReportsProgress must be true, or every ReportProgress call throws
            // InvalidOperationException.
            backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
            // Listing and importing share this one worker and manager, so the IsBusy checks below
            // keep them from overlapping.
            backgroundWorkerManager = new BackgroundWorkerManager(backgroundWorker);
        }

        public bool IsBusy { get { return backgroundWorker.IsBusy; } }

        #region connection page

        private void testConnectionButton_Click(object sender, EventArgs e)
        {
            DatabaseRow databaseRow = null;
            // The row TestConnection fills in is not used here; only the result decides whether
            // success is shown.
            if (databaseAddEditChecks.TestConnection(ref databaseRow))
                CustomMessageBoxForm.Show("Connection succeeded.", "Test connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Tests the connection, saves the database (a new one is added) and lists its objects.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            DatabaseRow databaseRow = null;
            if (!databaseAddEditChecks.TestConnection(ref databaseRow))
                return;
            // This is read before saving, because the save can set the Id through the ref and
            // would hide that the row was new.
            bool adding = !databaseRow.Id.HasValue;
            databaseAddEditChecks.SaveDatabase(ref databaseRow);
            // If the save leaves no Id, the form stays on the connection page.
            if (!databaseRow.Id.HasValue)
                return;
            if (adding)
                addedDatabaseId = databaseRow.Id;
            databaseRow.ConnectAndSynchronizeState = SynchConnectStateEnum.SynchConnectStateType.Connected;
            // The Locker is the one object this form and the background work share, and its
            // IsCanceled flag carries Cancel and Close requests.
            synchronizeParameters = new SynchronizeParameters { databaseRow = databaseRow, dbSynchLocker = new Locker() };
            connectionPanel.Visible = false;
            objectsPanel.Visible = true;
            // From here on, Escape no longer clicks a button, so only the Close button, which
            // cancels a running import first, ends the work.
            CancelButton = null;
            LoadObjects();
        }

        #endregion

        #region objects page

        /// <summary>
        /// Reads the objects the name filter matches (a LIKE pattern; empty is all) in the background;
        /// the message, when given, is shown afterwards instead of their number.
        /// </summary>
        private void LoadObjects(string message = null)
        {
            // The flag is cleared first, so a cancel left over from an earlier run does not report
            // this run as canceled.
            synchronizeParameters.dbSynchLocker.IsCanceled = false;
            // A blank filter becomes "%"; otherwise the text is trimmed and upper-cased, so " emp%
            // " becomes "EMP%".
            synchronizeParameters.databaseRow.Filter = string.IsNullOrWhiteSpace(filterTextEdit.Text) ? "%" : filterTextEdit.Text.Trim().ToUpper();
            synchronizeDatabase = SynchronizeDatabase.Create(synchronizeParameters);
            // The old list is cleared while rows are re-read and is rebuilt by ShowObjects on
            // completion.
            objectsGridControl.DataSource = null;
            // The && chain stops at the first false step, and that false reaches ShowObjects as
            // the result. SetMaxProgress always returns true so it can sit between the steps; with
            // 100 objects the bar's maximum is 102.
            RunInBackground(() => synchronizeDatabase.CountObjects(backgroundWorkerManager) && SetMaxProgress(synchronizeDatabase.AllObjectsCount + 2)
                && synchronizeDatabase.GetObjects(backgroundWorkerManager), read => ShowObjects(read, message));
        }

        private bool SetMaxProgress(int max)
        {
            backgroundWorkerManager.SetMaxProgress(max);
            return true;
        }

        private void ShowObjects(bool read, string message = null)
        {
            // On failure, the cancel flag tells a canceled read from a failed one; on success, a
            // given message replaces the object count.
            progressLabelControl.Text = !read ? (synchronizeParameters.dbSynchLocker.IsCanceled ? "Reading canceled." : "Objects could not be read.") : message ?? synchronizeParameters.databaseRow.tableRows.Count + " objects";
            // The grid gets a new list holding the same ObjectRow instances, so ticking in the
            // grid sets IsChecked on the rows that TickedObjects reads.
            objectsGridControl.DataSource = new BindingList<ObjectRow>(synchronizeParameters.databaseRow.tableRows
                .Where(x => showIgnoredCheckEdit.Checked || !x.IsIgnored).ToList());
        }

        private IEnumerable<ObjectRow> TickedObjects
        {
            // This is empty before a connection exists, so the buttons do nothing then.
            get { return synchronizeParameters == null ? Enumerable.Empty<ObjectRow>() : synchronizeParameters.databaseRow.tableRows.Where(x => x.IsChecked); }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (!backgroundWorker.IsBusy)
                LoadObjects();
        }

        private void showIgnoredCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Before a connection there is nothing to list, and while work runs the list waits for
            // the completion handler to rebuild it.
            if (synchronizeParameters != null && !backgroundWorker.IsBusy)
                ShowObjects(true);
        }

        /// <summary>
        /// The ticked objects are ignored from now on: never ticked for import, listed only when
        /// ignored objects are shown.
        /// </summary>
        private void ignoreButton_Click(object sender, EventArgs e)
        {
            // Only ticked rows that are not yet ignored are written, so ticking an already ignored
            // row does not insert it twice.
            SetIgnored(TickedObjects.Where(x => !x.IsIgnored).ToList(), true);
        }

        private void stopIgnoringButton_Click(object sender, EventArgs e)
        {
            SetIgnored(TickedObjects.Where(x => x.IsIgnored).ToList(), false);
        }

        private void SetIgnored(List<ObjectRow> rows, bool ignored)
        {
            // Nothing is written when no row applies or while background work runs.
            if (rows.Count == 0 || backgroundWorker.IsBusy)
                return;
            // Id always has a value here, because synchronizeParameters is only created after the
            // save has produced one.
            int databaseId = synchronizeParameters.databaseRow.Id.Value;
            // A nonzero result from the insert or delete returns at once and leaves the rows as
            // they were.
            if ((ignored ? DB.ignoredObjects.Insert(ConvertingToTables.ReloadIgnoredObjectsTable(databaseId, rows))
                : DB.ignoredObjects.Delete(ConvertingToTables.ReloadIgnoredObjectsTable(databaseId, rows))) != 0)
                return;
            // The ticks are cleared so these rows drop out of TickedObjects.
            rows.ForEach(x => { x.IsIgnored = ignored; x.IsChecked = false; });
            ShowObjects(true);
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            if (backgroundWorker.IsBusy)
                return;
            // Ticked rows that are ignored do not count; at least one ticked row that is not
            // ignored is needed.
            if (!TickedObjects.Any(x => !x.IsIgnored))
            {
                CustomMessageBoxForm.Show("Tick the objects to import.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            synchronizeParameters.dbSynchLocker.IsCanceled = false;
            RunInBackground(() => synchronizeDatabase.SynchronizeObjects(backgroundWorkerManager), ImportFinished);
        }

        private void ImportFinished(bool imported)
        {
            // The flag is read before LoadObjects clears it; otherwise a cancel would be reported
            // as "Import failed."
            bool canceled = synchronizeParameters.dbSynchLocker.IsCanceled;
            // The state becomes Synchronized whatever the outcome.
            synchronizeParameters.databaseRow.ConnectAndSynchronizeState = SynchConnectStateEnum.SynchConnectStateType.Synchronized;
            RefreshTree();
            if (SynchFinishedEvent != null)
                SynchFinishedEvent(this, EventArgs.Empty);
            // The list is re-read so each row's state reflects the import. For example, imported
            // false with the flag set shows "Import canceled."
            LoadObjects(imported ? "Import finished." : canceled ? "Import canceled." : "Import failed.");
        }

        /// <summary>
        /// Shows the database's imported objects in the tree.
        /// </summary>
        private void RefreshTree()
        {
            // There is nothing to refresh when no tree was passed in or no tree menu exists.
            if (metadataTreeList == null || DBTreeMenu.Current == null)
                return;
            var node = new SearchTreeNodeOperation().FindNode(metadataTreeList.Nodes, synchronizeParameters.databaseRow.Id.Value);
            if (node != null)
                DBTreeMenu.Current.RefeshDBData((DBTreeNode)metadataTreeList.GetDataRecordByNode(node));
        }

        /// <summary>
        /// Cancels a running import (the objects already written stay), or closes the window.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // While work runs, this only raises the flag. The button turns back into Close when
            // the run's completion handler calls SetBusy(false).
            if (backgroundWorker.IsBusy)
                synchronizeParameters.dbSynchLocker.IsCanceled = true;
            else
                Close();
        }

        #endregion

        #region background work

        private void RunInBackground(Func<bool> work, Action<bool> finished)
        {
            // The work's bool becomes the worker's Result, which the completion handler reads.
            DoWorkEventHandler doWork = (s, e) => e.Result = work();
            RunWorkerCompletedEventHandler completed = null;
            // This handler removes itself and the DoWork handler before calling finished.
            // ImportFinished starts a new run from inside finished, and that run must not also
            // trigger these handlers.
            completed = (s, e) =>
            {
                backgroundWorker.DoWork -= doWork;
                backgroundWorker.RunWorkerCompleted -= completed;
                SetBusy(false);
                // Error is checked first, because reading Result after the work threw would throw
                // again. An exception therefore reaches finished as false.
                finished(e.Error == null && (bool)e.Result);
                if (e.Error != null)
                    CustomMessageBoxForm.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, e.Error.ToString());
            };
            backgroundWorker.DoWork += doWork;
            backgroundWorker.RunWorkerCompleted += completed;
            // Progress and the bar are reset before each run.
            backgroundWorkerManager.Clear();
            progressBarControl.Value = 0;
            SetBusy(true);
            backgroundWorker.RunWorkerAsync();
        }

        private void SetBusy(bool busy)
        {
            refreshButton.Enabled = importButton.Enabled = ignoreButton.Enabled = stopIgnoringButton.Enabled = !busy;
            // While busy, the Close button is labelled Cancel and only sets the cancel flag.
            closeButton.Text = busy ? "Cancel" : "Close";
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value is capped at the bar's maximum.
            progressBarControl.Value = Math.Min(e.ProgressPercentage, progressBarControl.Maximum);
            // The label changes only when the progress report carries a list of strings, which are
            // joined with no separator.
            List<string> messages = e.UserState as List<string>;
            if (messages != null)
                progressLabelControl.Text = string.Concat(messages);
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Not while the background work runs; Close cancels an import first.
            if (backgroundWorker.IsBusy)
            {
                // The window stays open; it can be closed again once the work has ended.
                synchronizeParameters.dbSynchLocker.IsCanceled = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // This fires whenever a database was added, even if nothing was imported.
            if (addedDatabaseId.HasValue && AddDatabaseEvent != null)
                AddDatabaseEvent(this, new IdEventArgs(addedDatabaseId));
        }
    }
}
