/*
 * Wraps generated table adapters so the rest of the program reads and writes metadata on the
 * server named by the MetadataConnection setting. Each wrapper creates its adapter, points the
 * adapter's connection at that setting, and exposes reads and table-based writes. Each write
 * passes a whole DataTable together with a status and an error message by ref. If the call throws,
 * the exception message replaces the error text and the status becomes -1. The status and the
 * prefixed text then go to Messages.CheckAndShowErrorMessage, and the status is returned as an
 * int.
 */
using System.Data;
using Brivitro.Data.MetadataDataSetTableAdapters;
using Brivitro.Properties;
using Brivitro.Tools;

namespace Brivitro.Data.MetadataServer
{
    /// <summary>
    /// Callers reach the wrappers through these static fields rather than constructing their own,
    /// so each wrapper, and the adapter it holds, is shared by the whole program.
    /// </summary>
    class DB
    {
        /// <summary>
        /// These shared instances are built on the first touch of DB, and each constructor reads
        /// MetadataConnection then. The setting must already hold the right value before that first
        /// access.
        /// </summary>
        static public DatabaseDB database = new DatabaseDB();
        static public ColumnDB column = new ColumnDB();
        static public TableDB table = new TableDB();
        static public RelationsDB relation = new RelationsDB();
        static public RelationColumnDB relationColumns = new RelationColumnDB();
        static public ProcedureDB procedure = new ProcedureDB();
        static public ParameterDB parameter = new ParameterDB();
        static public ModulesDB module = new ModulesDB();
        static public IgnoredObjects ignoredObjects = new IgnoredObjects();
        static public TriggerDB trigger = new TriggerDB();
        static public ConstraintDB constraint = new ConstraintDB();
        static public ConstraintColumnDB constraintColumn = new ConstraintColumnDB();
        static public LicencesDB licence = new LicencesDB();
    }

    /// <summary>
    /// Gives access to parameter rows: reads them by procedure id and sends changed tables back
    /// through the adapter's update, delete and synch calls.
    /// </summary>
    class ParameterDB
    {
        /// <summary>
        /// This one adapter, and so its connection, serves every call on this instance. Because DB
        /// keeps a single instance, it also serves every caller.
        /// </summary>
        private parametersTableAdapter parametersAdapter;

        public ParameterDB()
        {
            parametersAdapter = new parametersTableAdapter();
            // Replaces the designer's connection string so every call on this adapter goes to the
            // configured metadata server.
            parametersAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        /// <summary>
        /// Returns the DefaultView of the table the adapter query fills, so callers can bind, sort
        /// or filter it without another round trip.
        /// </summary>
        public DataView GetDataByProcedure(int procedureId)
        {
            return parametersAdapter.GetDataByProcedure(procedureId).DefaultView;
        }

        /// <summary>
        /// Same procedure id as GetDataByProcedure, but read through the adapter's separate
        /// documentation query.
        /// </summary>
        public DataView GetDataByProcedureDoc(int procedureId)
        {
            return parametersAdapter.GetDataByProcedureDoc(procedureId).DefaultView;
        }

        /// <summary>
        /// Sends the whole parameter table with the procedure name, schema and database id in a
        /// single call. The error text is always built and passed on, and
        /// Messages.CheckAndShowErrorMessage is given the status to decide what to do with it.
        /// </summary>
        public int Synchronize(DataTable parameters, string procedureName, string schema, int databaseId)
        {
            // Starts at 0 and keeps it if the procedure never writes the status.
            int? returnValue = 0;
            string errorMessage = string.Empty;

            try
            {
                parametersAdapter.synch_parameters(parameters, procedureName, schema, databaseId, ref returnValue, ref errorMessage);
            }
            catch (System.Exception ex)
            {
                // A client-side failure, such as a lost connection, is turned into status -1 with
                // the exception text. It then goes down the same reporting path as a status set by
                // the call.
                errorMessage = ex.Message;
                returnValue = -1;
            }

            Messages.CheckAndShowErrorMessage("Error while synchronizing the parameter: " + errorMessage, returnValue);

            // A null status left by the procedure boxes to null, and Convert.ToInt32 turns that
            // into 0, so callers cannot tell "not set" from 0.
            return System.Convert.ToInt32(returnValue);
        }

        /// <summary>
        /// For a null table the adapter is never called: the status stays 0 and the message check
        /// receives just the prefix with empty error text.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            int? returnValue = 0;
            string errorMessage = string.Empty;

            if (dataTable != null)
            {
                try
                {
                    parametersAdapter.parameters_update(dataTable, ref returnValue, ref errorMessage);
                }
                catch (System.Exception ex)
                {
                    errorMessage = ex.Message;
                    returnValue = -1;
                }
            }

            Messages.CheckAndShowErrorMessage("Error while updating the parameter: " + errorMessage, returnValue);

            return System.Convert.ToInt32(returnValue);
        }

