#!/usr/bin/env bash
# Starts the stand-in INTEX database (MariaDB) when no server answers, and loads intex.sql into it.
set -e
if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql < "$(dirname "$0")/intex.sql"
