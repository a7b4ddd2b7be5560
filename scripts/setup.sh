#!/usr/bin/env bash
# Installs what the build, the program, the stand-ins and the tests need, where it is missing.
set -e
missing=""
command -v mono >/dev/null 2>&1 || missing="$missing mono-complete"
command -v Xvfb >/dev/null 2>&1 || missing="$missing xvfb xauth"
command -v gcc >/dev/null 2>&1 || missing="$missing gcc"
command -v python3 >/dev/null 2>&1 || missing="$missing python3"
command -v xdg-open >/dev/null 2>&1 || missing="$missing xdg-utils"
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
if ! command -v dotnet >/dev/null 2>&1; then
    echo "The .NET SDK (dotnet) is needed to build." >&2
    exit 1
fi
