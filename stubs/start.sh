#!/usr/bin/env bash
# Starts what the tests and the example need: PostgreSQL, and in front of it the SQL Server stand-in
# (stubs/SqlServerStandIn) on 127.0.0.1:1433. Builds the solution first. Running it twice is harmless.
set -e
cd "$(dirname "$0")/.."
dpkg -s postgresql >/dev/null 2>&1 || { apt-get update && apt-get install -y postgresql; }
pg_isready -q || rm -f /var/run/postgresql/.s.PGSQL.5432.lock  # left by a server that was killed
service postgresql start
su postgres -c "psql -c \"create role ralbenia login password 'ralbenia'\"" 2>/dev/null || true
su postgres -c "createdb -E UTF8 -T template0 -O ralbenia ralbenia" 2>/dev/null || true
dotnet build RalbeNia.sln
listening() { (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; }
if ! listening; then
    nohup dotnet stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll > stubs/standin.log 2>&1 &
    echo $! > stubs/standin.pid
    for i in $(seq 60); do listening && break; sleep 1; done
fi
listening || { cat stubs/standin.log; exit 1; }
