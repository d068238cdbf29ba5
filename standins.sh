#!/usr/bin/env bash
# Starts the stand-ins the library's tests and example need, on 127.0.0.1:
# PostgreSQL with the SQL Server stand-in (stubs/SqlServer, port 1433) and the web services
# stand-in (stubs/WebServices, port 5080).
# `bash standins.sh stop` stops them again (PostgreSQL too, when this script started it).
# With FRESH=1 the databases are made anew from db/.
set -eu
cd "$(dirname "$0")"
for s in sqlserver webservices; do
  [ -f /tmp/ecommlib-$s.pid ] && kill "$(cat /tmp/ecommlib-$s.pid)" 2>/dev/null || true
  rm -f /tmp/ecommlib-$s.pid
done
if [ "${1:-}" = stop ]; then
  # PostgreSQL is stopped only when this script started it.
  [ -f /tmp/ecommlib-pg.started ] && pg_ctlcluster "$(cat /tmp/ecommlib-pg.started)" main stop && rm -f /tmp/ecommlib-pg.started
  exit 0
fi
command -v pg_ctlcluster >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null; }
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q online || { pg_ctlcluster "$ver" main start && echo "$ver" > /tmp/ecommlib-pg.started; }
for i in $(seq 30); do runuser -u postgres -- psql -tAc "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_roles WHERE rolname='$(id -un)'" | grep -q 1 \
  || runuser -u postgres -- createuser -s "$(id -un)"
if [ "${FRESH:-0}" = 1 ]; then
  for d in telvozo renrovancomm ecommsitesconfig branch; do dropdb --if-exists --force -h /var/run/postgresql "$d"; done
fi
start() { # name, project, dll, text printed once it listens
  dotnet build -v q -nologo "stubs/$2" >/dev/null
  # 3>&-: when run under `flock FILE cmd`, fd 3 is the lock; a stand-in must not keep holding it
  nohup dotnet "stubs/$(dirname "$2")/bin/Debug/net10.0/$3" > "/tmp/ecommlib-$1.log" 2>&1 3>&- &
  echo $! > "/tmp/ecommlib-$1.pid"
  for i in $(seq 60); do grep -q "$4" "/tmp/ecommlib-$1.log" && break; sleep 0.5; done
  grep "$4" "/tmp/ecommlib-$1.log"
}
start sqlserver SqlServer/SqlServer.csproj SqlServerStandIn.dll "stand-in on"
start webservices WebServices/WebServices.csproj WebServices.dll "listening on"
