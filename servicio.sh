#!/bin/bash
# bash servicio.sh start: builds, then starts the stand-ins (stubs/), fastcgi-mono-server4 serving src/ and
#                         nginx on 127.0.0.1:8080 in front of it; Ctrl+C stops them all.
# bash servicio.sh test:  builds, starts the stand-ins and runs the tests.
set -e
cd "$(dirname "$0")"
dotnet build src/Micro.servicios.csproj
dotnet build stubs/Stubs.csproj
trap 'kill $(jobs -p) 2>/dev/null || true' EXIT
trap 'exit 1' INT TERM
dotnet stubs/bin/Debug/net10.0/Stubs.dll src/Database/VUI.sql stubs/datos.sql stubs/datos.json /tmp/micro-servicios-aura &
until (echo > /dev/tcp/127.0.0.1/8091) 2>/dev/null && (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null; do sleep 1; done
if [ "$1" = test ]; then
    dotnet test tests/Micro.servicios.Tests.csproj
    exit
fi
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait
