#!/usr/bin/env bash
# Lays the stand-ins for the host's provisioning tools, and the content they act on, where the programs look.
# Idempotent; run as root. See README, "Stubs".
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"

if ! command -v pg_createcluster >/dev/null || [ ! -d /usr/lib/postgresql/15 ]; then
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql postgresql-common >/dev/null
fi

# Stand-in for the host's PostgreSQL 14: this Debian ships 15, and ProvisioningOptions.PostgresVersion defaults
# to 14. With this link, pg_createcluster 14 ... makes (and pg_ctlcluster runs) clusters with the 15 binaries.
if [ ! -e /usr/lib/postgresql/14 ]; then
    ln -s 15 /usr/lib/postgresql/14
fi

install -d /usr/local/zendaza/scripts /usr/local/zendaza/bin /usr/local/mulipg /usr/local/mulidata/site \
    /usr/local/etc/mirilor/groups
install -m 755 "$here/update_db_dirs.bash" /usr/local/zendaza/scripts/
install -m 644 "$here/createcluster-zendaza.conf" /usr/local/zendaza/scripts/
install -m 755 "$here/zendaza-db-migrate" "$here/zendaza-db-seed" /usr/local/zendaza/bin/
rm -rf /usr/local/zendaza/database /usr/local/zendaza/dbmaster
cp -r "$here/database" /usr/local/zendaza/database
cp -r "$here/dbmaster" /usr/local/zendaza/dbmaster
chmod 755 /usr/local/zendaza/database/build-schema.sh
# The tools run psql as the cluster owner, which must be able to read the content.
chmod -R a+rX /usr/local/zendaza

# The seeded administrator is an administrator because the group files list it (FileGroupPermissionEngine).
for group in sys_admins zendaza_admins; do
    file=/usr/local/etc/mirilor/groups/$group
    grep -qx zadmin "$file" 2>/dev/null || echo zadmin >>"$file"
done
