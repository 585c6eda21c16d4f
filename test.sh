#!/usr/bin/env bash
# Builds the solution and runs every test under Mono (see README.md).
set -e
cd "$(dirname "$0")"
bash stubs/setup-mariadb.sh
dotnet build DashBoard.sln -nologo -v q
export MONO_IOMAP=all LANG=pt_BR.UTF-8
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# Own Xvfb: it picks a free display itself (-displayfd) and writes it once it takes connections.
display=$(mktemp)
Xvfb -displayfd 3 -screen 0 1600x1000x24 -nolisten tcp 3>"$display" 2>/dev/null &
xvfb=$!
trap 'kill $xvfb 2>/dev/null; rm -f "$display"' EXIT
for i in $(seq 200); do [ -s "$display" ] && break; sleep 0.1; done
[ -s "$display" ] || { echo "Xvfb did not start" >&2; exit 1; }
export DISPLAY=":$(head -1 "$display")"
mono "$runner" tests/bin/Debug/net48/DashBoard.Tests.dll -nologo "$@"
