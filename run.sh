#!/usr/bin/env bash
# ./run.sh       builds the library and serves the example site on http://127.0.0.1:8080/Default.aspx
#                (fastcgi-mono-server4 behind nginx, the stand-in SQL Server of stubs/SqlServer) until Ctrl-C
# ./run.sh test  the same, runs all tests against it, then stops what it started
set -e
cd "$(dirname "$0")"
lib=src/1_Classes/PelvoDor.Objects
dotnet build $lib/PelvoDor.Objects.Tests
dotnet build stubs/SqlServer
mkdir -p example/bin
cp $lib/PelvoDor.Objects/bin/Debug/net48/PelvoDor.Objects.dll example/bin/

pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 stubs/SqlServer/users.tsv & pids+=($!)
fastcgi-mono-server4 /applications=/:$PWD/example/ /socket=tcp:127.0.0.1:9081 & pids+=($!)
nginx -p $PWD/example/ -c nginx.conf -e stderr & pids+=($!)
for port in 14330 9081 8080; do
    for try in $(seq 60); do
        (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
        [ $try = 60 ] && { echo "nothing answers on port $port"; exit 1; }
        sleep 1
    done
done

if [ "$1" = test ]; then
    dotnet test $lib/PelvoDor.Objects.Tests --no-build
else
    echo "Example site: http://127.0.0.1:8080/Default.aspx (Ctrl-C stops it)"
    wait
fi
