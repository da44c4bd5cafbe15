#!/usr/bin/env bash
# Builds the solution and runs every test project under Mono and Xvfb. The translation memory tests get a throwaway
# PostgreSQL cluster on 127.0.0.1 (tests/Language.Tests/postgres.sh), stopped again at the end.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Garletor.slnx -v minimal -nologo
# The build's compiler and node servers would otherwise stay on beside the tests.
dotnet build-server shutdown >/dev/null 2>&1 || true
if [ -z "${GARLETOR_TEST_PG:-}" ]; then
  eval "$(bash tests/Language.Tests/postgres.sh)"
  stop() {
    local run=(); [ "$(id -u)" = 0 ] && run=(runuser -u postgres --)
    "${run[@]}" "$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)/pg_ctl" -D "$GARLETOR_TEST_PG_DIR/data" stop -m fast >/dev/null || true
  }
  trap stop EXIT
fi
# The run's own temporary folder: the tests and the program keep files under the temp path (the project automation's
# list of projects among them), so that two runs on one machine don't meet there.
export TMPDIR="$(mktemp -d)"
# One test project at a time, each on an X server of its own: Windows Forms tests of several hosts at once lose the X
# display under Mono. The server keeps running between the programs a project starts (-noreset): reset when one
# program's last window closes, it refuses the next.
# A test host that hangs (seen now and then in the Editor tests under Mono) is stopped after 20 minutes, and a project
# whose run fails is run once more; a second failure fails the build.
status=0
for project in $(grep -o 'tests/[^"]*\.csproj' Garletor.slnx); do
  for attempt in 1 2; do
    if timeout -k 30 1200 xvfb-run -a -s "-screen 0 1280x1024x8 -noreset" dotnet test "$project" --no-build -v minimal -nologo; then
      break
    fi
    [ "$attempt" = 2 ] && status=1
  done
done
exit $status
