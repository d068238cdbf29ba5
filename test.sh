#!/usr/bin/env bash
# Installs what is missing, starts the stand-ins, builds eCommLib and runs every test.
set -eu
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
FRESH=1 bash standins.sh
trap 'bash standins.sh stop' EXIT
dotnet test tests/eCommLib.Tests.csproj
