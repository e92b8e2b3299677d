#!/usr/bin/env bash
# Builds everything and runs the tests (xunit console runner under Mono and Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Ponto.sln -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" out/Tests.dll -noshadow | tee out/tests.log
status=${PIPESTATUS[0]}
set -e
total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' out/tests.log | tail -1)
read -r t e f <<<"${total:-0 0 0}"
echo "$((t - e - f)) passed, $((e + f)) failed"
exit "$status"
