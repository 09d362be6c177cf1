#!/usr/bin/env bash
# Starts the game with the cross-promotion server stand-in beside it, on port $CROSS_PORT (18480 by default); the game's
# requests reach it through http_proxy, and it ends when the game ends.
set -e
cd "$(dirname "$0")/.."
dotnet build Slot.sln -nologo -v q >&2
port=${CROSS_PORT:-18480}
dotnet stubs/CrossServer/bin/Debug/net10.0/CrossServer.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet player/bin/Debug/net10.0/Player.dll
