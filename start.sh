#!/bin/bash
# Starts ZenneLin under Mono with the stand-ins of stubs/ (under Xvfb unless DISPLAY is set), with the local
# replacement server (stubs/setup.sh) running until the program ends.
cd "$(dirname "$0")"
[ -f bin/Release/net48/ZenneLin.exe ] || dotnet build ZenneLin.csproj -c Release -nologo -v q || exit 1
stubs/setup.sh || exit 1
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH" LD_PRELOAD="$PWD/stubs/native/bin/libzennelinurl.so"
if [ -z "$DISPLAY" ]; then xvfb-run -a mono bin/Release/net48/ZenneLin.exe "$@"; else mono bin/Release/net48/ZenneLin.exe "$@"; fi
status=$?
stubs/setup.sh stop
exit $status
