#!/usr/bin/env bash
# Starts the game-server stand-in and the player (the stand-in for the Unity player) together.
# Usage: bash stubs/start.sh [SceneName]      (default: the Loader scene)
cd "$(dirname "$0")/.." || exit 1
[ -d stubs/server/node_modules ] || npm ci --prefix stubs/server --silent || exit 1
node stubs/server/server.js & server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
dotnet run --project stubs/Player -- "$@"
