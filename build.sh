#!/usr/bin/env bash
# Builds every project of GARDETOR.sln and runs the tests under Mono.
# Writes the xunit results to TestResults/xunit.xml; exits non-zero on a build error or a failed test.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GARDETOR.sln -nologo -v q -clp:ErrorsOnly
mkdir -p TestResults
runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}" -path '*xunit.runner.console/2.9.3/tools/net48/xunit.console.exe' | head -1)"
tests=tests/GARDETOR.Tests/bin/Debug/net48/GARDETOR.Tests.dll
if command -v xvfb-run >/dev/null; then
  xvfb-run -a mono "$runner" "$tests" -xml TestResults/xunit.xml -noappdomain
else
  mono "$runner" "$tests" -xml TestResults/xunit.xml -noappdomain
fi
