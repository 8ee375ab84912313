#!/usr/bin/env bash
# Builds and starts the MES stand-in (stubs/MesStub) in the background on 127.0.0.1:9200, unless
# something answers there already; prints its process id, or nothing. Its output: stubs/MesStub/bin/mes.log.
set -euo pipefail
cd "$(dirname "$0")"
(echo > /dev/tcp/127.0.0.1/9200) 2>/dev/null && exit 0
dotnet build stubs/MesStub -nologo -v q >&2
dotnet stubs/MesStub/bin/Debug/net10.0/MesStub.dll > stubs/MesStub/bin/mes.log 2>&1 &
echo $!
for _ in $(seq 30); do (echo > /dev/tcp/127.0.0.1/9200) 2>/dev/null && exit 0; sleep 1; done
echo "the MES stand-in did not start" >&2; exit 1
