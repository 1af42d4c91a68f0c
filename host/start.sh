#!/usr/bin/env bash
# Builds the site and serves src/ at http://127.0.0.1:PORT/ (PORT is $1, else 8080) through Mono's
# FastCGI server (on PORT+1000) behind nginx, both on 127.0.0.1 only. Ctrl-C stops both.
set -e
cd "$(dirname "$0")/.."
port=${1:-8080}
fcgi=$((port + 1000))
dotnet build src -nologo -v q
db=src/App_Data/aspnetdb.sqlite
[ -f $db ] || sqlite3 $db < src/App_Data/aspnetdb.sql
run=${TMPDIR:-/tmp}/FreezeHeaderGridview-$port
mkdir -p $run
sed -e "s|PORT|$port|; s|FCGI|$fcgi|; s|ROOT|$PWD/src|" host/nginx.conf > $run/nginx.conf
fastcgi-mono-server4 --applications=/:$PWD/src --socket=tcp:127.0.0.1:$fcgi &
mono=$!
trap 'kill $mono' EXIT
nginx -p $run -c nginx.conf -e stderr
