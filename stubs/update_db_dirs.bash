#!/usr/bin/env bash
# Stand-in for the host's /usr/local/zendaza/scripts/update_db_dirs.bash: makes a database's directories under the
# data root and writes the "dbadmin" access entry - user zendaza from localhost, trusted - into its cluster's pg_hba.conf.
# Usage: update_db_dirs.bash DATABASE      (the cluster is DATABASE"pgsql")
set -euo pipefail
db="${1:?usage: update_db_dirs.bash DATABASE}"
root=/usr/local/mulidata
read -r version < <(pg_lsclusters -h | awk -v c="${db}pgsql" '$2 == c { print $1 }') || true
[ -n "${version:-}" ] || { echo "no cluster ${db}pgsql"; exit 1; }

mkdir -p "$root/$db/backup"

hba="/etc/postgresql/$version/${db}pgsql/pg_hba.conf"
if ! grep -q '^host all zendaza 127.0.0.1/32 trust' "$hba"; then
    # First match wins in pg_hba.conf, so the entry goes above the packaged defaults.
    sed -i '1i # dbadmin (update_db_dirs.bash)\nhost all zendaza 127.0.0.1/32 trust\nhost all zendaza ::1/128 trust' "$hba"
    pg_ctlcluster "$version" "${db}pgsql" reload
fi
echo "directories of $db under $root; dbadmin entry in $hba"
