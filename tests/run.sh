#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build DupFinder.Tests.csproj -c Debug -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe | head -n 1)
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" bin/Debug/net48/DupFinder.Tests.dll -noshadow -parallel none "$@" | tee /tmp/xunit-out.$$
code=${PIPESTATUS[0]}
set -e
summary=$(grep -E '^\s*DupFinder.Tests\s+Total:' /tmp/xunit-out.$$ | tail -n 1)
rm -f /tmp/xunit-out.$$
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
[ -n "$total" ] || { echo "no test summary"; exit 1; }
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$code"
