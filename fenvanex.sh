#!/usr/bin/env bash
# Builds FenvaNex, its stand-ins and tests, then either runs all tests under Xvfb
# (./fenvanex.sh test) or starts the program on the control-unit stand-in
# (./fenvanex.sh start [scenario], port /tmp/fenvanex-cu).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/FenvaNex.Tests -v quiet -nologo
out=$PWD/src/bin/Debug/net48
export MONO_IOMAP=all FONTCONFIG_FILE=$PWD/fonts.conf
[ -d /dev/snd ] || export ALSA_CONFIG_PATH=$PWD/stubs/asound.conf
# The results' upload server: a local FTP server under the code's host name (user FTP_USER).
grep -q ftp.livepages.example /etc/hosts || echo "127.0.0.1 ftp.livepages.example" >> /etc/hosts
mkdir -p /tmp/fenvanex-ftp/Live
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -u FTP_USER -P FTP_PASSWORD -d /tmp/fenvanex-ftp -w >/dev/null 2>&1 &
ftp=$!
trap 'kill $ftp' EXIT
case "${1:-start}" in
  test)
    xvfb-run -a env LD_PRELOAD="$out/ptyshim.so" dotnet test tests/FenvaNex.Tests --no-build --blame-hang --blame-hang-timeout 5m ;;
  start)
    python3 stubs/ControlUnit/cusim.py /tmp/fenvanex-cu "${2:-stubs/ControlUnit/example.scn}" <&0 &
    trap 'kill $! $ftp' EXIT
    cd "$out" && LD_PRELOAD="$out/ptyshim.so" mono FenvaNex.exe ;;
esac
