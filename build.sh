#!/usr/bin/env bash
# Builds every part and runs or starts it under Mono (see README.md).
#   ./build.sh test       build, then run the tests (what .ci/run calls)
#   ./build.sh start      build, then start the stand-in terminal in run/mt and VelriLia.exe
#   ./build.sh updater    build, then start Updater.exe mt from run/app
#   ./build.sh feedback   build, then start the feedback form example (mails to 127.0.0.1:2525)
#   ./build.sh updateserver [version]   build, then run the stand-in update server on 127.0.0.1:8765
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export APPDATA="${APPDATA:-$PWD/run/appdata}"
BIN=bin/Debug/net48

build() {
    dotnet build VelriLia.slnx -nologo -v q -clp:ErrorsOnly
    mkdir -p run/app "$APPDATA"
    # The programs' own config files are kept once there: they hold what the programs saved.
    for part in ForexSpeedUp Updater; do
        cp -n $part/$BIN/*.exe.config run/app/
        cp -r $(ls -d $part/$BIN/* | grep -v '\.exe\.config$') run/app/
    done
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
        # The register form's registry writes go to the tests' own folder, not to Mono's machine-wide one.
        MONO_REGISTRY_PATH="$PWD/tests/$BIN/registry" xvfb-run -a mono tests/$BIN/xunit.console.exe tests/$BIN/Tests.dll -parallel none
        ;;
    start)
        build
        # A terminal folder made from the stand-in: terminal.exe, and quotes.txt to edit.
        mkdir -p run/mt
        cp stubs/Terminal/$BIN/terminal.exe run/mt/
        cp -n stubs/Terminal/quotes.txt run/mt/
        (cd run/mt && exec mono terminal.exe > terminal.log 2>&1) &
        trap "kill $! 2>/dev/null" EXIT
        cd run/app && gui mono VelriLia.exe
        ;;
    updater)
        build
        cd run/app && gui mono Updater.exe mt
        ;;
    feedback)
        build
        cd CommonLibUI/example/$BIN && gui mono FeedbackExample.exe
        ;;
    updateserver)
        build
        # Says the given version (default 2.2.0.0) is the latest; its package carries the built VelriLia.exe.
        mkdir -p run/upgrade
        cp ForexSpeedUp/$BIN/VelriLia.exe run/upgrade/
        exec mono stubs/UpdateServer/$BIN/UpdateServer.exe --latest "${2:-2.2.0.0}" --package stubs/UpgradePackage/$BIN/VelriLia_Upgrade.exe \
            --files run/upgrade --host 127.0.0.1 --port 8765
        ;;
    *)
        echo "usage: $0 [test|start|updater|feedback|updateserver [version]]"; exit 2
        ;;
esac