        /// <summary>
        /// On a null table nothing is sent and 0 is returned. Otherwise the flow follows Update:
        /// the adapter call, then -1 on an exception, then the message check.
        /// </summary>
        public int Delete(DataTable dataTable)
        {
            int? returnValue = 0;
            string errorMessage = string.Empty;

            if (dataTable != null)
            {
                try
                {
                    parametersAdapter.parameters_delete(dataTable, ref returnValue, ref errorMessage);
                }
                catch (System.Exception ex)
                {
                    errorMessage = ex.Message;
                    returnValue = -1;
                }

                // Inside the null check, so a null table returns 0 and shows nothing. Update, by
                // contrast, still calls the message check.
                Messages.CheckAndShowErrorMessage("Error while deleting the parameter: " + errorMessage, returnValue);
            }

            return System.Convert.ToInt32(returnValue);
        }
    }

    /// <summary>
    /// Wraps the ignored_objects adapter with the same connection setup and status handling as
    /// ParameterDB. Neither write checks its table for null before the adapter call, so an
    /// exception raised there becomes status -1.
    /// </summary>
    class IgnoredObjects
    {
        private ignored_objectsTableAdapter ignored_objectsAdapter;

        public IgnoredObjects()
        {
            ignored_objectsAdapter = new ignored_objectsTableAdapter();
            ignored_objectsAdapter.Connection.ConnectionString = Settings.Default.MetadataConnection;
        }

        /// <summary>
        /// Hands back the filled DataTable itself rather than its view, unlike the parameter reads.
        /// </summary>
        public DataTable GetDataByDatabase(int databaseId)
        {
            return ignored_objectsAdapter.GetDataByDatabase(databaseId);
        }

        public int Insert(DataTable objects)
        {
            int? returnValue = 0;
            string errorMessage = string.Empty;

            try
            {
                ignored_objectsAdapter.ignored_objects_insert(objects, ref returnValue, ref errorMessage);
            }
            catch (System.Exception ex)
            {
                errorMessage = ex.Message;
                returnValue = -1;
            }

            Messages.CheckAndShowErrorMessage("Error while inserting to the ignored objects table: " + errorMessage, returnValue);

            return System.Convert.ToInt32(returnValue);
        }

        /// <summary>
        /// Mirrors Insert and differs only in the adapter call and the wording of the message
        /// prefix. A thrown exception returns -1 and a completed call returns the status it set.
        /// </summary>
        public int Delete(DataTable objects)
        {
            int? returnValue = 0;
            string errorMessage = string.Empty;

            try
            {
                ignored_objectsAdapter.ignored_objects_delete(objects, ref returnValue, ref errorMessage);
            }
            catch (System.Exception ex)
            {
                errorMessage = ex.Message;
                returnValue = -1;
            }

            Messages.CheckAndShowErrorMessage("Error while deleting from the ignored objects table: " + errorMessage, returnValue);

            return System.Convert.ToInt32(returnValue);
        }
    }
}
