#!/usr/bin/env bash
# Builds both programs and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
rm -f test-output.log
dotnet build TTR.slnx -c Release
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# The stand-ins for the VB runtime and Windows Explorer (README)
export MONO_PATH="$PWD/stubs/VisualBasic/bin/Release/net48" PATH="$PWD/stubs:$PATH"
status=0
for tests in tests/*/bin/Release/net48/*.Tests.dll; do
    timeout 900 xvfb-run -a mono "$runner" "$tests" -noappdomain | tee -a test-output.log || status=1
done
awk '/Total:/ { gsub(",", ""); t += $3; e += $5; f += $7; s += $9 } END { print t - e - f - s " passed, " e + f " failed, " s " skipped" }' test-output.log
rm -f test-output.log
exit $status
