#!/usr/bin/env bash
# Stand-in for Active Directory: Debian's slapd on 127.0.0.1 (LDAP_PORT, default 10389) with the
# AD schema bits of ad.schema, seeded fresh from seed.ldif. Bind: CN=admin,DC=corp,DC=example,DC=com
# / admin. Idempotent: a directory that already answers is left running.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${LDAP_PORT:-10389}"
run="${TMPDIR:-/tmp}/brivitro-slapd-$port"
url="ldap://127.0.0.1:$port/"
if ldapsearch -x -H "$url" -b "" -s base >/dev/null 2>&1; then exit 0; fi
rm -rf "$run" && mkdir -p "$run/db"
cat > "$run/rootdse.ldif" <<LDIF
dn:
configurationNamingContext: CN=Configuration,DC=corp,DC=example,DC=com
LDIF
cat > "$run/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $here/ad.schema
modulepath /usr/lib/ldap
moduleload back_mdb
pidfile $run/slapd.pid
rootDSE $run/rootdse.ldif
database mdb
suffix "DC=corp,DC=example,DC=com"
rootdn "CN=admin,DC=corp,DC=example,DC=com"
rootpw admin
directory $run/db
access to * by * read
CONF
slapadd -q -f "$run/slapd.conf" -l "$here/seed.ldif"
slapd -f "$run/slapd.conf" -h "$url"
for _ in $(seq 50); do
  ldapsearch -x -H "$url" -b "" -s base >/dev/null 2>&1 && exit 0
  sleep 0.2
done
echo "slapd did not start on $url" >&2; exit 1
