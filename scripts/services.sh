#!/bin/bash
# Starts the services the library needs, on 127.0.0.1, as root:
#  - MariaDB on port 3306 with an empty database ROTOR_DB_dbo (db/schema.sql loaded),
#    user rotor / password rotor;
#  - an FTP server (pyftpdlib) on port 2121 with a temporary root folder, user rotor / rotor.
# Safe to run again: the database is dropped and created anew, MariaDB is kept running, the FTP
# server is started anew.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mysqld_safe >/dev/null || ! /usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server python3-pyftpdlib
fi

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
	mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
	nohup mysqld_safe --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &
	for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
	mysqladmin ping >/dev/null
fi
mysql <<'SQL'
DROP DATABASE IF EXISTS `ROTOR_DB_dbo`;
CREATE DATABASE `ROTOR_DB_dbo` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'rotor'@'127.0.0.1' IDENTIFIED BY 'rotor';
CREATE USER IF NOT EXISTS 'rotor'@'localhost' IDENTIFIED BY 'rotor';
GRANT ALL PRIVILEGES ON `ROTOR_DB_dbo`.* TO 'rotor'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `ROTOR_DB_dbo`.* TO 'rotor'@'localhost';
FLUSH PRIVILEGES;
SQL
mysql ROTOR_DB_dbo < db/schema.sql
echo "MariaDB: 127.0.0.1:3306, database ROTOR_DB_dbo, user rotor/rotor"

# FTP: the file names are Resources ids, which start anew with the database, so the server is
# started anew too, with an empty temporary root.
ftp_up() { /usr/bin/python3 -c 'import socket; socket.create_connection(("127.0.0.1", 2121), 1).close()' 2>/dev/null; }
pidfile=/tmp/rotor-ftpd.pid
if [ -f "$pidfile" ] && grep -qs rotor-ftpd "/proc/$(cat "$pidfile")/cmdline"; then kill "$(cat "$pidfile")"; fi
for i in $(seq 10); do ftp_up || break; sleep 1; done
root=$(mktemp -d)
chmod 777 "$root"
log=$(mktemp /tmp/ftpd.XXXXXX.log)
nohup /usr/bin/python3 - "$root" rotor-ftpd >"$log" 2>&1 <<'PY' &
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
auth = DummyAuthorizer()
auth.add_user("rotor", "rotor", sys.argv[1], perm="elradfmwMT")
handler = FTPHandler
handler.authorizer = auth
handler.passive_ports = range(60000, 60100)
FTPServer(("127.0.0.1", 2121), handler).serve_forever()
PY
echo $! >"$pidfile"
for i in $(seq 30); do ftp_up && break; sleep 1; done
ftp_up
echo "FTP: 127.0.0.1:2121, user rotor/rotor, root $root, log $log"
