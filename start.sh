#!/usr/bin/env bash
# Builds the site and serves it in the foreground: fastcgi-mono-server4 runs ASP.NET on src/, and
# nginx passes it the requests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/Backend.csproj
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9089 &
trap 'kill $!' EXIT
echo "Serving http://127.0.0.1:8089/Tablet/NetNetAlliedTablet.aspx"
nginx -c "$PWD/nginx.conf" -p "$PWD"
