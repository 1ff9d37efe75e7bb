#!/usr/bin/env bash
# Starts what the program needs on this machine, and can be run again at any time:
# MariaDB with the library's schema and the seed data loaded afresh, and the stand-in servers
# (stubs/BackOffice) for the back office, the micro store and the Pinduoduo upload API.
set -euo pipefail
cd "$(dirname "$0")/.."

# The store host names that the code names are served here.
grep -q 'shop.example api.pdd-upload.example' /etc/hosts || echo '127.0.0.1 shop.example api.pdd-upload.example' >> /etc/hosts

# A trusted certificate for https://shop.example, made once for this machine (ca-certificates-mono
# copies it into Mono's store, which would check against an earlier one of the same name: dropped)
crt=/usr/local/share/ca-certificates/shop.example.crt
key=/etc/ssl/private/shop.example.key
if [ ! -f $crt ] || [ ! -f $key ]; then
  mkdir -p /etc/ssl/private
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=shop.example -addext subjectAltName=DNS:shop.example \
    -keyout $key -out $crt 2>/dev/null
  rm -f $(grep -ls shop.example /usr/share/.mono/certs/Trust/*)
  update-ca-certificates >/dev/null 2>&1
fi

# MariaDB: database backend, user backend/backend
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS backend CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'backend'@'localhost' IDENTIFIED BY 'backend';
CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend';
GRANT ALL ON backend.* TO 'backend'@'localhost';
GRANT ALL ON backend.* TO 'backend'@'127.0.0.1';
SQL
mysql -uroot backend < ClientTaobaoApi/sql/schema.sql
mysql -uroot backend < stubs/seed.sql

# The stand-in servers, on ports 80 and 443, restarted on the fresh data
dotnet build stubs/BackOffice -c Release -o stubs/BackOffice/bin/out -v q -nologo >/dev/null
[ -f stubs/BackOffice/bin/pid ] && kill "$(cat stubs/BackOffice/bin/pid)" 2>/dev/null && sleep 1
nohup dotnet stubs/BackOffice/bin/out/BackOffice.dll > stubs/BackOffice/bin/server.log 2>&1 &
echo $! > stubs/BackOffice/bin/pid
for i in $(seq 60); do
  curl -s -o /dev/null http://127.0.0.1/index.aspx && exit 0
  sleep 1
done
echo "the stand-in servers did not start; see stubs/BackOffice/bin/server.log" >&2
exit 1
