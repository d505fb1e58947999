#!/usr/bin/env bash
# Builds FenvaNex, its stand-ins and tests, then either runs all tests under Xvfb
# (./fenvanex.sh test) or starts the program on the control-unit stand-in
# (./fenvanex.sh start [scenario], port /tmp/fenvanex-cu).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/FenvaNex.Tests -v quiet -nologo
out=$PWD/src/bin/Debug/net48
export MONO_IOMAP=all
case "${1:-start}" in
  test)
    xvfb-run -a env LD_PRELOAD="$out/ptyshim.so" dotnet test tests/FenvaNex.Tests --no-build ;;
  start)
    python3 stubs/ControlUnit/cusim.py /tmp/fenvanex-cu "${2:-stubs/ControlUnit/example.scn}" &
    trap 'kill $!' EXIT
    cd "$out" && LD_PRELOAD="$out/ptyshim.so" mono FenvaNex.exe ;;
esac
