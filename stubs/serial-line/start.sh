#!/usr/bin/env bash
# Stand-in written for this project: a virtual serial line /tmp/ttyFTX0 <-> /tmp/ttyFTX1 (socat pty pair).
# Builds bin/ptyshim.so if missing; run Mono programs that open the line with LD_PRELOAD=<this dir>/bin/ptyshim.so.
# Idempotent: does nothing when the line is already up.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)"
[ -f "$dir/bin/ptyshim.so" ] || { mkdir -p "$dir/bin"; gcc -shared -fPIC -O2 -o "$dir/bin/ptyshim.so" "$dir/ptyshim.c" -ldl; }
if [ -e /tmp/ttyFTX0 ] && [ -e /tmp/ttyFTX1 ] && [ -f /tmp/ttyFTX.pid ] && kill -0 "$(cat /tmp/ttyFTX.pid)" 2>/dev/null; then
  exit 0
fi
rm -f /tmp/ttyFTX0 /tmp/ttyFTX1
nohup socat pty,raw,echo=0,link=/tmp/ttyFTX0 pty,raw,echo=0,link=/tmp/ttyFTX1 >/dev/null 2>&1 &
echo $! > /tmp/ttyFTX.pid
for _ in $(seq 50); do
  [ -e /tmp/ttyFTX0 ] && [ -e /tmp/ttyFTX1 ] && exit 0
  sleep 0.1
done
echo "serial-line: socat did not make /tmp/ttyFTX0 and /tmp/ttyFTX1" >&2
exit 1
