using System;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace Brivitro.Forms
{
    /// <summary>
    /// The window that connects a database to the repository and imports its objects. Only the
    /// members the main window calls are here; the window itself is filled in by issue 9
    /// (synchronization).
    /// </summary>
    public class ConnectAndSynchForm : XtraForm
    {
        /// <summary>
        /// A null database id connects a new database; otherwise that database is imported again
        /// and the tree updated.
        /// </summary>
        public ConnectAndSynchForm(int? databaseId, TreeList metadataTreeList)
        {
            Text = "Connect and import";
        }

#pragma warning disable 67 // raised by the import, which comes with issue 9
        public event EventHandler SynchFinishedEvent;
        public event EventHandler AddDatabaseEvent;
#pragma warning restore 67
    }
}
