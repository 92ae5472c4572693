#!/usr/bin/env bash
# Builds everything and runs the tests: starts MariaDB on loopback if needed, creates the test
# database and user, loads 005_dataTierTrakker/sql/schema.sql, then runs dotnet test under Xvfb.
# TRAKKER_DB names the database (default trakker_test; tests/App.config points at that name).
set -euo pipefail
cd "$(dirname "$0")"
DB="${TRAKKER_DB:-trakker_test}"
if ! mysqladmin --protocol=socket -uroot ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
  for _ in $(seq 1 60); do mysqladmin --protocol=socket -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql --protocol=socket -uroot <<SQL
DROP DATABASE IF EXISTS \`$DB\`;
CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'trakker'@'127.0.0.1' IDENTIFIED BY 'trakker';
CREATE USER IF NOT EXISTS 'trakker'@'localhost' IDENTIFIED BY 'trakker';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'trakker'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'trakker'@'localhost';
SQL
if [ -f 005_dataTierTrakker/sql/schema.sql ]; then
  mysql --protocol=socket -uroot "$DB" < 005_dataTierTrakker/sql/schema.sql
fi
export MONO_IOMAP=all
# A test that hangs ends the run after five minutes and is named, instead of holding it open.
xvfb-run -a dotnet test --blame-hang-timeout 5m "${@:-Trakker.slnx}"
