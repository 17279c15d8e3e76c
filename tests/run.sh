#!/usr/bin/env bash
# Installs what a new machine lacks, builds the program and its tests, and runs the tests
# under Mono in a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."

packages="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web4.0-cil xvfb"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

dotnet build tests/BriviLin.Tests.csproj
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/net48/BriviLin.Tests.dll | tee /tmp/brivilin-tests.log
status=${PIPESTATUS[0]}
set -e
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/brivilin-tests.log |
  awk -F'[:,] *' '{ printf "Tests: %d passed, %d failed, %d skipped\n", $2 - $4 - $6 - $8, $4 + $6, $8 }'
exit "$status"
