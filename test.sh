#!/usr/bin/env bash
# Builds everything and runs all tests; the last line reads "N passed, N failed".
set -eu
cd "$(dirname "$0")"
dotnet build HR.sln -c Release -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
results=tests/HR.Tests/bin/Release/net48/results.xml
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/HR.Tests/bin/Release/net48/HR.Tests.dll -noshadow -parallel none -xml "$results" || true
python3 - "$results" <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = 0
for a in ET.parse(sys.argv[1]).getroot().iter("assembly"):
    passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
