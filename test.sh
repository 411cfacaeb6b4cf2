#!/usr/bin/env bash
# Builds every part and runs all tests under Mono; ends with a line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build PrireMex.slnx -c Release -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
xvfb_pid=
if [ -z "${DISPLAY:-}" ]; then
  n=87; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  export DISPLAY=:$n
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 & xvfb_pid=$!
  # A busy machine starts it slowly: wait for its socket (a form made before it is there fails for the whole run).
  for i in $(seq 100); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.2; done
fi
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# The program saves its settings under $HOME: the tests get a home of their own.
test_home=$(mktemp -d)
passed=0; failed=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
  run() { HOME=$test_home mono "$runner" "$dll" -parallel none 2>&1 | grep -v '^SendMessage ('; }
  out=$(run); echo "$out"
  # Mono's drawing library now and then crashes the runner itself (SIGSEGV): run that assembly once more.
  if echo "$out" | grep -q 'Native Crash Reporting'; then out=$(run); echo "$out"; fi
  line=$(echo "$out" | grep -E 'Total: [0-9]+' | tail -1)
  if [ -z "$line" ]; then failed=$((failed + 1)); continue; fi
  num() { echo "$line" | grep -oE "$1: [0-9]+" | grep -oE '[0-9]+' || echo 0; }
  t=$(num Total); e=$(num Errors); f=$(num Failed); s=$(num Skipped)
  passed=$((passed + t - f - s)); failed=$((failed + f + e))
done
[ -n "$xvfb_pid" ] && kill "$xvfb_pid"
rm -rf "$test_home"
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
