-- Stand-in for Oracle's data dictionary, for the System.Data.OracleClient stand-in: the views the editor reads
-- (ALL_OBJECTS, ALL_TAB_COMMENTS, ALL_TAB_COLUMNS, ALL_COL_COMMENTS, ALL_CONSTRAINTS, ALL_CONS_COLUMNS, ALL_INDEXES,
-- ALL_IND_COLUMNS, ALL_IND_EXPRESSIONS, ALL_SOURCE, ALL_TRIGGERS, ALL_ARGUMENTS, V$VERSION), with the columns it reads,
-- built from this PostgreSQL database's own catalog, in schema ora_sys (on the database's search_path). Schemas are owners; unquoted (lower-case) names show in upper
-- case as Oracle shows them; types show as Oracle's. PostgreSQL keeps no object times, so an event trigger logs DDL
-- times for CREATED and LAST_DDL_TIME. Applied by start.sh as a superuser; safe to run again.
CREATE SCHEMA IF NOT EXISTS ora_sys;
GRANT USAGE ON SCHEMA ora_sys TO PUBLIC;

CREATE TABLE IF NOT EXISTS ora_sys.ddl_times (classid oid, objid oid, created timestamp(0), last_ddl_time timestamp(0), PRIMARY KEY (classid, objid));

CREATE OR REPLACE FUNCTION ora_sys.log_ddl() RETURNS event_trigger LANGUAGE plpgsql SECURITY DEFINER SET search_path = pg_catalog AS $$
BEGIN
  INSERT INTO ora_sys.ddl_times
    SELECT DISTINCT classid, objid, localtimestamp(0), localtimestamp(0) FROM pg_event_trigger_ddl_commands() WHERE objid <> 0
    ON CONFLICT (classid, objid) DO UPDATE SET last_ddl_time = excluded.last_ddl_time;
END $$;

CREATE OR REPLACE FUNCTION ora_sys.forget_ddl() RETURNS event_trigger LANGUAGE plpgsql SECURITY DEFINER SET search_path = pg_catalog AS $$
BEGIN
  DELETE FROM ora_sys.ddl_times t USING pg_event_trigger_dropped_objects() d WHERE t.classid = d.classid AND t.objid = d.objid;
END $$;

DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_event_trigger WHERE evtname = 'ora_sys_log_ddl') THEN
    CREATE EVENT TRIGGER ora_sys_log_ddl ON ddl_command_end EXECUTE FUNCTION ora_sys.log_ddl();
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_event_trigger WHERE evtname = 'ora_sys_forget_ddl') THEN
    CREATE EVENT TRIGGER ora_sys_forget_ddl ON sql_drop EXECUTE FUNCTION ora_sys.forget_ddl();
  END IF;
END $$;

-- A name as Oracle shows it: unquoted (all lower case here) in upper case, quoted ones as they are.
CREATE OR REPLACE FUNCTION ora_sys.ora_name(n text) RETURNS text LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN n = lower(n) THEN upper(n) ELSE n END $$;

-- A PostgreSQL type as Oracle's DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE, CHAR_LENGTH.
CREATE OR REPLACE FUNCTION ora_sys.ora_type(typid oid, typmod int, OUT data_type text, OUT data_length numeric,
  OUT data_precision numeric, OUT data_scale numeric, OUT char_length numeric) LANGUAGE sql STABLE AS $$
SELECT CASE t.typname WHEN 'varchar' THEN 'VARCHAR2' WHEN 'bpchar' THEN 'CHAR' WHEN 'text' THEN 'CLOB' WHEN 'bytea' THEN 'BLOB'
         WHEN 'int2' THEN 'NUMBER' WHEN 'int4' THEN 'NUMBER' WHEN 'int8' THEN 'NUMBER' WHEN 'numeric' THEN 'NUMBER'
         WHEN 'float4' THEN 'BINARY_FLOAT' WHEN 'float8' THEN 'BINARY_DOUBLE' WHEN 'date' THEN 'DATE'
         WHEN 'timestamp' THEN 'TIMESTAMP(' || coalesce(nullif(typmod, -1), 6) || ')'
         WHEN 'timestamptz' THEN 'TIMESTAMP(' || coalesce(nullif(typmod, -1), 6) || ') WITH TIME ZONE'
         ELSE upper(format_type(typid, NULL)) END,
       CASE WHEN t.typname IN ('varchar', 'bpchar') THEN nullif(typmod, -1) - 4 WHEN t.typname IN ('text', 'bytea') THEN 4000
         WHEN t.typname IN ('int2', 'int4', 'int8', 'numeric') THEN 22 WHEN t.typname = 'date' THEN 7
         WHEN t.typname IN ('timestamp', 'timestamptz') THEN 11 WHEN t.typlen > 0 THEN t.typlen END,
       CASE t.typname WHEN 'int2' THEN 5 WHEN 'int4' THEN 10 WHEN 'int8' THEN 19 WHEN 'numeric' THEN nullif((typmod - 4) >> 16, -1) END,
       CASE WHEN t.typname IN ('int2', 'int4', 'int8') THEN 0 WHEN t.typname = 'numeric' AND typmod <> -1 THEN (typmod - 4) & 65535 END,
       CASE WHEN t.typname IN ('varchar', 'bpchar') THEN coalesce(nullif(typmod, -1) - 4, 0) ELSE 0 END
