#!/usr/bin/env bash
# Stand-in for the cloud MySQL server: makes sure MariaDB runs on this machine and holds the
# database, user and table that the connection string MySQLNuvem (src/App.config) names.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql <<SQL
CREATE DATABASE IF NOT EXISTS dashboard;
CREATE USER IF NOT EXISTS 'dashboard'@'localhost' IDENTIFIED BY 'dashboard';
CREATE USER IF NOT EXISTS 'dashboard'@'127.0.0.1' IDENTIFIED BY 'dashboard';
GRANT ALL ON dashboard.* TO 'dashboard'@'localhost';
GRANT ALL ON dashboard.* TO 'dashboard'@'127.0.0.1';
SQL
mysql dashboard < "$here/../src/sql/conexoes_proton.mysql.sql"
