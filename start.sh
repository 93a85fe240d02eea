#!/bin/bash
# Builds and starts ICONLog with the IC-1T stand-in on /dev/ttyUSB9 (further arguments are the stand-in's
# options, e.g. --start-ago 3600), or with "installer" the language chooser. Both run from ICONLog's output
# folder, where they share culture/ and AppData/.
set -e
cd "$(dirname "$0")"
root=$PWD
dotnet build CytaVo -nologo -v q
cd CytaVo/bin/Debug/net48
export MONO_IOMAP=all
if [ "$1" = installer ]; then
    exec mono InstallerDialog.exe
fi
bash "$root/stubs/link.sh" /dev/ttyUSB9 "$PWD/AppData/ID" "$@"
LD_PRELOAD="$root/stubs/ptyfix/ptyfix.so" mono CytaVo.exe || true
bash "$root/stubs/link.sh" stop /dev/ttyUSB9
