#!/usr/bin/env bash
# Builds every part and runs all tests under Mono; prints the totals as "N passed, N failed".
set -eu
cd "$(dirname "$0")"
dotnet build FontClient.slnx -c Release -nologo -v q -clp:ErrorsOnly
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
export MONO_IOMAP=all
rm -f tests/bin/results.xml
set +e
mono "$runner/xunit.console.exe" tests/bin/Release/Tests.dll -noshadow -xml tests/bin/results.xml
rc=$?
set -e
a=$(grep -o '<assembly [^>]*>' tests/bin/results.xml)
n() { echo "$a" | grep -o " $1=\"[0-9]*\"" | grep -o '[0-9]*'; }
echo "$(n passed) passed, $(( $(n failed) + $(n errors) )) failed"
exit $rc
