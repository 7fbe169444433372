#!/bin/bash
# Installs what the build, the program and the tests need, builds, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
need=""
for p in mono-devel libgdiplus xvfb xauth xdg-utils fonts-wqy-zenhei imagemagick; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build tests -o tests/out -v q -nologo
MONO_IOMAP=all xvfb-run -a mono "$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe)" tests/out/PigPaling.Tests.dll -noshadow -parallel none
