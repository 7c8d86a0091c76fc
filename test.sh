#!/usr/bin/env bash
# Installs what is missing, starts the stand-in INTEX database, builds, and runs every test.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v mysqladmin >/dev/null || ! command -v locale-gen >/dev/null; then
  apt-get update -q && apt-get install -y -q mono-complete mariadb-server locales
fi
if ! locale -a | grep -qx zh_CN; then
  echo "zh_CN GB2312" >> /etc/locale.gen && locale-gen
fi
bash stubs/intex-db.sh
dotnet build tests/Tests.csproj
LANG=zh_CN mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll
