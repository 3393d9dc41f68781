#!/usr/bin/env bash
# Builds the whole solution, starts the stand-ins, runs every test; exits non-zero when any test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Brivitro.sln -nologo -v q
bash stubs/start.sh
status=0
dotnet test tests/ADKit.Tests --no-build -nologo || status=1
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 2>/dev/null || true)
for dll in tests/*.Tests/bin/Debug/net48/*.Tests.dll; do
  [ -f "$dll" ] || continue
  MONO_IOMAP=all xvfb-run -a mono "$runner/xunit.console.exe" "$dll" || status=1
done
exit $status
