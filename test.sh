#!/usr/bin/env bash
# Builds the solution and runs every test assembly under tests/ with xunit's console runner on
# Mono, under Xvfb when there is no display. Ends with the line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Compras.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp -d)
assemblies=$(ls tests/*/bin/Debug/net48/*.Tests.dll)
display=""
[ -n "${DISPLAY:-}" ] || display="xvfb-run -a"
status=0
MONO_IOMAP=all timeout 1800 $display mono "$runner" $assemblies -nologo -noshadow -parallel none -xml "$results/results.xml" || status=$?
python3 - "$results/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
assemblies = ET.parse(sys.argv[1]).getroot().findall("assembly")
passed = sum(int(a.get("passed", 0)) for a in assemblies)
failed = sum(int(a.get("failed", 0)) + int(a.get("errors", 0)) for a in assemblies)
print(f"{passed} passed, {failed} failed")
PY
exit $status
