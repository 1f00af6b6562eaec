#!/bin/bash
# Starts the program: the game server stand-in (stubs/GameServer) in the background and the
# example (the game client with its GM panel), which reads its commands from standard input.
set -e
cd "$(dirname "$0")"
BUILD=$(dotnet build PlayZone.slnx -nologo -v q) || { echo "$BUILD"; exit 1; }
LOG=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll >"$LOG" 2>&1 &
SERVER=$!
trap 'kill $SERVER $TAIL 2>/dev/null; rm -f "$LOG"' EXIT
until grep -q listening "$LOG"; do sleep 0.1; done
tail -n +1 -f "$LOG" &
TAIL=$!
dotnet example/bin/Debug/net10.0/Example.dll
sleep 0.2
