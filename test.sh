#!/bin/bash
# Builds every part and runs every test project; closes on "N passed, N failed".
set -e
cd "$(dirname "$0")"
dotnet build FieldFoxStartup.slnx -v q -nologo
runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net48/xunit.console.exe | tail -1)
passed=0; failed=0; status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  [ -f "$dll" ] || continue
  xml=$(mktemp)
  xvfb-run -a mono "$runner" "$dll" -xml "$xml" -parallel none -noshadow || status=1
  p=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9); f=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0})); rm -f "$xml"
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && exit $status
exit 1
