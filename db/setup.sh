#!/bin/bash
# Starts the machine's PostgreSQL on loopback when it is down, creates App.config's role and
# database when they are missing and loads db/schema.sql.
set -e
cd "$(dirname "$0")"
conn=$(grep -o 'Host=[^"]*' ../src/App.config)
part() { echo "$conn" | tr ';' '\n' | sed -n "s/^$1=//p"; }
db=$(part Database) user=$(part Username) password=$(part Password)
if ! pg_isready -q -h 127.0.0.1; then
    version=$(ls /usr/lib/postgresql | sort -n | tail -1)
    pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
    # A machine restored from a copy can keep a stopped server's socket lock, which blocks the start.
    pg_lsclusters -h | grep -q "^$version main .*down" && rm -f /var/run/postgresql/.s.PGSQL.*.lock
    pg_ctlcluster "$version" main start
fi
sql() { runuser -u postgres -- psql -qtA "$@"; }
[ "$(sql -c "select 1 from pg_roles where rolname='$user'")" = 1 ] ||
    sql -c "create role $user login password '$password'"
[ "$(sql -c "select 1 from pg_database where datname='$db'")" = 1 ] ||
    runuser -u postgres -- createdb -O "$user" -E UTF8 -T template0 -l C "$db"
PGPASSWORD=$password PGOPTIONS="-c client_min_messages=warning" psql -q -h 127.0.0.1 -U "$user" -d "$db" -v ON_ERROR_STOP=1 -f schema.sql
