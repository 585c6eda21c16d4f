#!/usr/bin/env bash
# Builds if needed and starts the dashboard on the demo databases kept in ./run (see README.md).
set -e
cd "$(dirname "$0")"
exe=src/bin/Debug/net48/DashBoard.exe
[ -f "$exe" ] || dotnet build DashBoard.sln -nologo -v q
bash stubs/setup-mariadb.sh
bash stubs/setup-databases.sh run
export MONO_IOMAP=all LANG=pt_BR.UTF-8 ORACLE_STANDIN_DIR="$PWD/run/oracle"
cd run
if [ -n "$DISPLAY" ]; then exec mono "../$exe"; else exec xvfb-run -a mono "../$exe"; fi
