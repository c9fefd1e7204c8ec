#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono in a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/GridCodes_Join.Tests -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
home=$(mktemp -d) # the toolbox folder and its files go here, not into the user's own
out=$(mktemp)
status=0
HOME=$home xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/GridCodes_Join.Tests/bin/Debug/net48/GridCodes_Join.Tests.dll | tee "$out" || status=$?
total=$(grep -o 'Total: [0-9]*' "$out" | tail -1 | grep -o '[0-9]*' || echo 0)
failed=$(grep -o 'Failed: [0-9]*' "$out" | tail -1 | grep -o '[0-9]*' || echo 0)
errors=$(grep -o 'Errors: [0-9]*' "$out" | tail -1 | grep -o '[0-9]*' || echo 0)
echo "$((total - failed)) passed, $((failed + errors)) failed"
rm -rf "$home" "$out"
exit $status
