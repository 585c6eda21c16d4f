#!/usr/bin/env bash
# Builds the solution and runs every test under Mono (see README.md).
set -e
cd "$(dirname "$0")"
bash stubs/setup-mariadb.sh
dotnet build DashBoard.sln -nologo -v q
export MONO_IOMAP=all LANG=pt_BR.UTF-8
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/DashBoard.Tests.dll -nologo "$@"
