#!/usr/bin/env bash
# Builds everything and runs the tests under Mono, with Xvfb as the display.
set -uo pipefail
cd "$(dirname "$0")/.."
bash build.sh || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x800x24" mono "$runner" tests/Alderex.Tests/bin/Debug/net48/Alderex.Tests.dll -parallel none -noshadow > tests/last-run.txt 2>&1
status=$?
cat tests/last-run.txt
total=$(grep -oE "Total: [0-9]+" tests/last-run.txt | tail -1 | grep -oE "[0-9]+")
failed=$(grep -oE "Failed: [0-9]+" tests/last-run.txt | tail -1 | grep -oE "[0-9]+")
echo "$(( ${total:-0} - ${failed:-0} )) passed, ${failed:-0} failed" | tee tests/last-run.summary
[ "$status" -eq 0 ] && [ -n "$total" ]
