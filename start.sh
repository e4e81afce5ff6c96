#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:8080/: Mono's FastCGI server behind nginx.
set -e
cd "$(dirname "$0")"
dotnet build src/MebelSayt.csproj
mkdir -p /tmp/mebelsayt
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p /tmp/mebelsayt/ -e stderr -c "$PWD/host/nginx.conf" &
wait
