#!/bin/bash
# Starts the EWCM 8000/9000 board stand-in for the BIOS updater (011): a socat pseudo-terminal pair,
# $EWCM_PORT (default /tmp/ttyEWCM0) for the updater's PortName setting and $EWCM_PORT.board for the board,
# and the board program on its end. Extra arguments go to the board (--family n --address n --version f.r).
# Also builds bin/ptymodem.so, which the updater (and the tests) must run with, so that Mono's SerialPort
# takes a pseudo-terminal for a serial port:  LD_PRELOAD=<this folder>/bin/ptymodem.so
# Needs Debian socat, gcc and the .NET SDK.   Stop with: start.sh stop
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=${EWCM_PORT:-/tmp/ttyEWCM0}
STATE=${EWCM_STATE:-/var/tmp/ewcm-board}
mkdir -p "$STATE"

stop() {
  for p in board socat; do
    [ -f "$STATE/$p.pid" ] && kill "$(cat "$STATE/$p.pid")" 2>/dev/null || true
    rm -f "$STATE/$p.pid"
  done
}
stop
[ "$1" = stop ] && exit 0

dotnet build "$HERE/EwcmBoard.csproj" -c Release -v q -nologo >"$STATE/build.log" 2>&1 || { cat "$STATE/build.log"; exit 1; }
mkdir -p "$HERE/bin"
gcc -shared -fPIC -O2 -o "$HERE/bin/ptymodem.so" "$HERE/ptymodem.c" -ldl
rm -f "$PORT" "$PORT.board"
setsid socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$PORT.board" </dev/null >"$STATE/socat.log" 2>&1 &
echo $! >"$STATE/socat.pid"
for i in $(seq 50); do [ -e "$PORT" ] && [ -e "$PORT.board" ] && break; sleep 0.1; done
setsid dotnet "$HERE/bin/EwcmBoard.dll" --port "$PORT.board" "$@" </dev/null >"$STATE/board.log" 2>&1 &
echo $! >"$STATE/board.pid"
for i in $(seq 50); do grep -q "EWCM board" "$STATE/board.log" && break; sleep 0.1; done
grep -q "EWCM board" "$STATE/board.log" || { cat "$STATE/board.log"; exit 1; }
echo "EWCM board stand-in on $PORT (log $STATE/board.log); run the updater with LD_PRELOAD=$HERE/bin/ptymodem.so"
