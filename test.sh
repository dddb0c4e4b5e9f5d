#!/bin/bash
# Builds ZenneLin and its tests and runs them under Mono and Xvfb, with the local replacement server
# (stubs/setup.sh) running. Installs what it needs with apt-get.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v gcc >/dev/null \
    || ! command -v openssl >/dev/null || ! command -v curl >/dev/null || ! command -v cert-sync >/dev/null || [ ! -f /usr/include/X11/Xlib.h ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth libgdiplus ca-certificates-mono openssl curl gcc libx11-dev >/dev/null
fi
dotnet build tests/ZenneLin.Tests.csproj -c Release -nologo -v q
stubs/setup.sh
# Mono keeps HKCU under $HOME/.mono/registry: a temporary HOME keeps the user's settings untouched.
testhome="$(mktemp -d)"
mkdir -p "$testhome/Downloads"
export HOME="$testhome" MONO_REGISTRY_PATH="$testhome/.mono/registry" MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH" LD_PRELOAD="$PWD/stubs/native/bin/libzennelinurl.so"
export ZENNELIN_BROWSER_LOG="$testhome/browser.log"
set +e
xvfb-run -a mono tests/bin/Release/net48/xunit.console.exe tests/bin/Release/net48/ZenneLin.Tests.exe -parallel none -noshadow -appdomains denied -xml tests/bin/results.xml "$@"
status=$?
stubs/setup.sh stop
rm -rf "$testhome"
exit $status
