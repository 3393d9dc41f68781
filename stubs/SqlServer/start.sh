#!/usr/bin/env bash
# Starts the SQL Server stand-in: a PostgreSQL 15 cluster of its own on loopback (created on first run, with the
# administrator login from settings.conf), then the TDS server (built here when not built) in the background.
# Idempotent: what already runs is left running. Waits until the TDS port answers.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
eval "$(grep -E '^SQLSERVER_[A-Z_]+=' "$here/settings.conf" | sed -E 's/^([A-Z_]+)=(.*)$/: "${\1:=\2}"; export \1/')"
pgbin=/usr/lib/postgresql/15/bin
dir="$SQLSERVER_PG_DIR"
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
psql_admin() { as_pg psql -X -q -v ON_ERROR_STOP=1 -h "$dir" -p "$SQLSERVER_PG_PORT" -U "$SQLSERVER_ADMIN_LOGIN" "$@"; }
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if [ ! -f "$dir/PG_VERSION" ]; then
  mkdir -p "$dir"
  [ "$(id -u)" = 0 ] && chown -R postgres "$(dirname "$dir")"
  pw="$(mktemp)"; printf '%s\n' "$SQLSERVER_ADMIN_PASSWORD" > "$pw"; chmod 644 "$pw"
  as_pg "$pgbin/initdb" -D "$dir" -U "$SQLSERVER_ADMIN_LOGIN" --pwfile="$pw" -E UTF8 --locale=C.UTF-8 \
    --auth-local=trust --auth-host=scram-sha-256 >/dev/null
  rm -f "$pw"
fi
if ! answers "$SQLSERVER_PG_PORT"; then
  as_pg "$pgbin/pg_ctl" -D "$dir" -l "$dir/server.log" -w -s \
    -o "-c listen_addresses=127.0.0.1 -p $SQLSERVER_PG_PORT -k $dir" start
fi
if ! answers "$SQLSERVER_PORT"; then
  # The emulated system views and procedures go into template1 (so every new database has them) and again into
  # every database that has them (others' databases made from template0 are left alone).
  psql_admin -d template1 < "$here/catalog.sql"
  psql_admin -d template1 -Atc "select datname from pg_database where not datistemplate" | while read -r db; do
    if [ "$(psql_admin -d "$db" -Atc "select to_regclass('sys.principals_t') is not null")" = t ]; then
      psql_admin -d "$db" < "$here/catalog.sql"
    fi
  done
  psql_admin -d template1 -Atc "select 1 from pg_database where datname = 'master'" | grep -q 1 ||
    psql_admin -d template1 -c "create database master"
  dll="$here/bin/Debug/net10.0/SqlServer.dll"
  [ -f "$dll" ] || dotnet build "$here/SqlServer.csproj" -nologo -v q >/dev/null
  mkdir -p "$(dirname "$dir")"
  nohup dotnet "$dll" > "$(dirname "$dir")/sqlserver.log" 2>&1 &
  for _ in $(seq 1 100); do answers "$SQLSERVER_PORT" && break; sleep 0.2; done
  answers "$SQLSERVER_PORT" || { echo "SQL Server stand-in did not start; see $(dirname "$dir")/sqlserver.log" >&2; exit 1; }
fi
