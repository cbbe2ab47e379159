#!/usr/bin/env bash
# Starts the stand-ins of stubs/ (unless they already run), then the program as its users run it: ./start.sh USER PASS
set -u
cd "$(dirname "$0")"
dotnet build CyleDor.csproj -c Debug -nologo -v q || exit 1
if ! (exec 3<>/dev/tcp/127.0.0.1/8888) 2>/dev/null; then
  python3 stubs/server.py > /tmp/cyledor-stubs.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/8888) 2>/dev/null && break; sleep 0.2; done
fi
cd bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  http_proxy=http://127.0.0.1:8888 MONO_IOMAP=all mono CyleDor.exe "$@"
else
  http_proxy=http://127.0.0.1:8888 MONO_IOMAP=all xvfb-run -a -s "-screen 0 1366x900x24" mono CyleDor.exe "$@"
fi
