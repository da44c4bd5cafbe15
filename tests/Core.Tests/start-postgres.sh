#!/usr/bin/env bash
# Starts a throwaway PostgreSQL cluster (Debian's postgresql package) for the Core tests: a cluster in DIR that listens on
# localhost:PORT, with the user garletor (trusted) and the database garletor_tm. Does nothing when it already runs.
# usage: tests/Core.Tests/start-postgres.sh [DIR] [PORT]      stop: pg_ctl -D DIR stop (as the user postgres when root)
set -euo pipefail
dir=${1:-/tmp/garletor-core-tests-pg}
port=${2:-54329}
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
run() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$dir/PG_VERSION" ]; then
  mkdir -p "$dir"
  if [ "$(id -u)" = 0 ]; then chown postgres "$dir"; fi
  run "$bin/initdb" -D "$dir" -U garletor --auth=trust -E UTF8 > /dev/null
fi
if ! run "$bin/pg_ctl" -D "$dir" status > /dev/null 2>&1; then
  run "$bin/pg_ctl" -D "$dir" -o "-p $port -k $dir -c listen_addresses=localhost" -w -l "$dir/server.log" start > /dev/null
fi
run "$bin/psql" -h localhost -p "$port" -U garletor -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'garletor_tm'" | grep -q 1 \
  || run "$bin/createdb" -h localhost -p "$port" -U garletor garletor_tm
