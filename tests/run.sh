#!/usr/bin/env bash
# Builds the library and runs its tests against a throwaway PostgreSQL 15 cluster on a local port,
# which it starts first and stops afterwards. Usage: bash tests/run.sh [extra dotnet test arguments]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${PGSCHEMA_TEST_PORT:-54329}
dir=$(mktemp -d /tmp/pgschema-test.XXXXXX)
chmod 755 "$dir"
as_postgres() { if [ "$(id -u)" = 0 ]; then su postgres -c "$*"; else bash -c "$*"; fi; }
[ "$(id -u)" = 0 ] && chown postgres "$dir"
stop() { as_postgres "pg_ctl -D '$dir/data' -m immediate stop" >/dev/null 2>&1 || true; rm -rf "$dir"; }
trap stop EXIT
as_postgres "initdb -D '$dir/data' -U postgres -A trust" >"$dir/initdb.log"
as_postgres "pg_ctl -D '$dir/data' -l '$dir/server.log' -w -o \"-p $port -k '$dir' -c listen_addresses=127.0.0.1\" start" >/dev/null
as_postgres "mkdir '$dir/space'"
psql -h 127.0.0.1 -p "$port" -U postgres -qX -c "CREATE TABLESPACE fixture_space LOCATION '$dir/space'"
export PGSCHEMA_TEST_CONNECTION="Host=127.0.0.1;Port=$port;Username=postgres;Database=postgres"
dotnet build "$here/../examples/PgSchema.Example/PgSchema.Example.csproj"
dotnet test "$here/PgSchema.Tests/PgSchema.Tests.csproj" "$@"
