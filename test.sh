#!/bin/bash
# Builds ZenneLin and its tests and runs them under Mono and Xvfb. Installs what it needs with apt-get.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v gcc >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth libgdiplus ca-certificates-mono openssl gcc >/dev/null
fi
dotnet build tests/ZenneLin.Tests.csproj -c Release -nologo -v q
# Mono keeps HKCU under $HOME/.mono/registry: a temporary HOME keeps the user's settings untouched.
testhome="$(mktemp -d)"
export HOME="$testhome" MONO_REGISTRY_PATH="$testhome/.mono/registry" MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"
export ZENNELIN_BROWSER_LOG="$testhome/browser.log"
set +e
xvfb-run -a mono tests/bin/Release/net48/xunit.console.exe tests/bin/Release/net48/ZenneLin.Tests.dll -parallel none -noshadow -appdomains denied -xml tests/bin/results.xml "$@"
status=$?
rm -rf "$testhome"
exit $status
