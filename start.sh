#!/usr/bin/env bash
# Builds the program and the stand-in servers, starts the stand-ins on 127.0.0.1 (platform 18080,
# vendor 18081), points the program at the vendor stand-in and runs it with Mono under Xvfb.
# Extra arguments go to xvfb-run's screen, e.g. to keep a display for screenshots use DISPLAY yourself.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build -nologo -v q IntelligentPlanning.csproj -o build/app
dotnet build -nologo -v q stubs/StandIn/StandIn.csproj -o build/standin
mono build/standin/StandIn.exe --platform 18080 --vendor 18081 --data stubs/StandIn/data > build/standin.log 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
sleep 1
export INTELLIGENTPLANNING_VENDOR_URL=http://127.0.0.1:18081/
if [ -n "${DISPLAY:-}" ]; then
  mono build/app/IntelligentPlanning.exe "$@"
else
  xvfb-run -a -s "-screen 0 1600x1000x24" mono build/app/IntelligentPlanning.exe "$@"
fi
