#!/usr/bin/env bash
# Runs the example against the stand-in for the reporting API (stubs/ReportApi): starts the
# stand-in on http://127.0.0.1:5080, waits until it answers, runs the example with this script's
# arguments (SITE START-DATE END-DATE), then stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/ReportApi -nologo -v q > /dev/null
dotnet build example -nologo -v q > /dev/null
dotnet stubs/ReportApi/bin/Debug/net10.0/ReportApi.dll --urls http://127.0.0.1:5080 > /dev/null 2>&1 &
stub=$!
trap 'kill $stub' EXIT
for i in $(seq 1 100); do
    (echo > /dev/tcp/127.0.0.1/5080) 2> /dev/null && break
    sleep 0.2
done
dotnet example/bin/Debug/net10.0/Example.dll "$@"
