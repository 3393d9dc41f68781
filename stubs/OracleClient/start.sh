#!/usr/bin/env bash
# Oracle stand-in: prepares database orcl in the loopback PostgreSQL that ../SqlServer/start.sh starts: Oracle's
# dictionary views (oracle_dictionary.sql) and, once, role/schema hr (password hr) with a sample schema
# (sample_schema.sql). The System.Data.OracleClient stand-in in this folder connects to it. Idempotent.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
# Only its PostgreSQL is needed here, so a failure of the rest of it is reported and passed over.
if [ -f "$here/../SqlServer/start.sh" ]; then
  bash "$here/../SqlServer/start.sh" || echo "Oracle stand-in: the SQL Server stand-in failed; using its PostgreSQL if it runs" >&2
fi

# The running cluster: its postmaster's working directory is the data directory, whose postmaster.pid gives port
# (line 4) and socket directory (line 5).
data="" admin=""
for pid in $(pgrep -x postgres || true); do
  d=$(readlink "/proc/$pid/cwd" 2>/dev/null || true)
  if [ -n "$d" ] && [ "$(head -1 "$d/postmaster.pid" 2>/dev/null)" = "$pid" ]; then data="$d"; break; fi
done
if [ -z "$data" ]; then
  # No cluster yet (the SQL Server stand-in is absent): start one on loopback.
  data=/var/tmp/brivitro-pg admin=postgres
  bin=/usr/lib/postgresql/15/bin
  if [ ! -f "$data/PG_VERSION" ]; then
    install -d -o postgres "$data"
    runuser -u postgres -- "$bin/initdb" -D "$data" -U postgres -A scram-sha-256 --auth-local=trust >/dev/null
  fi
  runuser -u postgres -- "$bin/pg_ctl" -D "$data" -l "$data/log" -w -o "-c listen_addresses=127.0.0.1 -p ${PGPORT:-5432} -k /tmp" start >/dev/null
fi
port=$(sed -n 4p "$data/postmaster.pid")
sock=$(sed -n 5p "$data/postmaster.pid")
owner=$(stat -c %U "$data")
# A superuser: the SQL Server stand-in's administrator login, or the cluster owner's role.
[ -n "$admin" ] || admin="${SQLSERVER_ADMIN_LOGIN:-$(sed -n 's/^SQLSERVER_ADMIN_LOGIN=//p' "$here/../SqlServer/settings.conf" 2>/dev/null || true)}"
psql() { runuser -u "$owner" -- psql -X -q -v ON_ERROR_STOP=1 -h "$sock" -p "$port" -U "${admin:-$owner}" "$@"; }

psql -d postgres <<'SQL'
SELECT 'CREATE ROLE hr LOGIN PASSWORD ''hr''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'hr') \gexec
SELECT 'CREATE DATABASE orcl TEMPLATE template0' WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'orcl') \gexec
ALTER DATABASE orcl SET search_path = "$user", public, ora_sys;
SQL
# The files go in on standard input: the cluster's owner may not read this folder.
psql -d orcl < "$here/oracle_dictionary.sql"
{ cat <<'SQL'
SELECT NOT EXISTS (SELECT 1 FROM pg_namespace WHERE nspname = 'hr') AS fresh \gset
\if :fresh
CREATE SCHEMA hr AUTHORIZATION hr;
SET ROLE hr;
SET search_path = hr;
SQL
  cat "$here/sample_schema.sql"; echo '\endif'; } | psql -d orcl
echo "Oracle stand-in: database orcl, user hr/hr, on 127.0.0.1:$port"
