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
# A hang (a box nobody answers) fails the run after 45 minutes, well inside CI's 90.
MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/stubs/soem/bin" timeout 45m xvfb-run -a -s "-screen 0 1600x1000x24" \
  env LD_PRELOAD="$PWD/stubs/serial-line/bin/ptyshim.so" mono "$out/xunit.console.exe" "$out/iDesigner.Tests.dll" \
  || { rc=$?; [ $rc -eq 124 ] && echo "build-and-test.sh: the tests did not finish in 45 minutes (a hang)" >&2; exit $rc; }
