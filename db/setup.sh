#!/bin/bash
# Starts the machine's PostgreSQL cluster, creates the database "stealing" and loads db/schema.sql.
set -e
cd "$(dirname "$0")"
ls /usr/lib/postgresql/*/bin/postgres > /dev/null 2>&1 || (apt-get update && apt-get install -y postgresql)
read -r version cluster _ < <(pg_lsclusters -h)
pg_ctlcluster "$version" "$cluster" start || true
runuser -u postgres -- psql -qc "alter role postgres password 'postgres'"
runuser -u postgres -- psql -tAc "select 1 from pg_database where datname = 'stealing'" | grep -q 1 \
    || runuser -u postgres -- createdb stealing
PGPASSWORD=postgres PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U postgres -d stealing -q -v ON_ERROR_STOP=1 -f schema.sql
