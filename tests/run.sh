#!/bin/bash
# Builds everything and runs the tests under Xvfb. The tests' serial link is a pseudo-terminal, which
# Mono's SerialPort opens only with stubs/ptyfix preloaded.
set -e
cd "$(dirname "$0")/.."
bash stubs/link.sh build
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyfix/ptyfix.so" xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests "$@"
