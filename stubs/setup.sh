#!/usr/bin/env bash
# Stand-in setup for the event viewer on Linux: installs Mono, Xvfb and PostgreSQL where they are
# missing, starts PostgreSQL (which stands in for SQL Server), creates the OS user's role and the
# IDRS database with the ErrorLog table (a second run keeps the rows), and writes the registry
# values that frmMain reads into Mono's registry.
set -e
here=$(cd "$(dirname "$0")" && pwd)

missing=""
command -v mono >/dev/null || missing="$missing mono-complete"
command -v xvfb-run >/dev/null || missing="$missing xvfb"
command -v pg_ctlcluster >/dev/null || missing="$missing postgresql"
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

service postgresql start >/dev/null
user=$(id -un)
as_postgres() { su postgres -c "$*"; }
if [ -z "$(as_postgres "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = '$user'\"")" ]; then
    as_postgres "createuser --superuser $user"
fi
if [ -z "$(psql -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'IDRS'")" ]; then
    createdb IDRS
fi
PGOPTIONS="--client-min-messages=warning" psql -q -d IDRS -f "$here/ErrorLog.sql"

# Mono keeps HKEY_LOCAL_MACHINE in this folder, with the key path in lower case.
registry=/etc/mono/registry/LocalMachine/software/intermec/smartsystem
mkdir -p "$registry"
cat > "$registry/values.xml" <<XML
<values><value name="SQLInstance" type="string">/var/run/postgresql</value></values>
XML
