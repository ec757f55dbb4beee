#!/usr/bin/env bash
# Installs what is missing, builds WirelessManager, and runs its tests or the program.
#   bash run.sh test    build, then run the xunit tests under Mono and Xvfb
#   bash run.sh start   build, then start WirelessManager.exe under Mono (Xvfb when there is no display)
set -eu
cd "$(dirname "$0")"
root=$(pwd)

install() {
  local need=()
  command -v mono >/dev/null || need+=(mono-devel)
  command -v xvfb-run >/dev/null || need+=(xvfb)
  command -v xauth >/dev/null || need+=(xauth)
  command -v gcc >/dev/null || need+=(gcc)
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
  fi
}

build() {
  dotnet build "$root/WirelessManager.csproj" -c Release -nologo -v q
}

export MONO_IOMAP=all

case "${1:-test}" in
  test)
    install
    dotnet build "$root/tests/WirelessManager.Tests/WirelessManager.Tests.csproj" -c Release -nologo -v q
    runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
    out="$root/tests/WirelessManager.Tests/bin/Release/net48"
    cd "$out"
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$out/WirelessManager.Tests.dll" -noappdomain -parallel none
    ;;
  start)
    install
    build
    cd "$root/bin/Release/net48"
    if [ -z "${DISPLAY:-}" ]; then
      exec xvfb-run -a -s "-screen 0 1280x1024x24" mono WirelessManager.exe
    fi
    exec mono WirelessManager.exe
    ;;
  *) echo "usage: bash run.sh [test|start]"; exit 2 ;;
esac
