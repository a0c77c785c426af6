#!/bin/bash
# Installs what the program and its tests need, starts MariaDB and loads the schema; safe to run twice.
set -e
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libmono-system-windows-forms4.0-cil xvfb mariadb-server
service mariadb start
mariadb < "$(dirname "$0")/src/schema.sql"
