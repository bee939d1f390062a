#!/bin/bash
# Starts the SQL Server stand-in: MariaDB (its own data folder in $SQLSERVER_STATE, default
# /var/tmp/renvora-sqlserver) and the TDS listener of stubs/SqlServer on port $SQLSERVER_PORT of this machine
# (default 1433). When the databases are not there yet it applies 033's Database/Schema.sql through the
# stand-in, then Database/Routines.sql (MariaDB form) straight to MariaDB. Installs nothing: needs
# Debian's mariadb-server and the .NET SDK.
#   start.sh          start what is not running (data kept)
#   start.sh fresh    stop, drop all data, start again
#   start.sh stop     stop both
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
STATE=${SQLSERVER_STATE:-/var/tmp/renvora-sqlserver}
PORT=${SQLSERVER_PORT:-1433}
SOCK=$STATE/mysqld.sock
DB=$ROOT/Ixvoto.Renvora.Persistence/Database
mkdir -p "$STATE"

if [ "$1" = stop ] || [ "$1" = fresh ]; then
  [ -f "$STATE/stub.pid" ] && kill "$(cat "$STATE/stub.pid")" 2>/dev/null || true
  rm -f "$STATE/stub.pid"
  mariadb-admin --no-defaults --socket="$SOCK" -uroot shutdown 2>/dev/null || true
  [ "$1" = stop ] && exit 0
  rm -rf "$STATE/data"
fi

# MariaDB: own data folder, table names case-insensitive like SQL Server's, socket only.
if ! mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$STATE/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$STATE/data" --auth-root-authentication-method=normal \
      --lower-case-table-names=1 >"$STATE/install.log" 2>&1 || { cat "$STATE/install.log"; exit 1; }
  fi
  setsid mariadbd --no-defaults --user=root --datadir="$STATE/data" --socket="$SOCK" --pid-file="$STATE/mysqld.pid" \
    --skip-networking --lower-case-table-names=1 --character-set-server=utf8mb4 \
    --collation-server=utf8mb4_general_ci --log-error="$STATE/mysqld.err" </dev/null >/dev/null 2>&1 &
  for i in $(seq 60); do mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
  mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null || { cat "$STATE/mysqld.err"; exit 1; }
fi

# The TDS listener.
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
dotnet build "$HERE/SqlServerStub.csproj" -c Release -v q -nologo >"$STATE/build.log" 2>&1 || { cat "$STATE/build.log"; exit 1; }
if ! listening; then
  setsid dotnet "$HERE/bin/SqlServerStub.dll" --port "$PORT" --socket "$SOCK" </dev/null >"$STATE/stub.log" 2>&1 &
  echo $! >"$STATE/stub.pid"
  for i in $(seq 60); do listening && break; sleep 0.5; done
  listening || { cat "$STATE/stub.log"; exit 1; }
fi

# The schema, once: it is a fresh-install script.
exists=$(mariadb --no-defaults --socket="$SOCK" -uroot -N -e "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '_configdb_x'")
if [ "$exists" = 0 ] && [ -f "$DB/Schema.sql" ]; then
  dotnet "$HERE/bin/SqlServerStub.dll" --socket "$SOCK" --apply "$DB/Schema.sql"
  [ -f "$DB/Routines.sql" ] && mariadb --no-defaults --socket="$SOCK" -uroot <"$DB/Routines.sql"
fi
echo "SQL Server stand-in on port $PORT of this machine (MariaDB socket $SOCK, log $STATE/stub.log)"
