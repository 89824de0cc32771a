#!/usr/bin/env bash
# Builds the program, its tests and the stand-in servers, starts the stand-ins on 127.0.0.1, then runs the
# xunit tests under Mono and Xvfb. Ports: STANDIN_PLATFORM_PORT (18080), STANDIN_VENDOR_PORT (18081).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
platform_port=${STANDIN_PLATFORM_PORT:-18080}
vendor_port=${STANDIN_VENDOR_PORT:-18081}
out=${TEST_BUILD_DIR:-build}
dotnet build -nologo -v q tests/IntelligentPlanning.Tests/IntelligentPlanning.Tests.csproj -o "$out/tests"
dotnet build -nologo -v q stubs/StandIn/StandIn.csproj -o "$out/standin"
mono "$out/standin/StandIn.exe" --platform "$platform_port" --vendor "$vendor_port" --data stubs/StandIn/data > "$out/standin.log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT
export STANDIN_LOG="$(cd "$out" && pwd)/standin.log"
export STANDIN_PLATFORM_URL="http://127.0.0.1:$platform_port"
export INTELLIGENTPLANNING_VENDOR_URL="http://127.0.0.1:$vendor_port/"
for i in $(seq 50); do curl -sf "${INTELLIGENTPLANNING_VENDOR_URL}api/Synchronize/OBVELIX" >/dev/null && break; sleep 0.2; done
kill -0 $standin 2>/dev/null || { cat "$out/standin.log"; echo "the stand-in servers did not start"; exit 1; }
# The runner runs from a copy beside the tests, so the program's files (schemes, logs) land in the build folder.
mkdir -p "$out/runner"
cp -r ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/. "$out/runner/"
runner="$out/runner/xunit.console.exe"
set +e
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" "$out/tests/IntelligentPlanning.Tests.dll" -noappdomain -noshadow "$@" | tee "$out/test-output.txt"
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out/test-output.txt" | tail -1)
# The runner's totals decide: Mono's Windows Forms may still fail in a finalizer after the last test, once the X
# display is gone, which changes the runner's exit code but no result.
[ -n "$summary" ] || { echo "the test run ended before the runner's totals (exit $rc)"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
[ $((failed + errors)) -eq 0 ]
