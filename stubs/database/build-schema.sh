#!/usr/bin/env bash
# Stand-in for the host's <DatabaseRoot>/build-schema.sh: creates role zendaza (if missing), the database owned by it,
# the schema, and the tier's tables from schema/<tier>.sql beside this script. Safe to run again.
# Usage: build-schema.sh login|common|contract DATABASE PORT SCHEMA
set -euo pipefail
tier="$1" db="$2" port="$3" schema="$4"
sql="$(dirname "$(readlink -f "$0")")/schema/$tier.sql"
cd /
[ -f "$sql" ] || { echo "no schema for tier '$tier'"; exit 1; }
psql() { runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p "$port" -v db="$db" -v schema="$schema" "$@"; }

psql -d postgres <<'SQL'
SELECT 'CREATE ROLE zendaza LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'zendaza') \gexec
SELECT format('CREATE DATABASE %I OWNER zendaza', :'db') WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = :'db') \gexec
SQL
psql -d "$db" -1 <<SQL
CREATE SCHEMA IF NOT EXISTS :"schema" AUTHORIZATION zendaza;
SET ROLE zendaza;
SET search_path = :"schema";
\i $sql
SQL
echo "schema $schema of $db built for tier $tier"
