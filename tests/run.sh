#!/bin/bash
# Builds everything and runs the tests under Xvfb. The tests' serial link is a pseudo-terminal, which
# Mono's SerialPort opens only with stubs/ptyfix preloaded; the print test needs CUPS.
set -e
cd "$(dirname "$0")/.."
bash stubs/link.sh build
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
# A queue that takes no jobs: Mono's printing reads the paper from it and prints to the test's file alone.
lpstat -p TestPrinter >/dev/null 2>&1 || lpadmin -p TestPrinter -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyfix/ptyfix.so" xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests "$@"
