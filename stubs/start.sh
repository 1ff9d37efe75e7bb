#!/usr/bin/env bash
# Starts what the program needs on this machine, and can be run again at any time:
# MariaDB with the library's schema and the seed data loaded afresh.
set -euo pipefail
cd "$(dirname "$0")/.."

# MariaDB: database backend, user backend/backend
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS backend CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'backend'@'localhost' IDENTIFIED BY 'backend';
CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend';
GRANT ALL ON backend.* TO 'backend'@'localhost';
GRANT ALL ON backend.* TO 'backend'@'127.0.0.1';
SQL
mysql -uroot backend < 002_ClientTaobaoApi/sql/schema.sql
mysql -uroot backend < stubs/seed.sql
