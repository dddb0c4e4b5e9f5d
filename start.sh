#!/bin/bash
# Starts ZenneLin under Mono with the stand-ins of stubs/ (under Xvfb unless DISPLAY is set).
cd "$(dirname "$0")"
[ -f bin/Release/net48/ZenneLin.exe ] || dotnet build ZenneLin.csproj -c Release -nologo -v q || exit 1
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono bin/Release/net48/ZenneLin.exe "$@"; fi
exec mono bin/Release/net48/ZenneLin.exe "$@"
