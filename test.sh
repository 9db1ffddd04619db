#!/usr/bin/env bash
# Builds KWICFinder4 and its tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/KWICFinder4.Tests/KWICFinder4.Tests.csproj -c Release -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log="$(mktemp)"
# The tests' settings, layout and history go to a home of their own.
export HOME="$(mktemp -d)" MONO_IOMAP=all
status=0
timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/KWICFinder4.Tests/bin/Release/net48/KWICFinder4.Tests.dll \
    -noappdomain -parallel none "$@" | tee "$log" || status=$?
# The closing line in the plain form: passed = total less failed, errors and skipped.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit $status