FROM pg_type t WHERE t.oid = typid $$;

-- The schemas that stand for Oracle users.
CREATE OR REPLACE VIEW ora_sys.ora_schema AS
SELECT oid, ora_sys.ora_name(nspname) AS owner FROM pg_namespace
WHERE nspname NOT IN ('pg_catalog', 'information_schema', 'pg_toast', 'ora_sys') AND nspname NOT LIKE 'pg_temp%' AND nspname NOT LIKE 'pg_toast_temp%';

CREATE OR REPLACE VIEW ora_sys.all_objects AS
SELECT s.owner, ora_sys.ora_name(o.name) AS object_name, o.object_type, t.created, t.last_ddl_time
FROM (SELECT c.relnamespace AS ns, c.relname::text AS name, 'pg_class'::regclass::oid AS classid, c.oid,
             CASE c.relkind WHEN 'v' THEN 'VIEW' WHEN 'm' THEN 'MATERIALIZED VIEW' WHEN 'i' THEN 'INDEX' WHEN 'S' THEN 'SEQUENCE' ELSE 'TABLE' END AS object_type
      FROM pg_class c WHERE c.relkind IN ('r', 'p', 'v', 'm', 'i', 'S')
      UNION ALL
      SELECT p.pronamespace, p.proname, 'pg_proc'::regclass, p.oid, CASE p.prokind WHEN 'p' THEN 'PROCEDURE' ELSE 'FUNCTION' END
      FROM pg_proc p WHERE p.prokind IN ('f', 'p') AND p.prorettype <> 'trigger'::regtype
      UNION ALL
      SELECT c.relnamespace, g.tgname, 'pg_trigger'::regclass, g.oid, 'TRIGGER'
      FROM pg_trigger g JOIN pg_class c ON c.oid = g.tgrelid WHERE NOT g.tgisinternal) o
JOIN ora_sys.ora_schema s ON s.oid = o.ns
LEFT JOIN ora_sys.ddl_times t ON t.classid = o.classid AND t.objid = o.oid;

CREATE OR REPLACE VIEW ora_sys.all_tab_comments AS
SELECT s.owner, ora_sys.ora_name(c.relname) AS table_name, CASE WHEN c.relkind IN ('v', 'm') THEN 'VIEW' ELSE 'TABLE' END AS table_type,
       obj_description(c.oid, 'pg_class') AS comments
FROM pg_class c JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace WHERE c.relkind IN ('r', 'p', 'v', 'm');

CREATE OR REPLACE VIEW ora_sys.all_tab_columns AS
SELECT s.owner, ora_sys.ora_name(c.relname) AS table_name, ora_sys.ora_name(a.attname) AS column_name,
       row_number() OVER (PARTITION BY c.oid ORDER BY a.attnum)::numeric AS column_id,
       ty.data_type, ty.data_length, ty.data_precision, ty.data_scale, ty.char_length,
       CASE WHEN a.attnotnull THEN 'N' ELSE 'Y' END AS nullable
FROM pg_class c JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace
JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
CROSS JOIN LATERAL ora_sys.ora_type(a.atttypid, a.atttypmod) ty
WHERE c.relkind IN ('r', 'p', 'v', 'm');

CREATE OR REPLACE VIEW ora_sys.all_col_comments AS
SELECT s.owner, ora_sys.ora_name(c.relname) AS table_name, ora_sys.ora_name(a.attname) AS column_name, col_description(c.oid, a.attnum) AS comments
FROM pg_class c JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace
JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
WHERE c.relkind IN ('r', 'p', 'v', 'm');

