#!/usr/bin/env bash
# Starts PostgreSQL (installs Debian's package only where it is missing), makes role exam (password exam) and
# database exam, and loads db/ExamDB.sql into a fresh database. Safe to run again: each run starts from scratch.
# Run it as root (CI does); the server listens on localhost:5432.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
ver=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$ver main " || pg_createcluster "$ver" main >/dev/null
pg_lsclusters -h | grep -q "^$ver main .* online" || pg_ctlcluster "$ver" main start
as_postgres() { runuser -u postgres -- "$@"; }
as_postgres psql -qAt -v ON_ERROR_STOP=1 -c "DO \$\$ BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'exam') THEN CREATE ROLE exam LOGIN PASSWORD 'exam'; END IF;
END \$\$;"
as_postgres dropdb --if-exists --force exam
as_postgres createdb -O exam exam
PGPASSWORD=exam psql -h localhost -U exam -d exam -qAt -v ON_ERROR_STOP=1 -f "$here/ExamDB.sql" >/dev/null
echo "database exam is ready on localhost:5432"
