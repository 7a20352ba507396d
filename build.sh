#!/usr/bin/env bash
# Builds every part and runs or starts it under Mono (see README.md).
#   ./build.sh test       build, then run the tests (what .ci/run calls)
#   ./build.sh updater    build, then start Updater.exe mt from run/app
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export APPDATA="${APPDATA:-$PWD/run/appdata}"
BIN=bin/Debug/net48

build() {
    dotnet build VelriLia.slnx -nologo -v q -clp:ErrorsOnly
    mkdir -p run/app "$APPDATA"
    cp -r 002_Updater/$BIN/. run/app/
}

# On a display when there is one, else on a virtual one.
gui() {
    if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x900x24" "$@"; fi
}

case "${1:-test}" in
    test)
        build
        # The runner runs from a copy, so the config files the tests write stay in the build folder.
        cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/$BIN/
        xvfb-run -a mono tests/$BIN/xunit.console.exe tests/$BIN/Tests.dll
        ;;
    updater)
        build
        cd run/app && gui mono Updater.exe mt
        ;;
    *)
        echo "usage: $0 [test|updater]"; exit 2
        ;;
esac