-- A foreign key's R_CONSTRAINT_NAME is the key on the referenced table whose index the foreign key uses.
CREATE OR REPLACE VIEW ora_sys.all_constraints AS
SELECT s.owner, ora_sys.ora_name(k.conname) AS constraint_name,
       CASE k.contype WHEN 'p' THEN 'P' WHEN 'u' THEN 'U' WHEN 'f' THEN 'R' ELSE 'C' END AS constraint_type,
       ora_sys.ora_name(c.relname) AS table_name,
       rs.owner AS r_owner, CASE WHEN k.contype = 'f' THEN ora_sys.ora_name(coalesce(rk.conname, i.relname)) END AS r_constraint_name,
       CASE WHEN k.contype = 'f' THEN CASE k.confdeltype WHEN 'c' THEN 'CASCADE' WHEN 'n' THEN 'SET NULL' ELSE 'NO ACTION' END END AS delete_rule,
       'ENABLED'::text AS status,
       CASE WHEN k.contype IN ('p', 'u') THEN ora_sys.ora_name(i.relname) END AS index_name
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace
LEFT JOIN pg_class i ON i.oid = k.conindid
LEFT JOIN pg_constraint rk ON k.contype = 'f' AND rk.conrelid = k.confrelid AND rk.conindid = k.conindid AND rk.contype IN ('p', 'u')
LEFT JOIN pg_class rc ON rc.oid = k.confrelid LEFT JOIN ora_sys.ora_schema rs ON rs.oid = rc.relnamespace
WHERE k.contype IN ('p', 'u', 'f', 'c');

CREATE OR REPLACE VIEW ora_sys.all_cons_columns AS
SELECT s.owner, ora_sys.ora_name(k.conname) AS constraint_name, ora_sys.ora_name(c.relname) AS table_name, ora_sys.ora_name(a.attname) AS column_name,
       CASE WHEN k.contype <> 'c' THEN u.pos::numeric END AS position
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace
CROSS JOIN LATERAL unnest(k.conkey) WITH ORDINALITY u(attnum, pos)
JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum = u.attnum
WHERE k.contype IN ('p', 'u', 'f', 'c');

CREATE OR REPLACE VIEW ora_sys.all_indexes AS
SELECT s.owner, ora_sys.ora_name(i.relname) AS index_name, s.owner AS table_owner, ora_sys.ora_name(c.relname) AS table_name,
       CASE WHEN x.indisunique THEN 'UNIQUE' ELSE 'NONUNIQUE' END AS uniqueness
FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_class c ON c.oid = x.indrelid JOIN ora_sys.ora_schema s ON s.oid = i.relnamespace;

-- Key columns of each index; an expression column is named SYS_NCnnnnn$ as in Oracle.
CREATE OR REPLACE VIEW ora_sys.ora_ind_columns AS
SELECT s.owner AS index_owner, ora_sys.ora_name(i.relname) AS index_name, s.owner AS table_owner, ora_sys.ora_name(c.relname) AS table_name,
       CASE WHEN u.attnum = 0 THEN 'SYS_NC' || lpad(u.pos::text, 5, '0') || '$' ELSE ora_sys.ora_name(a.attname) END AS column_name,
       u.pos::numeric AS column_position, CASE WHEN x.indoption[u.pos - 1] & 1 = 1 THEN 'DESC' ELSE 'ASC' END AS descend,
       CASE WHEN u.attnum = 0 THEN pg_get_indexdef(x.indexrelid, u.pos::int, true) END AS column_expression
FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_class c ON c.oid = x.indrelid JOIN ora_sys.ora_schema s ON s.oid = i.relnamespace
CROSS JOIN LATERAL unnest(x.indkey::int2[]) WITH ORDINALITY u(attnum, pos)
LEFT JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum = u.attnum
WHERE u.pos <= x.indnkeyatts;

CREATE OR REPLACE VIEW ora_sys.all_ind_columns AS
SELECT index_owner, index_name, table_owner, table_name, column_name, column_position, descend FROM ora_sys.ora_ind_columns;

CREATE OR REPLACE VIEW ora_sys.all_ind_expressions AS
SELECT index_owner, index_name, table_owner, table_name, column_expression, column_position FROM ora_sys.ora_ind_columns WHERE column_expression IS NOT NULL;

