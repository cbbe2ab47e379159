#!/usr/bin/env bash
# Builds the program and its tests, starts the stand-ins of stubs/, runs the tests under Mono and Xvfb, stops the stand-ins.
set -u
cd "$(dirname "$0")/.."
dotnet build tests/CyleDor.Tests -c Debug -nologo -v q || exit 1
started=""
if ! (exec 3<>/dev/tcp/127.0.0.1/8888) 2>/dev/null; then
  python3 stubs/server.py > /tmp/cyledor-stubs.log 2>&1 &
  started=$!
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/8888) 2>/dev/null && break; sleep 0.2; done
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
http_proxy=http://127.0.0.1:8888 MONO_IOMAP=all xvfb-run -a mono "$runner" tests/CyleDor.Tests/bin/Debug/net48/CyleDor.Tests.dll -noshadow "$@" | tee /tmp/cyledor-tests.log
rc=${PIPESTATUS[0]}
[ -n "$started" ] && kill "$started"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/cyledor-tests.log | tail -1 |
  while read t e f s; do echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; done
exit $rc
