/*
 * Reads the schema of a SQL Server 2000 database through INFORMATION_SCHEMA views joined to the
 * older system tables (sysobjects, sysusers, syscomments), and hands each row to helper methods of
 * the SynchronizeDatabase base class. CountObjects must run before GetObjects: it creates
 * ObjectsCounter, and GetObjects does nothing and returns true while that counter is null. Each of
 * the other readers replaces its own row collection, runs one query whose WHERE text comes from
 * RestrictionsForQueries, and passes each row to an Add method. Every method shows a message box
 * and returns false on any exception, and the two object readers also return false when the shared
 * lock reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CustomMessageBox;

using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.General;
using Brivitro.Data.QueryTools;
using Brivitro.Synchronization.Tools;
using Brivitro.Tools;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Brivitro.Properties;

namespace Brivitro.Data.SqlServer2000
{
    class SynchronizeDB2000 : SynchronizeDatabase
    {
        /// <summary>
        /// The parameters go to the base class; the connection string, filter, database row and
        /// cancellation lock read below all come from that object.
        /// </summary>
        public SynchronizeDB2000(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            
        }

        #region Data for one-view synchronization

        /// <summary>
        /// Builds the list of tables, views, procedures and functions in
        /// synchronizeParameters.databaseRow.tableRows.
        /// </summary>
        public override bool GetObjects(BackgroundWorkerManager backgroundWorkerManager)
        {
            if (ObjectsCounter != null)
            {
                // GetServerTime is checked first; if it fails, no collection is touched and false
                // is returned.
                if (!GetServerTime())
                    return false;
                // A fresh collection is assigned before any row is read, so rows from an earlier
                // run are not kept in this list.
                this.synchronizeParameters.databaseRow.tableRows = new System.Collections.ObjectModel.ObservableCollection<ObjectRow>();
                ClearExistsFlag(backgroundWorkerManager);
                try
                {
                    backgroundWorkerManager.ReportProgress("Retrieving database's objects");
                    string sqlTables = string.Empty;

                    // Four UNION ALL branches return one row shape: name, schema, database and
                    // type, with description, definition and dates empty or null. Each branch
                    // joins sysobjects by name so OBJECTPROPERTY can drop rows with IsMSShipped
                    // set. For functions, the sysobjects type sets function_type: 'FN' gives
                    // Scalar-valued, and 'IF' or 'TF' give Table-valued. Routines of any other
                    // sysobjects type drop out through the inner join.
                    sqlTables = @"SELECT * FROM 
                                        (
                                            SELECT 
                                                I.TABLE_NAME as name, 
                                                I.TABLE_SCHEMA as [schema], 
                                                I.TABLE_CATALOG as database_name,
                                                'TABLE' as [type],
						                                        '' as [description],
                                                '' as definition,
                                                null as create_date,
	                                            null as modify_date,
                                                null as function_type
                                            FROM 
                                                INFORMATION_SCHEMA.TABLES I
                                                INNER JOIN sysobjects S ON I.TABLE_NAME = S.name
                                                where table_type = 'BASE TABLE'
                                                    and UPPER(I.TABLE_NAME) like @filter
													    and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
                                            UNION ALL
                                            SELECT 
                                                I.TABLE_NAME as name, 
                                                I.TABLE_SCHEMA as [schema], 
                                                I.TABLE_CATALOG as database_name,
                                                'VIEW' as [type],
						                                        '' as [description],
															'' as definition,
                                                null as create_date,
	                                            null as modify_date,
                                                null as function_type
                                            FROM 
                                                INFORMATION_SCHEMA.VIEWS I
                                                INNER JOIN sysobjects S ON I.TABLE_NAME = S.name
                                                where UPPER(I.TABLE_NAME) like @filter
                                                and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
											UNION ALL
											SELECT 
											I.SPECIFIC_NAME as name, 
											I.SPECIFIC_SCHEMA as [schema], 
											I.SPECIFIC_CATALOG as database_name,                                             
                                            I.ROUTINE_TYPE as [type], 
                                            '' as [description],
											'' as definition,
                                            null as create_date,
											null as modify_date,
                                            null as function_type
											FROM 
												INFORMATION_SCHEMA.ROUTINES I
                                                INNER JOIN sysobjects S ON I.SPECIFIC_NAME = S.name
											where 
								                I.ROUTINE_TYPE = 'PROCEDURE'
                                                and UPPER(I.SPECIFIC_NAME) like @filter
                                                and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
											UNION ALL
											SELECT 
												I.SPECIFIC_NAME as name, 
												I.SPECIFIC_SCHEMA as [schema], 
												I.SPECIFIC_CATALOG as database_name,                                             
												I.ROUTINE_TYPE as [type], 
												'' as [description],
												'' as definition,
                                                null as create_date,
												null as modify_date,
												case type when 'FN' then 'Scalar-valued' 
												when 'IF' then 'Table-valued' 
												when 'TF' then 'Table-valued' end as function_type
												from 
												INFORMATION_SCHEMA.ROUTINES I
                     									Inner Join (SELECT *
												FROM sysobjects
												WHERE type IN ('FN', 'IF', 'TF')) as S on I.SPECIFIC_NAME = S.name 
												where
                                                    I.ROUTINE_TYPE = 'FUNCTION'
                                                and UPPER(I.SPECIFIC_NAME) like @filter
                                                and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
                                        ) T";

                    // The using block closes the connection on every exit, including the
                    // cancellation return inside the loop and a thrown exception.
                    using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                    {
                        connection.Open();
                        SqlCommand command = new SqlCommand(sqlTables, connection);
                        // The filter is sent as a parameter and matched with LIKE against the
                        // upper-cased name. A null Filter is sent as an empty string.
                        command.Parameters.AddWithValue("@filter", this.synchronizeParameters.databaseRow.Filter ?? string.Empty);
                        // CommandBehavior.CloseConnection closes the connection as soon as the
                        // reader is closed.
                        SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                        while (reader.Read())
                        {
                            // Cancellation is checked once per row, so a cancel stops the read
                            // after the current row and leaves tableRows partly filled.
                            if (this.synchronizeParameters.dbSynchLocker.IsCanceled)
                                return false;
                            AddDBObject(reader, this.synchronizeParameters.databaseRow.tableRows, backgroundWorkerManager);
                        }
                    }

                    // Runs only after every row has been read, so it sees the full list of objects
                    // found in the database.
                    AddDeletedObjects(this.synchronizeParameters.databaseRow.tableRows, backgroundWorkerManager);
                }
                catch (Exception ex)
                {
                    // The full exception text goes to the details part of the box; the caller only
                    // gets false, and the sort below is skipped.
                    CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                    return false;
                }

                // Sorting builds a new ObservableCollection that replaces the reference. Rows are
                // ordered by synchronize state, then type, then schema, then name. For example,
                // two rows with equal state and type and schemas 'dbo' and 'sales' put 'dbo'
                // first, and within one schema name 'A' comes before 'B'.
                this.synchronizeParameters.databaseRow.tableRows = new ObservableCollection<Brivitro.Classes.Synch.ObjectRow>(this.synchronizeParameters.databaseRow.tableRows.OrderBy(i => i.SynchronizeState).ThenBy(i => i.Type).ThenBy(i => i.Schema).ThenBy(i => i.Name));
            }

            return true;
        }

        /// <summary>
        /// Fills ObjectsCounter with one count per object type; GetObjects needs this counter to
        /// exist.
        /// </summary>
        public override bool CountObjects(BackgroundWorkerManager backgroundWorkerManager)
        {
            backgroundWorkerManager.ReportProgress("Connecting to database and retrieving objects");

            // The counter is created before the query runs, so it stays non-null even when the
            // query later fails.
            this.ObjectsCounter = new ObjectsCounter();

            try
            {
                string sqlTables = string.Empty;

                // Uses the same four filters as the query in GetObjects, reduced to one row per
                // type with its count, so the counts match the rows GetObjects will read. Each
                // branch is an aggregate without GROUP BY, so a type with no matching objects
                // still returns a row with count 0.
                sqlTables = @"SELECT *
                                            FROM (
	                                            SELECT 'TABLE' AS 'object_type'
		                                            ,count(1) AS 'count'
	                                            FROM INFORMATION_SCHEMA.TABLES I
                                                INNER JOIN sysobjects S ON I.TABLE_NAME = S.name
	                                            WHERE table_type = 'BASE TABLE'
		                                            AND UPPER(I.TABLE_NAME) LIKE @filter
														    AND OBJECTPROPERTY(S.id,N'IsMSShipped')=0

	                                            UNION ALL
	
	                                            SELECT 'VIEW' AS 'object_type'
		                                            ,count(1) AS 'count'
	                                            FROM INFORMATION_SCHEMA.VIEWS I
                                                INNER JOIN sysobjects S ON I.TABLE_NAME = S.name
	                                            WHERE UPPER(I.TABLE_NAME) LIKE @filter
	                                                and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
	                                            
                                                UNION ALL
	
	                                            SELECT 'PROCEDURE' AS 'object_type'
		                                            ,count(1) AS 'count'
	                                            FROM INFORMATION_SCHEMA.ROUTINES I
                                                INNER JOIN sysobjects S ON I.SPECIFIC_NAME = S.name
	                                            WHERE I.ROUTINE_TYPE = 'PROCEDURE'
		                                            AND UPPER(I.SPECIFIC_NAME) LIKE @filter
	                                                and OBJECTPROPERTY(S.id,N'IsMSShipped')=0

	                                            UNION ALL
	
	                                            SELECT 'FUNCTION' AS 'object_type'
		                                            ,count(1) AS 'count'
	                                            FROM INFORMATION_SCHEMA.ROUTINES I
                                                INNER JOIN (
		                                            SELECT *
		                                            FROM sysobjects
		                                            WHERE type IN (
			                                            'FN'
			                                            ,'IF'
			                                            ,'TF'
			                                            )
		                                            ) AS S ON I.SPECIFIC_NAME = S.NAME
	                                            WHERE I.ROUTINE_TYPE = 'FUNCTION'
		                                            AND UPPER(I.SPECIFIC_NAME) LIKE @filter
                                                    and OBJECTPROPERTY(S.id,N'IsMSShipped')=0
	                                            ) T";

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlTables, connection);
                    command.Parameters.AddWithValue("@filter", this.synchronizeParameters.databaseRow.Filter ?? string.Empty);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        if (this.synchronizeParameters.dbSynchLocker.IsCanceled)
                            return false;
                        // ReadCount gets one row for each of TABLE, VIEW, PROCEDURE and FUNCTION.
                        this.ReadCount(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // The counter created above is kept when this fails, so a later GetObjects call
                // still runs its query.
                CustomMessageBoxForm.Show(ex.Message, ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads foreign key relations into a new RelationRows collection; there is no progress
        /// report and no cancellation check here.
        /// </summary>
        public override bool GetRelations()
        {
            this.RelationRows = new ObservableCollection<RelationRow>();

            try
            {
                // Each referential constraint is joined to its own key columns (C1) and to the
                // columns of the unique constraint it references (C2), paired by ORDINAL_POSITION.
                // A two-column foreign key therefore yields two rows with the same NAME, at
                // positions 1 and 2. The filter is not sent as a parameter; the WHERE text comes
                // from CreateRestrictionForNames given both table name columns.
                string sqlFK = @"SELECT  
                                             C1.CONSTRAINT_NAME AS NAME 
                                            ,C1.TABLE_NAME AS FK_TABLE_NAME 
											,C1.TABLE_SCHEMA AS FK_TABLE_SCHEMA
                                            ,C1.COLUMN_NAME AS FK_COLUMN 
                                            ,C2.TABLE_NAME AS REF_TABLE_NAME 
											,C2.TABLE_SCHEMA AS REF_TABLE_SCHEMA
                                            ,C2.COLUMN_NAME AS REF_COLUMN 
											,C1.ORDINAL_POSITION AS ORDINAL_POSITION
                                            ,null as DESCRIPTION
											,RC.UPDATE_RULE
											,RC.DELETE_RULE
                                        FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS RC 

                                        INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS C1 
                                            ON C1.CONSTRAINT_CATALOG = RC.CONSTRAINT_CATALOG  
                                            AND C1.CONSTRAINT_SCHEMA = RC.CONSTRAINT_SCHEMA 
                                            AND C1.CONSTRAINT_NAME = RC.CONSTRAINT_NAME 

                                        INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS C2 
                                            ON C2.CONSTRAINT_CATALOG = RC.UNIQUE_CONSTRAINT_CATALOG  
                                            AND C2.CONSTRAINT_SCHEMA = RC.UNIQUE_CONSTRAINT_SCHEMA 
                                            AND C2.CONSTRAINT_NAME = RC.UNIQUE_CONSTRAINT_NAME 
                                            AND C2.ORDINAL_POSITION = C1.ORDINAL_POSITION 
	                                        AND C2.TABLE_CATALOG = C1.TABLE_CATALOG
                                        WHERE " + RestrictionsForQueries.CreateRestrictionForNames(this.RestrictionsForTables, "C1.TABLE_NAME", "C2.TABLE_NAME", null, this.synchronizeParameters.databaseRow.Filter);

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlFK, connection);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        // The query has no ORDER BY, so AddRelation receives rows in whatever
                        // order the server returns them.
                        this.AddRelation(reader);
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
        /// Loads column rows into a new ColumnRows collection.
        /// </summary>
        public override bool GetColumns()
        {
            this.ColumnRows = new ObservableCollection<ColumnRow>();
            
            try
            {
                // constraint_type is 'F' for a foreign key, 'P' for a primary key, and null
                // otherwise, including for columns in no key. Because of the left joins, a column
                // used by several key constraints, such as a primary key column that is also a
                // foreign key, comes back once per constraint. nullable maps IS_NULLABLE 'YES' to
                // 1 and anything else to 0. The data length fragment from QueryDataTypes sits
                // between a comma and FROM.
                string sqlColumns = @"SELECT
                                            IC.TABLE_CATALOG as database_name, 
                                            IC.TABLE_NAME as [table_name], 
                                            IC.TABLE_SCHEMA as [table_schema], 
                                            IC.COLUMN_NAME as [name], 
                                            IC.ORDINAL_POSITION as [position],
                                            IC.Data_TYPE as [datatype],
                                            '' as [description],
                                            CASE ITC.CONSTRAINT_TYPE WHEN 'FOREIGN KEY' THEN 'F' WHEN 'PRIMARY KEY' THEN 'P' END as [constraint_type],
                                            IC.CHARACTER_MAXIMUM_LENGTH as [data_length],
                                            case when IC.IS_NULLABLE= 'YES' then 1 else 0 end as [nullable],
                                            " +
                                            QueryDataTypes.GetQueryForDataLength(this.synchronizeParameters.databaseRow.TypeGeneral) +
                                            @"FROM
                                            INFORMATION_SCHEMA.COLUMNS IC
                                            LEFT OUTER JOIN 
                                                INFORMATION_SCHEMA.KEY_COLUMN_USAGE IKU
                                            ON 
                                                IKU.COLUMN_NAME = IC.COLUMN_NAME
                                                and IKU.TABLE_NAME = IC.TABLE_NAME
                                                and IKU.TABLE_CATALOG = IC.TABLE_CATALOG
                                                and IKU.TABLE_SCHEMA = IC.TABLE_SCHEMA
                                            LEFT OUTER JOIN 
                                                INFORMATION_SCHEMA.TABLE_CONSTRAINTS ITC
                                            ON
                                                ITC.TABLE_NAME = IKU.TABLE_NAME
                                                and ITC.CONSTRAINT_NAME = IKU.CONSTRAINT_NAME
                                        WHERE " + RestrictionsForQueries.CreateRestrictionForNames(this.RestrictionsForTables, "IC.TABLE_NAME", this.synchronizeParameters.databaseRow.Filter);

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlColumns, connection);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        // As with relations, there is no ORDER BY, so columns reach AddColumn in
                        // server order.
                        this.AddColumn(reader);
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
        /// Loads triggers into a new TriggerRows collection.
        /// </summary>
        public override bool GetTriggers()
        {
            this.TriggerRows = new ObservableCollection<TriggerRow>();
            
            try
            {
                // Triggers are sysobjects rows of type 'TR'. The schema comes from the parent
                // table's uid in sysusers, and the catalog from INFORMATION_SCHEMA.TABLES matched
                // on the parent table name. Event, timing and disabled flags come from
                // OBJECTPROPERTY, and isbefore is always null. The definition is syscomments.text,
                // which stores long source across several rows, so a long trigger can return more
                // than one row. The restriction starts with "and" because the WHERE already holds
                // the type test.
                string sqlTriggers = @"SELECT
                                             o.name AS trigger_name
                                            ,s.name AS table_schema
                                            ,OBJECT_NAME(o.parent_obj) AS table_name
	                                        ,I.TABLE_CATALOG as database_name
                                            ,OBJECTPROPERTY(o.id, 'ExecIsUpdateTrigger') AS isupdate
                                            ,OBJECTPROPERTY(o.id, 'ExecIsDeleteTrigger') AS isdelete
                                            ,OBJECTPROPERTY(o.id, 'ExecIsInsertTrigger') AS isinsert
                                            ,null as isbefore
                                            ,OBJECTPROPERTY(o.id, 'ExecIsAfterTrigger') AS isafter
                                            ,OBJECTPROPERTY(o.id, 'ExecIsInsteadOfTrigger') AS isinsteadof
                                            ,OBJECTPROPERTY(o.id, 'ExecIsTriggerDisabled') AS [disabled]
                                            ,c.Text as definition
                                            ,null as description
                                        FROM sysobjects AS o
                                        INNER JOIN sysobjects AS o2 ON o.parent_obj = o2.id
                                        INNER JOIN sysusers AS s ON o2.uid = s.uid
                                        inner join INFORMATION_SCHEMA.TABLES I on I.TABLE_NAME = OBJECT_NAME(o.parent_obj)
                                        inner join syscomments AS c ON o.id = c.id
                                        WHERE o.type = 'TR' " + RestrictionsForQueries.CreateRestrictionForNames("and", this.RestrictionsForTables, "OBJECT_NAME(o.parent_obj)", this.synchronizeParameters.databaseRow.Filter);

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlTriggers, connection);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        this.AddTrigger(reader);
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
        /// Loads primary key and unique constraints into a new UniqueConstraintRows collection.
        /// </summary>
        public override bool GetUniqueConstraints()
        {
            this.UniqueConstraintRows = new ObservableCollection<UniqueConstraintRow>();
            try
            {
                // Returns one row per constraint column, joining the two views on constraint name
                // only. column_ordinal is always 0, and description and disabled are always null.
                // The type is passed through as TABLE_CONSTRAINTS gives it.
                string sqlUQ = @"select 
                                        TC.CONSTRAINT_CATALOG as database_name,
                                        TC.TABLE_NAME as table_name,
                                        TC.TABLE_SCHEMA as table_schema,
                                        CC.COLUMN_NAME as column_name,
                                        TC.CONSTRAINT_NAME as name,
                                        TC.CONSTRAINT_TYPE as [type],
                                        0 as column_ordinal,
                                        null as [description],
                                        null as [disabled]
                                        from information_schema.table_constraints TC
                                        inner join information_schema.constraint_column_usage CC on TC.Constraint_Name = CC.Constraint_Name
                                        where TC.constraint_type in ('Unique', 'PRIMARY KEY') " + RestrictionsForQueries.CreateRestrictionForNames("and", this.RestrictionsForTables, "TC.TABLE_NAME", this.synchronizeParameters.databaseRow.Filter);

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlUQ, connection);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        this.AddUniqueConstraint(reader);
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
        /// Loads procedure and function parameters into a new ParameterRows collection, restricted
        /// by RestrictionsForProcedures rather than the table restrictions.
        /// </summary>
        public override bool GetParameters()
        {
            this.ParameterRows = new ObservableCollection<ParameterRow>();
            try
            {
                // SUBSTRING from position 2 drops the first character of the parameter name, so
                // '@id' becomes 'id'. The same data length fragment used in GetColumns follows the
                // datatype column here and is followed by ", null as description", so it must fit
                // in both places.
                string sqlParams = @"SELECT 
	                                        IC.SPECIFIC_CATALOG as database_name, 
                                            IC.SPECIFIC_NAME as [procedure_name],  
                                            IC.SPECIFIC_SCHEMA as [procedure_schema],  
	                                         SUBSTRING(IC.PARAMETER_NAME,2, LEN(IC.PARAMETER_NAME)) as [name],
	                                        IC.ORDINAL_POSITION as [position], 
	                                        IC.PARAMETER_MODE as [parameter_mode],
	                                        IC.DATA_TYPE as [datatype],
	                                        " +
                                            QueryDataTypes.GetQueryForDataLength(this.synchronizeParameters.databaseRow.TypeGeneral) +
                                            @", null as description
                                        FROM 
	                                        information_schema.parameters IC
                                        WHERE " + RestrictionsForQueries.CreateRestrictionForNames(this.RestrictionsForProcedures, "IC.SPECIFIC_NAME", this.synchronizeParameters.databaseRow.Filter);

                using (SqlConnection connection = new SqlConnection(this.synchronizeParameters.databaseRow.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sqlParams, connection);
                    SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        this.AddParameter(reader);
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

        #endregion Data for one-view synchronization
    }
}
