#!/bin/bash
# Stand-in for a virtual COM port driver: makes a pair of connected serial ports with socat.
#
#   stubs/vcom/vcom.sh start   builds bin/libvcom_preload.so if missing, starts the pair in the
#                              background and prints the library's path (give it to the program
#                              as LD_PRELOAD so Mono's SerialPort can open the pty)
#   stubs/vcom/vcom.sh stop    stops the pair
#
# VCOM_PORT  the end the program opens; Mono's SerialPort.GetPortNames lists /dev entries whose
#            names start with ttyS, ttyUSB or ttyACM (default /dev/ttyS90; making it needs root)
# VCOM_PEER  the end for the other program (default /tmp/vcom-peer)
# VCOM_PID   file that holds socat's pid (default /tmp/vcom.pid)
# Needs Debian's socat and gcc.
set -e
dir="$(cd "$(dirname "$0")" && pwd)"
port="${VCOM_PORT:-/dev/ttyS90}"
peer="${VCOM_PEER:-/tmp/vcom-peer}"
pidfile="${VCOM_PID:-/tmp/vcom.pid}"
lib="$dir/bin/libvcom_preload.so"

case "$1" in
start)
    if [ ! -f "$lib" ]; then
        mkdir -p "$dir/bin"
        gcc -shared -fPIC -o "$lib" "$dir/vcom_preload.c" -ldl
    fi
    socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$peer" >/dev/null &
    echo $! > "$pidfile"
    for i in $(seq 50); do
        if [ -e "$port" ] && [ -e "$peer" ]; then break; fi
        sleep 0.1
    done
    echo "$lib"
    ;;
stop)
    kill "$(cat "$pidfile")"
    rm -f "$pidfile"
    ;;
*)
    echo "usage: $0 start|stop" >&2
    exit 1
    ;;
esac
