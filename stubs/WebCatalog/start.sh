#!/usr/bin/env bash
# Starts the web catalog stand-in (CatalogServer.cs, seeded) on 127.0.0.1:${CATALOG_PORT:-18089} in
# the background, building it first when needed. Idempotent: a catalog that already answers is left running.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${CATALOG_PORT:-18089}"
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if answers; then exit 0; fi
dll="$here/bin/Debug/net10.0/WebCatalog.dll"
[ -f "$dll" ] || dotnet build "$here/WebCatalog.csproj" -nologo -v q >/dev/null
setsid nohup dotnet "$dll" "http://127.0.0.1:$port" brivitro-catalog-token \
  >"${TMPDIR:-/tmp}/brivitro-webcatalog-$port.log" 2>&1 </dev/null &
for _ in $(seq 100); do
  answers && exit 0
  sleep 0.2
done
echo "web catalog stand-in did not start on port $port" >&2; exit 1
