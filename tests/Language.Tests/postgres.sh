#!/usr/bin/env bash
# Starts a throwaway PostgreSQL cluster on 127.0.0.1 for the language platform tests (installs nothing: PostgreSQL comes
# from Debian's postgresql package) and prints the line that exports its connection string:
#   eval "$(bash tests/Language.Tests/postgres.sh)"
# Run as root, the cluster runs as the postgres user. Stop it with: pg_ctl -D "$GARLETOR_TEST_PG_DIR/data" stop
set -euo pipefail
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
DIR=$(mktemp -d /tmp/garletor-pg.XXXXXX)
PORT=${GARLETOR_TEST_PG_PORT:-55432}
while (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; do PORT=$((PORT + 1)); done
RUN=()
if [ "$(id -u)" = 0 ]; then
  chown postgres "$DIR"
  RUN=(runuser -u postgres --)
fi
echo garletor > "$DIR/pw"
"${RUN[@]}" "$BIN/initdb" -D "$DIR/data" -U garletor --pwfile="$DIR/pw" --auth-local=trust --auth-host=scram-sha-256 >/dev/null
"${RUN[@]}" "$BIN/pg_ctl" -D "$DIR/data" -l "$DIR/log" -w \
  -o "-c listen_addresses=127.0.0.1 -c port=$PORT -c unix_socket_directories=$DIR" start >/dev/null
"${RUN[@]}" "$BIN/createdb" -h "$DIR" -p "$PORT" -U garletor garletor_test
echo "export GARLETOR_TEST_PG='Host=127.0.0.1;Port=$PORT;Username=garletor;Password=garletor;Database=garletor_test' GARLETOR_TEST_PG_DIR='$DIR'"
