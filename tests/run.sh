#!/usr/bin/env bash
# Builds the program and the tests, then runs every test under Mono inside Xvfb.
set -eu
cd "$(dirname "$0")"
dotnet build TimeMeasurementMan.Tests.csproj -nologo -v q
cd bin/Debug/net48
export XLSREPORT_SPOOL="${XLSREPORT_SPOOL:-$(mktemp -d)}"
set +e
xvfb-run -a mono xunit.console.exe TimeMeasurementMan.Tests.dll -parallel none -noshadow | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
awk '/Total: /{gsub(",","");for(i=1;i<=NF;i++){if($i=="Total:")t=$(i+1);if($i=="Failed:")f=$(i+1);if($i=="Errors:")e=$(i+1)}} END{if(t!="")print t-f-e " passed, " f+e " failed"}' /tmp/xunit.out
exit $rc
