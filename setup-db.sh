#!/usr/bin/env bash
# Sets up the database of the connection string (src/appsettings.json, or $ConnectionStrings__Default):
# installs mariadb-server from Debian where it is missing, starts it, creates the database and its
# user and loads src/Database/schema.sql. It can run again on a machine already set up.
set -euo pipefail
cd "$(dirname "$0")"
conn=${ConnectionStrings__Default:-$(sed -n 's/.*"Default": *"\([^"]*\)".*/\1/p' src/appsettings.json)}
part() { tr ';' '\n' <<<"$conn" | sed -n "s/^$1=//Ip" | head -n 1; }
db=$(part Database); user=$(part User); password=$(part Password)

if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null
fi
for _ in $(seq 30); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\`;
CREATE DATABASE IF NOT EXISTS dbo;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$password';
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$password';
GRANT ALL ON \`$db\`.* TO '$user'@'localhost', '$user'@'127.0.0.1';
GRANT ALL ON dbo.* TO '$user'@'localhost', '$user'@'127.0.0.1';
SQL
mariadb "$db" < src/Database/schema.sql
echo "database $db ready"
