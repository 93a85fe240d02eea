#!/bin/bash
# Stand-in for the serial cable to the IC-1T logger: a socat pseudo-terminal pair, the program's end linked as PORT,
# the device's end at /tmp/ic1t-<basename of PORT>, with the IC-1T stand-in (stubs/IC1T) answering on the device end.
# Usage: stubs/link.sh [PORT [CALIBRATION_FOLDER [stand-in options...]]]  start; PORT defaults to /dev/ttyUSB9,
#        stubs/link.sh stop [PORT]                                       the folder to CytaVo/bin/Debug/net48/AppData/ID
#        stubs/link.sh build                                             only builds the library and the stand-in
# The program must open PORT with LD_PRELOAD=<repo>/stubs/ptyfix/ptyfix.so (Mono's SerialPort cannot open a pty without it).
set -e
cd "$(dirname "$0")/.."
if [ ! -f stubs/ptyfix/ptyfix.so ] || [ stubs/ptyfix/ptyfix.c -nt stubs/ptyfix/ptyfix.so ]; then
    gcc -shared -fPIC -O2 -o stubs/ptyfix/ptyfix.so stubs/ptyfix/ptyfix.c -ldl
fi
if [ ! -f stubs/IC1T/bin/IC1T.exe ] || [ stubs/IC1T/Program.cs -nt stubs/IC1T/bin/IC1T.exe ]; then
    dotnet build stubs/IC1T -o stubs/IC1T/bin -nologo -v q >/dev/null
fi
[ "$1" = build ] && exit 0
[ "$1" = stop ] && { STOP=1; shift; }
PORT=${1:-/dev/ttyUSB9}
DEV=/tmp/ic1t-$(basename "$PORT")
PIDS=$DEV.pid LOG=$DEV.log

stop() {
    if [ -f "$PIDS" ]; then
        kill $(cat "$PIDS") 2>/dev/null || true
        for i in $(seq 50); do kill -0 $(cat "$PIDS") 2>/dev/null || break; sleep 0.1; done
        rm -f "$PIDS"
    fi
    [ -L "$PORT" ] && rm -f "$PORT"
    [ -L "$DEV" ] && rm -f "$DEV"
    return 0
}
fail() { echo "link.sh: $1" >&2; stop; exit 1; }
stop
[ -n "$STOP" ] && exit 0

CAL=${2:-CytaVo/bin/Debug/net48/AppData/ID}
shift $(( $# < 2 ? $# : 2 ))
mkdir -p "$CAL"

socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$DEV" </dev/null >"$LOG" 2>&1 &
echo $! >"$PIDS"
for i in $(seq 50); do [ -e "$PORT" ] && [ -e "$DEV" ] && break; sleep 0.1; done
[ -e "$PORT" ] && [ -e "$DEV" ] || fail "socat made no link at $PORT, see $LOG"
mono stubs/IC1T/bin/IC1T.exe "$DEV" "$CAL" "$@" </dev/null >>"$LOG" 2>&1 &
echo $! >>"$PIDS"
for i in $(seq 100); do grep -q "IC1T ready" "$LOG" && break; kill -0 $! 2>/dev/null || break; sleep 0.1; done
grep -q "IC1T ready" "$LOG" || fail "the IC-1T stand-in did not start, see $LOG"
echo "IC-1T stand-in on $PORT (device end $DEV, log $LOG)"
