#!/usr/bin/env bash
# Builds the site into web/bin, makes web/App_Data/<DbName>.db from db/schema.sql when there is none, and serves web/
# with fastcgi-mono-server4 (127.0.0.1:9000) behind nginx on http://127.0.0.1:8080 until stopped (Ctrl-C).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/IxlelinERP.csproj -c Release -o web/bin
db=web/App_Data/$(sed -n 's/.*key="DbName" value="\([^"]*\)".*/\1/p' web/Web.config).db
mkdir -p web/App_Data nginx/logs
[ -f "$db" ] || python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open("db/schema.sql").read())' "$db"
fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 &
trap 'kill $! 2>/dev/null' EXIT
echo "serving http://127.0.0.1:8080/UID02167A.aspx?ZZLiveBlock=DEMO"
nginx -p "$PWD/nginx/" -c nginx.conf -g 'daemon off;'
