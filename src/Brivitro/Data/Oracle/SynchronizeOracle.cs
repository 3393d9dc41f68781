/*
 * Reads schema metadata for one owner from Oracle data dictionary views and passes each result row
 * to inherited Add and Read helpers that build the synchronization model. Every query method opens
 * its own connection from the database row's connection string and binds the upper-cased database
 * row name as :owner. On any exception it shows an error box with the full exception text and
 * returns false. CountObjects, GetObjects and both source readers bind the row's Filter into a
 * LIKE, while the other queries splice in text built by RestrictionsForQueries. GetObjects acts
 * only after CountObjects has assigned ObjectsCounter, and stored source is joined line by line
 * from ALL_SOURCE onto rows already collected.
 */
using CustomMessageBox;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.General;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.Data.Oracle
{
    /// <summary>
    /// Oracle version of SynchronizeDatabase; synchronizeParameters and the collections it fills,
    /// such as ObjectsCounter, RelationRows and TriggerRows, are inherited rather than declared
    /// here.
    /// </summary>
    class SynchronizeOracle : SynchronizeDatabase
    {
        /// <summary>
        /// Passes the parameters to the base class; every method here reads the connection string,
        /// schema name and filter from synchronizeParameters.databaseRow.
        /// </summary>
        public SynchronizeOracle(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Counts tables, views, functions and procedures per object type for the owner, passing
        /// each grouped row to ReadCount. Returns false on cancellation or error and true once all
        /// rows are read; an empty result still returns true with an empty counter.
        /// </summary>
        public override bool CountObjects(BackgroundWorkerManager backgroundWorkerManager)
        {
            backgroundWorkerManager.ReportProgress("Connecting to database and retrieving objects");
            // Assigned before the query runs, so ObjectsCounter is non-null after any call, even
            // one that failed, and GetObjects only tests it for null.
            ObjectsCounter = new ObjectsCounter();

            try
            {
                // The (+) marks outer-join all_tab_comments, so objects without a comment row are
                // still counted; grouping by object_type yields at most four rows, one per type
                // present.
                string selectQuery = @"SELECT tab.object_type, count(1) count
                                        FROM all_objects tab
	                                        ,all_tab_comments com
                                        WHERE tab.object_name = com.table_name(+)
	                                        AND tab.object_type IN (
		                                        'TABLE'
		                                        ,'VIEW'
		                                        ,'FUNCTION'
		                                        ,'PROCEDURE'
		                                        )
	                                        AND tab.OWNER = com.OWNER (+)
	                                        AND
                                         tab.owner = :owner and UPPER(tab.object_name) like :filter group by tab.object_type";
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    // Upper-cased because dictionary views store unquoted names in upper case and
                    // the owner comparison is exact.
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    // A null Filter is bound as an empty string. The query matches it with LIKE
                    // against the upper-cased object name, so letters in the pattern match only
                    // when written in upper case.
                    dbCommand.Parameters.AddWithValue("filter", synchronizeParameters.databaseRow.Filter ?? string.Empty);
                    // CloseConnection ties the connection to the reader; the surrounding using
                    // still disposes the connection when the loop finishes or returns early.
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        // Checked once per row, so a cancel leaves ObjectsCounter holding only the
                        // types read so far.
                        if (synchronizeParameters.dbSynchLocker.IsCanceled)
                            return false;
                        ReadCount(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                // The dialog gets ex.Message as its main text and ex.ToString() with the full
                // exception detail.
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads every table, view, function and procedure for the owner into
        /// databaseRow.tableRows, fills procedure and function source, adds deleted objects, then
        /// sorts. Without a prior CountObjects call, ObjectsCounter is null and the method returns
        /// true with tableRows untouched.
        /// </summary>
        public override bool GetObjects(BackgroundWorkerManager backgroundWorkerManager)
        {
            if (ObjectsCounter != null)
            {
                // Replaces any previous list, so after a successful call it holds only what the
                // steps below add; on failure the list may be partly filled.
                synchronizeParameters.databaseRow.tableRows = new ObservableCollection<ObjectRow>();
                // The steps keep this order: ClearExistsFlag first, then AddDBObject for each row,
                // then definitions, and AddDeletedObjects last.
                ClearExistsFlag(backgroundWorkerManager);
                try
                {
                    // In the query below, DEFINITION is an empty placeholder filled later only for
                    // procedures and functions. modify_date is the later of the object's own
                    // last_ddl_time and the newest last_ddl_time among unique indexes on a
                    // same-named table, and NVL falls back to the object's time when there is
                    // none. Example: a table changed at 10:00 whose unique index was rebuilt at
                    // 12:00 gets modify_date 12:00.
                    backgroundWorkerManager.ReportProgress("Retrieving database's objects");
                    //get objects
                    string selectQuery = @"SELECT all_objects.object_name AS NAME ,
                                      all_objects.OWNER AS SCHEMA ,
                                      all_objects.object_type AS type ,
                                      '' AS DEFINITION ,
                                      com.comments AS description ,
                                      all_objects.created AS create_date ,
                                      greatest(all_objects.last_ddl_time, NVL(ind.last_ddl_time, all_objects.last_ddl_time)) AS modify_date
                                    FROM all_objects,
                                      all_tab_comments com,
                                      (SELECT i.table_name,
                                        MAX(tabInd.last_ddl_time) last_ddl_time
                                      FROM all_objects tabInd
                                      JOIN ALL_INDEXES i
                                      ON tabInd.object_name     = i.index_name
                                      AND tabInd.OWNER          = i.OWNER
                                      WHERE tabInd.object_type IN ('INDEX')
                                      AND i.uniqueness          = 'UNIQUE'
                                      AND tabInd.OWNER          = :owner
                                      AND UPPER(i.table_name) LIKE :filter
                                      GROUP BY i.table_name
                                      ) ind
                                    WHERE all_objects.object_name = com.table_name(+)
                                    AND all_objects.object_type  IN ( 'TABLE' ,'VIEW' ,'FUNCTION' ,'PROCEDURE' )
                                    AND all_objects.OWNER         = com.OWNER (+)
                                    AND all_objects.object_name   = ind.table_name (+)
                                    AND all_objects.OWNER         = :owner
                                    AND UPPER(all_objects.object_name) LIKE :filter
                                    order by  all_objects.object_name";
                    using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                    {
                        dbConnection.Open();
                        OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                        // :owner and :filter each appear twice in the query, in the outer select
                        // and in the index subquery; binding each name once covers both uses.
                        dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                        dbCommand.Parameters.AddWithValue("filter", synchronizeParameters.databaseRow.Filter ?? string.Empty);
                        OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                        while (dr.Read())
                        {
                            if (synchronizeParameters.dbSynchLocker.IsCanceled)
                                return false;
                            // Rows arrive in object_name order from the query, and each is added
                            // to tableRows.
                            AddDBObject(dr, synchronizeParameters.databaseRow.tableRows, backgroundWorkerManager);
                        }
                    }

                    // Only procedure and function rows are passed. The new collection holds the
                    // same ObjectRow references, so definitions set through it appear on the rows
                    // in tableRows.
                    if (
                        !GetDefinitionWithFormatting(
                            new ObservableCollection<ObjectRow>(
                            synchronizeParameters.databaseRow.tableRows.Where(
                            x => x.Type == ObjectTypeEnum.ObjectType.Procedure || x.Type == ObjectTypeEnum.ObjectType.Function)),
                            backgroundWorkerManager))
                    {
                        // Returns before AddDeletedObjects and the sort, leaving tableRows
                        // unsorted and without deleted entries.
                        return false;
                    }

                    // Last step inside the try. The sort after the catch orders by
                    // SynchronizeState, then Type, Schema and Name, replacing the query's
                    // name-only order.
                    AddDeletedObjects(synchronizeParameters.databaseRow.tableRows, backgroundWorkerManager);
                }
                catch (Exception ex)
                {
                    CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                    return false;
                }

                //sort rows
                synchronizeParameters.databaseRow.tableRows =
                    new ObservableCollection<ObjectRow>(
                        synchronizeParameters.databaseRow.tableRows.OrderBy(i => i.SynchronizeState).ThenBy(
                            i => i.Type).ThenBy(i => i.Schema).ThenBy(i => i.Name));
            }
            return true;
        }

        private bool GetDefinitionWithFormatting(ObservableCollection<ObjectRow> rows, BackgroundWorkerManager backgroundWorkerManager)
        {
            try
            {
                ObjectRow row = null;
                StringBuilder outputDef = new StringBuilder();
                backgroundWorkerManager.ReportProgress("Retrieving definitions");
                // The filter restricts by unit name, so source for units outside it is not fetched
                // at all.
                string selectQuery = @"select TEXT, NAME, TYPE, OWNER
                                              from ALL_SOURCE 
                                              where 
                                              OWNER = :owner AND UPPER(NAME) like :filter AND TYPE in ('PROCEDURE', 'FUNCTION') order by TYPE, NAME, OWNER, TO_NUMBER(LINE)";
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    dbCommand.Parameters.AddWithValue("filter", synchronizeParameters.databaseRow.Filter ?? string.Empty);
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        // Equals compares a string with the reader's object and is true only for
                        // an equal string, case-sensitively. TypeAsString must spell the type as
                        // ALL_SOURCE does, such as PROCEDURE, to match.
                        if (row == null || !row.Name.Equals(dr["NAME"]) || !row.Schema.Equals(dr["OWNER"])
                            || !row.TypeAsString.Equals(dr["TYPE"]))
                        {
                            // Writes the text collected for the previous unit before a new buffer
                            // starts.
                            if (row != null)
                            {
                                row.Definition = outputDef.ToString();
                            }
                            outputDef = new StringBuilder();
                            // FirstOrDefault gives null when no row matches. row then stays null,
                            // so each later line of that unit repeats this lookup with a fresh
                            // buffer and its text is discarded.
                            row = rows.Where(x => x.Name.Equals(dr["NAME"]) && x.Schema.Equals(dr["OWNER"])
                            && x.TypeAsString.Equals(dr["TYPE"])).FirstOrDefault();
                        }
                        outputDef.AppendLine(dr["TEXT"].ToString());
                    }
                    // The last unit has no following key change, so its text is written here; the
                    // progress message names only that last unit.
                    if (row != null)
                    {
                        row.Definition = outputDef.ToString();
                        backgroundWorkerManager.ReportProgress(new List<string>() { "Setting definition for ", row.NameWithType });
                    }
                }

            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Trigger version of the source join. The key is the trigger name with its table name and
        /// table schema, and the filter matches the table name rather than the trigger name.
        /// GetTriggers calls it after TriggerRows is filled. Unmatched triggers are skipped as in
        /// the other overload, and no progress is reported.
        /// </summary>
        private bool GetDefinitionWithFormatting(ObservableCollection<TriggerRow> rows)
        {
            try
            {
                TriggerRow row = null;
                StringBuilder outputDef = new StringBuilder();
                // The inner join keeps only TRIGGER source lines that belong to a listed trigger
                // and adds its table. Ordering by OWNER, NAME and LINE keeps each trigger's lines
                // together and in order.
                string selectQuery = @"select s.owner, s.name, s.text, tr.table_name, tr.owner as table_schema  from ALL_SOURCE s inner join ALL_TRIGGERS tr 
                                              on s.owner = tr.owner
                                              and s.name = tr.trigger_name and s.type = 'TRIGGER'
                                              where 
                                              s.OWNER = :owner AND UPPER(tr.table_name) like :filter order by OWNER, NAME, TO_NUMBER(LINE)";
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    dbCommand.Parameters.AddWithValue("filter", synchronizeParameters.databaseRow.Filter ?? string.Empty);
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        if (row == null || !row.Name.Equals(dr["NAME"]) || !row.TableName.Equals(dr["TABLE_NAME"]) ||
                            !row.TableSchema.Equals(dr["TABLE_SCHEMA"]))
                        {
                            if (row != null)
                            {
                                row.Definition = outputDef.ToString();
                            }
                            outputDef = new StringBuilder();
                            row = rows.Where(x => x.Name.Equals(dr["NAME"]) && x.TableName.Equals(dr["TABLE_NAME"]) &&
                            x.TableSchema.Equals(dr["TABLE_SCHEMA"])).FirstOrDefault();
                        }
                        outputDef.AppendLine(dr["TEXT"].ToString());
                    }
                    if (row != null)
                    {
                        row.Definition = outputDef.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads foreign keys (constraint_type 'R') whose referenced table belongs to the owner.
        /// Each child column b is paired with the referenced column c at the same position.
        /// Example: a key on (A, B) referencing (X, Y) yields two rows, A with X at position 1 and
        /// B with Y at position 2. DESCRIPTION and UPDATE_RULE come back null, and only DELETE_RULE
        /// is read.
        /// </summary>
        public override bool GetRelations()
        {
            RelationRows = new ObservableCollection<RelationRow>();
            try
            {
                // The restriction is appended as SQL text, not bound. It receives both
                // c.table_name and b.table_name and is wrapped in "and(" and ")", and it is the
                // only place the Filter enters this query.
                string selectQuery = @"select  
                                          a.constraint_name as name,
                                          b.table_name as fk_table_name,
                                          b.owner as fk_table_schema,
                                          b.column_name as fk_column,
                                          b.position as ordinal_position,
                                          c.table_name as ref_table_name,
                                          c.owner as ref_table_schema,
                                          c.column_name as ref_column,
                                          null as DESCRIPTION,
                                          null as UPDATE_RULE,
                                          a.DELETE_RULE
                                        from  
                                          all_cons_columns b,
                                          all_cons_columns c,
                                          all_constraints a
                                        where b.constraint_name = a.constraint_name
                                          and a.owner           = b.owner
                                          and b.position        = c.position
                                          and c.constraint_name = a.r_constraint_name
                                          and c.owner           = a.r_owner
                                          and a.constraint_type = 'R'
                                          and c.owner = :owner " + RestrictionsForQueries.CreateRestrictionForNames("and(", RestrictionsForTables, "c.table_name", "b.table_name", ")", synchronizeParameters.databaseRow.Filter);
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        // Each column pair goes to AddRelation; unlike GetObjects, this loop has
                        // no cancellation check.
                        AddRelation(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads every column of the owner's tables with position, comment, data type and
        /// nullability, plus a constraint_type that is 'P' for primary-key columns and null
        /// otherwise. Nullable maps 'Y' to 1 and anything else to 0.
        /// </summary>
        public override bool GetColumns()
        {
            ColumnRows = new ObservableCollection<ColumnRow>();
            try
            {
                // The length columns come from QueryDataTypes for databaseRow.TypeGeneral and sit
                // directly before FROM, so that fragment must end with a separator. The comment
                // join is inner, while the primary-key subquery is outer-joined with (+) and
                // limited by the same table restriction.
                string selectQuery = @"SELECT col.owner AS database_name,
                                         col.table_name AS table_name,
                                         col.owner AS table_schema,
                                         col.column_name AS NAME,
                                         col.column_id AS POSITION,
                                         com.comments AS description,
                                         col.data_type AS datatype,
                                         cols_cols.constraint_type AS constraint_type,
                                         case when col.nullable = 'Y' then 1 else 0 end as nullable,
                                         " + Data.QueryTools.QueryDataTypes.GetQueryForDataLength(synchronizeParameters.databaseRow.TypeGeneral) +
                                         @"FROM all_tab_columns col,
                                         all_col_comments com,

                                         ( select cols.table_name, cols.column_name, cols.owner, cons.constraint_type from all_cons_columns cols,
                                         (select owner, constraint_name, constraint_type from all_constraints where constraint_type = 'P'" + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForTables, "table_name", synchronizeParameters.databaseRow.Filter)
                                        + @") cons                
                                         where cols.constraint_name = cons.constraint_name
                                             AND cols.owner = cons.owner) cols_cols

                                WHERE col.table_name = com.table_name
                                   AND col.column_name = com.column_name
                                   AND col.owner = com.owner
                                   AND col.table_name = cols_cols.table_name(+)
                                   AND col.column_name = cols_cols.column_name(+)
                                   AND col.owner = cols_cols.owner(+)
                                   AND col.owner = :owner " + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForTables, "col.table_name", synchronizeParameters.databaseRow.Filter);
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        AddColumn(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads procedure and function arguments from ALL_ARGUMENTS. DATA_LEVEL = 0 keeps
        /// top-level arguments and drops attributes nested inside composite types. in_out becomes
        /// parameter_mode, description is always null, and names are restricted on object_name
        /// through RestrictionsForProcedures rather than RestrictionsForTables.
        /// </summary>
        public override bool GetParameters()
        {
            ParameterRows = new ObservableCollection<ParameterRow>();
            try
            {
                // The restriction text sits between DATA_LEVEL = 0 and AND a.owner; when it is
                // empty, the trailing space after DATA_LEVEL = 0 still separates the clauses.
                string selectQuery = @"select a.owner as database_name,
                                        a.object_name as procedure_name,
                                        a.owner as procedure_schema,
                                        a.argument_name as name,
                                        a.position as position,
                                        a.in_out as parameter_mode,
                                        a.data_type as datatype,
                                        " + Data.QueryTools.QueryDataTypes.GetQueryForDataLength(synchronizeParameters.databaseRow.TypeGeneral) + @", null as description
                                        from ALL_ARGUMENTS a
                                        where DATA_LEVEL = 0 " + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForProcedures, "a.object_name", synchronizeParameters.databaseRow.Filter) +
                                        @"AND a.owner =:owner";
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        AddParameter(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the owner's triggers with their events and timing as 0/1 flags, then fills their
        /// source. TRIGGERING_EVENT is tested with LIKE, so an event of INSERT OR UPDATE sets both
        /// isinsert and isupdate. The before and after flags cover both statement and row triggers,
        /// and disabled is 0 only when status is ENABLED.
        /// </summary>
        public override bool GetTriggers()
        {
            TriggerRows = new ObservableCollection<TriggerRow>();
            try
            {
                string selectQuery = @"select 
                                          tr.trigger_name as trigger_name,
                                          tr.owner as table_schema,
                                          tr.table_name as table_name,
                                          tr.owner as table_schema,
                                          tr.owner as database_name,
                                          case when tr.TRIGGERING_EVENT like '%UPDATE%' then 1 else 0 end as isupdate,
                                          case when tr.TRIGGERING_EVENT like '%DELETE%' then 1 else 0 end as isdelete,
                                          case when tr.TRIGGERING_EVENT like '%INSERT%' then 1 else 0 end as isinsert,
                                          case when tr.TRIGGER_TYPE in ('BEFORE STATEMENT','BEFORE EACH ROW') then 1 else 0 end as isbefore,
                                          case when tr.TRIGGER_TYPE in ('AFTER STATEMENT','AFTER EACH ROW') then 1 else 0 end as isafter,
                                          case when tr.TRIGGER_TYPE = 'INSTEAD OF' then 1 else 0 end as isinsteadof,
                                          case tr.status when 'ENABLED' then 0 else 1 end as disabled, 
                                          null as definition,
                                          null as description
                                          from ALL_TRIGGERS tr 
                                          where tr.owner = :owner " + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForTables, "tr.table_name", synchronizeParameters.databaseRow.Filter);
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        AddTrigger(dr);
                    }
                    // Runs after every AddTrigger call because the source reader matches lines
                    // against TriggerRows. It opens a second connection while this one is still
                    // open, and its false result is passed on.
                    if (!GetDefinitionWithFormatting(TriggerRows))
                        return false;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds unique-key rows from two sources joined by UNION ALL. The first part lists every
        /// column of each unique index, taking name and type from a constraint on that index when
        /// one exists and otherwise the index name and 'U'. It also returns descend and
        /// column_expression for function-based columns and sets disabled to 0. The second part
        /// adds disabled primary and unique constraints with their columns and disabled 1. Example:
        /// a unique index IX on (A, B) with no constraint gives two rows named IX of type U,
        /// ordinals 1 and 2.
        /// </summary>
        public override bool GetUniqueConstraints()
        {
            UniqueConstraintRows = new ObservableCollection<UniqueConstraintRow>();
            try
            {
                // Both halves use the same bound :owner; the restriction applies to i.table_name
                // in the first half and con.TABLE_NAME in the second.
                string selectQuery = @"select i.OWNER  as database_name,
                                        i.TABLE_NAME  as table_name,
                                        i.OWNER as table_schema,  
                                        ic.descend,
                                        aie.column_expression  as column_name_exp,
                                        ic.column_name  as column_name,
                                        nvl(cn.CONSTRAINT_NAME, i.index_name)  as name,
                                        nvl(cn.CONSTRAINT_TYPE, 'U') as type,
                                        ic.column_position as column_ordinal,
                                        null as description,
                                        0 as disabled
                                        from ALL_INDEXES i 
                                        join ALL_IND_COLUMNS ic 
                                          on i.index_name = ic.index_name 
                                          and i.owner = ic.index_owner
                                          and i.table_name = ic.table_name
                                        left join ALL_CONSTRAINTS cn  on cn.index_name = i.index_name
                                        left join all_ind_expressions aie
                                          ON ic.index_name = aie.index_name
                                          AND ic.index_owner = aie.index_owner
                                          AND ic.column_position = aie.column_position
                                        where i.uniqueness = 'UNIQUE'
                                          and i.OWNER = :owner " + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForTables, "i.table_name", synchronizeParameters.databaseRow.Filter) +
                        @"union all
                                        select con.OWNER  as database_name,
                                        con.TABLE_NAME  as table_name,
                                        con.OWNER as table_schema,  
                                        null as descend,
                                        null  as column_name_exp,
                                        col.column_name  as column_name,
                                        con.CONSTRAINT_NAME as name,
                                        con.CONSTRAINT_TYPE as type,
                                        col.position as column_ordinal,
                                        null as description,
                                        1 as disabled
                                        from ALL_CONSTRAINTS con
                                        inner join all_cons_columns col
                                        on  con.constraint_name = col.constraint_name
                                        and con.owner = col.owner
                                        where con.status = 'DISABLED' and con.constraint_type in ('P','U')
                                       and con.OWNER = :owner " + RestrictionsForQueries.CreateRestrictionForNames("and", RestrictionsForTables, "con.TABLE_NAME", synchronizeParameters.databaseRow.Filter);
                using (OracleConnection dbConnection = new OracleConnection(synchronizeParameters.databaseRow.ConnectionString))
                {
                    dbConnection.Open();
                    OracleCommand dbCommand = new OracleCommand(selectQuery, dbConnection);
                    dbCommand.Parameters.AddWithValue("owner", synchronizeParameters.databaseRow.Name.ToUpper());
                    OracleDataReader dr = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);

                    while (dr.Read())
                    {
                        // AddUniqueConstraint gets one row per key column, so a multi-column key
                        // arrives as several rows sharing one name.
                        AddUniqueConstraint(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }
            return true;
        }
    }
}
