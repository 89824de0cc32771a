#!/usr/bin/env bash
# Builds the program and its tests, then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build -nologo -v q tests/IntelligentPlanning.Tests/IntelligentPlanning.Tests.csproj -o build/tests
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" build/tests/IntelligentPlanning.Tests.dll -noappdomain -noshadow "$@" | tee build/test-output.txt
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" build/test-output.txt | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
