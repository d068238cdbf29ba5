#!/usr/bin/env bash
# Installs what is missing, builds eCommLib and runs every test.
set -eu
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
dotnet test tests/eCommLib.Tests.csproj
