#!/usr/bin/env bash
# Builds every project and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/iDesigner.Tests/iDesigner.Tests.csproj -c Release
# Virtual serial line /tmp/ttyFTX0 <-> /tmp/ttyFTX1; the shim lets Mono's SerialPort open a pty.
bash stubs/serial-line/start.sh
xvfb-run -a env LD_PRELOAD="$PWD/stubs/serial-line/bin/ptyshim.so" \
  mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/iDesigner.Tests/bin/Release/net48/iDesigner.Tests.dll
