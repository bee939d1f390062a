#!/bin/sh
# Starts the multi function key stand-in for COM<n> (default 1):
#   socat makes the pseudo-terminal pair /tmp/ttyMFK<n> (the program's end) and
#   /tmp/ttyMFK<n>.dev (the key's end); the stand-in (MfkKey.exe, run by mono) opens the
#   key's end and keeps the key memory in /tmp/mfk<n>.mem (MFK_MEMORY overrides it).
# The program finds the terminal through its app.config setting  <add key="COM<n>" value="/tmp/ttyMFK<n>" />.
# Usage: start.sh [n]        start (pids in /tmp/mfk<n>.pids)
#        start.sh stop [n]   stop what start.sh started
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
if [ "$1" = "stop" ]; then
    N=${2:-1}
    [ -f /tmp/mfk$N.pids ] && kill $(cat /tmp/mfk$N.pids) 2>/dev/null || true
    rm -f /tmp/mfk$N.pids
    exit 0
fi
N=${1:-1}
MEMORY=${MFK_MEMORY:-/tmp/mfk$N.mem}
command -v socat >/dev/null || apt-get install -y socat
[ -f "$HERE/bin/MfkKey.exe" ] || (cd "$HERE" && dotnet build -nologo -v q)
socat pty,raw,echo=0,link=/tmp/ttyMFK$N pty,raw,echo=0,link=/tmp/ttyMFK$N.dev >/tmp/mfk$N.socat.log 2>&1 &
SOCAT=$!
i=0; while [ ! -e /tmp/ttyMFK$N.dev ] && [ $i -lt 50 ]; do sleep 0.1; i=$((i+1)); done
mono "$HERE/bin/MfkKey.exe" /tmp/ttyMFK$N.dev "$MEMORY" >/tmp/mfk$N.log 2>&1 &
KEY=$!
echo "$KEY $SOCAT" > /tmp/mfk$N.pids
sleep 1
echo "MFK stand-in: COM$N -> /tmp/ttyMFK$N (pids $KEY $SOCAT)"
