#!/bin/sh
# Builds the solution and runs the tests under Mono inside Xvfb; ends with the plain "N passed, N failed" line.
set -e
cd "$(dirname "$0")/.."
dotnet build OverLayPrintMacro.slnx -nologo -v q
runner=$(ls ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=$(mktemp)
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" tests/bin/Debug/net48/OverLayPrintMacro.Tests.dll -noappdomain -parallel none "$@" > "$out" 2>&1 || true
cat "$out"
set -- $(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | tail -1)
[ $# -eq 4 ] || { echo "Result: 0 passed, 1 failed (the runner did not finish)"; exit 1; }
echo "Result: $(($1 - $3 - $4)) passed, $(($2 + $3)) failed, $4 skipped"
[ $(($2 + $3)) -eq 0 ] && [ "$1" -gt 0 ]
