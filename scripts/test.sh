#!/usr/bin/env bash
# Installs what is missing, builds, and runs the tests under Mono with xunit's console runner.
# Ends with the line "N passed, N failed"; exits non-zero when a test fails.
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build tests/PrinoZa.Tests.csproj -c Release -nologo -v q
dotnet build example/Example.csproj -c Release -nologo -v q
# The pty shim lets Mono open the stand-ins' ptys as serial ports.
gcc -shared -fPIC -O2 -o stubs/ptyshim/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
export LD_PRELOAD="$PWD/stubs/ptyshim/libptyshim.so"
# The tests keep their app data apart from the user's.
export XDG_DATA_HOME="$(mktemp -d)"
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
# The form tests need a display: an Xvfb of their own where there is none. -displayfd tells
# its number once it accepts connections.
if [ -z "$DISPLAY" ]; then
    displayfile=$(mktemp)
    Xvfb -displayfd 3 -screen 0 1280x800x24 -nolisten tcp -noreset 3>"$displayfile" >/tmp/xvfb-test.log 2>&1 &
    xvfb=$!
    trap 'kill $xvfb' EXIT
    for i in $(seq 100); do [ -s "$displayfile" ] && break; sleep 0.1; done
    export DISPLAY=":$(cat "$displayfile")"
fi
mono "$runner" tests/bin/Release/net48/PrinoZa.Tests.dll -noshadow -parallel none | tee /tmp/xunit-output.txt
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" /tmp/xunit-output.txt | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}; skipped=${skipped:-0}
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
if [ "$status" -ne 0 ] || [ "$failed" -ne 0 ] || [ "$total" -eq 0 ]; then
    exit 1
fi
