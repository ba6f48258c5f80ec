#!/usr/bin/env bash
# Builds every project and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/iDesigner.Tests/iDesigner.Tests.csproj -c Release
# Virtual serial line /tmp/ttyFTX0 <-> /tmp/ttyFTX1; the shim lets Mono's SerialPort open a pty.
bash stubs/serial-line/start.sh
bash stubs/soem/build.sh
# The runner sits beside the tests, so that the program's StartupPath holds its data files.
out=tests/iDesigner.Tests/bin/Release/net48
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* "$out/"
# A hang fails the run with a message, well inside CI's 90 minutes.
MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/stubs/soem/bin" timeout -k 30 2700 xvfb-run -a -s "-screen 0 1600x1000x24" \
  env LD_PRELOAD="$PWD/stubs/serial-line/bin/ptyshim.so" mono "$out/xunit.console.exe" "$out/iDesigner.Tests.dll" \
  || { rc=$?; [ $rc -eq 124 ] && echo "build-and-test: the tests did not end within 45 minutes" >&2; exit $rc; }
