#!/usr/bin/env bash
# Starts the game-server stand-in and the player (the stand-in for the Unity player) together.
# Usage: bash stubs/start.sh [SceneName]      (default: the Loader scene)
cd "$(dirname "$0")/.." || exit 1
[ -d stubs/server/node_modules ] || npm ci --prefix stubs/server --silent || exit 1
node stubs/server/server.js > /tmp/casino-server.log 2>&1 & server=$!
trap 'kill $server 2>/dev/null' EXIT
until grep -q listening /tmp/casino-server.log; do sleep 0.2; kill -0 $server 2>/dev/null || { cat /tmp/casino-server.log; exit 1; }; done
dotnet run --project stubs/Player -- "$@"
