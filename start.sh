#!/usr/bin/env bash
# Starts the backend stand-in and the host example with the add-in: ./start.sh [document.docx]
set -e
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -v q -nologo
dotnet build stubs/Backend/Backend.csproj -v q -nologo
port=$(sed -n 's/^port *= *//p' src/settings.ini | tr -d '\r'); port=${port:-8808}
mono stubs/Backend/bin/Debug/net48/Backend.exe "$port" &
backend=$!
trap 'kill $backend 2>/dev/null' EXIT
export PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all
doc=${1:+$(realpath "$1")}
if [ -n "$DISPLAY" ]; then mono stubs/Host/bin/Debug/net48/Host.exe $doc
else xvfb-run -a mono stubs/Host/bin/Debug/net48/Host.exe $doc; fi
