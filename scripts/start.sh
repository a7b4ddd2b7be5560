#!/usr/bin/env bash
# Builds the RIO Config Tool and starts it under Mono (under Xvfb where there is no display).
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build 002_RIOConfig/RIOConfig.csproj -c Release -nologo -v q
export MONO_IOMAP=all
exe=002_RIOConfig/bin/Release/net48/RIOConfig.exe
if [ -n "$DISPLAY" ]; then
    mono "$exe"
else
    xvfb-run -a -s "-screen 0 1280x800x24" mono "$exe"
fi
