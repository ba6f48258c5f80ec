#!/usr/bin/env bash
# Stand-in build written for this project: builds bin/libsoem.so (DllImport "soem"); run the program with LD_LIBRARY_PATH=<this dir>/bin.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$dir/bin"
[ "$dir/bin/libsoem.so" -nt "$dir/soem.c" ] || gcc -shared -fPIC -O2 -Wall -o "$dir/bin/libsoem.so" "$dir/soem.c"
