#!/usr/bin/env bash
# Builds the solution and runs every test project under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Garletor.slnx -v minimal -nologo
xvfb-run -a dotnet test Garletor.slnx --no-build -v minimal -nologo
