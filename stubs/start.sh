#!/usr/bin/env bash
# Starts every stand-in under stubs/ (each folder's own start.sh) in the background, on loopback.
# Idempotent: a stand-in that already answers is left running.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
for s in "$here"/*/start.sh; do
  [ -f "$s" ] && bash "$s"
done
