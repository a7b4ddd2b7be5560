#!/usr/bin/env bash
# Builds the RIO Config Tool and starts it under Mono (under Xvfb where there is no display),
# with the RIO device stand-in answering on /dev/ttyUSB0 (RIO_VERSION sets its firmware version).
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build RIOConfig/RIOConfig.csproj -c Release -nologo -v q
gcc -shared -fPIC -O2 -o stubs/ptyshim/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
if [ ! -e /dev/ttyUSB0 ]; then
    python3 stubs/rio-device/rio_device.py --link /dev/ttyUSB0 --version "${RIO_VERSION:-1.2.6}" \
        --image /tmp/rio-image.bin &
    stand_in=$!
    trap 'kill $stand_in' EXIT
    sleep 1
fi
export MONO_IOMAP=all
export LD_PRELOAD="$PWD/stubs/ptyshim/libptyshim.so"
exe=RIOConfig/bin/Release/net48/RIOConfig.exe
if [ -n "$DISPLAY" ]; then
    mono "$exe"
else
    xvfb-run -a -s "-screen 0 1280x800x24" mono "$exe"
fi