-- Source lines: a routine's definition without "CREATE OR REPLACE"; a trigger's definition followed by its function's body.
CREATE OR REPLACE VIEW ora_sys.all_source AS
SELECT s.owner, ora_sys.ora_name(p.proname) AS name, CASE p.prokind WHEN 'p' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS type, l.line::numeric AS line, l.text
FROM pg_proc p JOIN ora_sys.ora_schema s ON s.oid = p.pronamespace
CROSS JOIN LATERAL regexp_split_to_table(rtrim(regexp_replace(pg_get_functiondef(p.oid), '^CREATE OR REPLACE ', ''), E'\n'), E'\n') WITH ORDINALITY l(text, line)
WHERE p.prokind IN ('f', 'p') AND p.prorettype <> 'trigger'::regtype
UNION ALL
SELECT s.owner, ora_sys.ora_name(g.tgname), 'TRIGGER', l.line::numeric, l.text
FROM pg_trigger g JOIN pg_class c ON c.oid = g.tgrelid JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace JOIN pg_proc p ON p.oid = g.tgfoid
CROSS JOIN LATERAL regexp_split_to_table(regexp_replace(pg_get_triggerdef(g.oid, true), '^CREATE ', '') || E'\n' || trim(E'\n' FROM p.prosrc), E'\n') WITH ORDINALITY l(text, line)
WHERE NOT g.tgisinternal;

CREATE OR REPLACE VIEW ora_sys.all_triggers AS
SELECT s.owner, ora_sys.ora_name(g.tgname) AS trigger_name, s.owner AS table_owner, ora_sys.ora_name(c.relname) AS table_name,
       CASE WHEN g.tgtype & 64 = 64 THEN 'INSTEAD OF'
            ELSE CASE WHEN g.tgtype & 2 = 2 THEN 'BEFORE' ELSE 'AFTER' END || CASE WHEN g.tgtype & 1 = 1 THEN ' EACH ROW' ELSE ' STATEMENT' END END AS trigger_type,
       array_to_string(ARRAY[CASE WHEN g.tgtype & 4 = 4 THEN 'INSERT' END, CASE WHEN g.tgtype & 16 = 16 THEN 'UPDATE' END,
                             CASE WHEN g.tgtype & 8 = 8 THEN 'DELETE' END, CASE WHEN g.tgtype & 32 = 32 THEN 'TRUNCATE' END], ' OR ') AS triggering_event,
       CASE g.tgenabled WHEN 'D' THEN 'DISABLED' ELSE 'ENABLED' END AS status
FROM pg_trigger g JOIN pg_class c ON c.oid = g.tgrelid JOIN ora_sys.ora_schema s ON s.oid = c.relnamespace
WHERE NOT g.tgisinternal;

-- Arguments by position; a function's result is position 0 with no name, unless OUT arguments carry it.
CREATE OR REPLACE VIEW ora_sys.all_arguments AS
SELECT s.owner, ora_sys.ora_name(p.proname) AS object_name, NULL::text AS package_name, ora_sys.ora_name(nullif(p.proargnames[u.pos], '')) AS argument_name,
       u.pos::numeric AS position, 0::numeric AS data_level,
       CASE p.proargmodes[u.pos] WHEN 'o' THEN 'OUT' WHEN 't' THEN 'OUT' WHEN 'b' THEN 'IN/OUT' ELSE 'IN' END AS in_out,
       ty.data_type, ty.data_length, ty.data_precision, ty.data_scale, ty.char_length
FROM pg_proc p JOIN ora_sys.ora_schema s ON s.oid = p.pronamespace
CROSS JOIN LATERAL unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY u(typ, pos)
CROSS JOIN LATERAL ora_sys.ora_type(u.typ, -1) ty
WHERE p.prokind IN ('f', 'p') AND p.prorettype <> 'trigger'::regtype
UNION ALL
SELECT s.owner, ora_sys.ora_name(p.proname), NULL, NULL, 0, 0, 'OUT', ty.data_type, ty.data_length, ty.data_precision, ty.data_scale, ty.char_length
FROM pg_proc p JOIN ora_sys.ora_schema s ON s.oid = p.pronamespace
CROSS JOIN LATERAL ora_sys.ora_type(p.prorettype, -1) ty
WHERE p.prokind = 'f' AND p.prorettype <> 'trigger'::regtype AND NOT coalesce(p.proargmodes && ARRAY['o', 'b', 't']::"char"[], false);

CREATE OR REPLACE VIEW ora_sys."v$version" AS
SELECT 'Oracle Database 12c Release 12.1.0.2.0 - stand-in on PostgreSQL ' || current_setting('server_version') AS banner
UNION ALL
SELECT version();

GRANT SELECT ON ALL TABLES IN SCHEMA ora_sys TO PUBLIC;
