#!/usr/bin/env bash
# Builds the solution, starts the stand-ins, runs the program with the settings that point it at them,
# and stops the stand-ins when the program exits. Arguments go to the device stand-in (e.g. --firmware 3).
set -e
cd "$(dirname "$0")"
dotnet build WirelessDepthTracker.sln

mono stubs/WdtDevice/bin/Debug/net48/WdtDevice.exe 5050 "$@" &
device=$!
mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe 5051 &
updates=$!
vcom_lib="$(stubs/vcom/vcom.sh start)"
trap 'kill $device $updates; stubs/vcom/vcom.sh stop' EXIT

MONO_IOMAP=all BLUETOOTH_DEVICES="WDT-SIM=127.0.0.1:5050" http_proxy="http://127.0.0.1:5051" \
MONO_HELP_VIEWER="$PWD/stubs/help-viewer" LD_PRELOAD="$vcom_lib" \
    mono src/bin/Debug/net48/WirelessDepthTracker.exe
