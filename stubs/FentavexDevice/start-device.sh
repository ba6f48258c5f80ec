#!/usr/bin/env bash
# Stand-in helper written for this project: starts the virtual serial line and the device stand-in for one series.
# usage: stubs/FentavexDevice/start-device.sh C|GX|Nemo|M [data.json]   (device on /tmp/ttyFTX1; M also on 127.0.0.1:2502 and :502)
#        data.json: another data file beside this script instead of <series>.json, e.g. GX gx-cl130.json
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)"; root="$(cd "$dir/../.." && pwd)"
series="${1:-C}"
bash "$root/stubs/serial-line/start.sh"
bash "$root/stubs/soem/build.sh"
exe="$dir/bin/Release/net48/FentavexDevice.exe"
[ -f "$exe" ] || dotnet build "$dir/FentavexDevice.csproj" -c Release -nologo -v q >/dev/null
opt=(); [ "${series^^}" = M ] && opt=(--tcp 127.0.0.1)
[ -n "${2:-}" ] && opt+=(--json "$dir/$2")
LD_PRELOAD="$root/stubs/serial-line/bin/ptyshim.so" exec mono "$exe" --series "$series" --serial /tmp/ttyFTX1 "${opt[@]}"
