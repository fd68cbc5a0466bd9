#!/bin/sh
# Builds the solution and runs the tests under Mono inside Xvfb; ends with the plain "N passed, N failed" line.
set -e
cd "$(dirname "$0")/.."
dotnet build OverLayPrintMacro.slnx -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" tests/bin/Debug/net48/OverLayPrintMacro.Tests.dll -noappdomain -parallel none "$@" | tee /tmp/xunit.out
rc=$?
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/xunit.out | tail -1 | {
	read total errors failed skipped
	echo "Result: $((total - failed - skipped)) passed, $((failed + errors)) failed, ${skipped:-0} skipped"
}
exit $rc
