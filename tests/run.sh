#!/bin/sh
# Builds the launcher and runs it under Mono with a registry of the test's own (a fresh HOME).
cd "$(dirname "$0")/.." || exit 1
dotnet build src -v q -nologo || exit 1
home=$(mktemp -d) passed=0 failed=0
key=$home/.mono/registry/CurrentUser/software/valve/steam
launch() { out=$(HOME=$home mono src/bin/Debug/net48/CrudeModStarter.exe "$@" </dev/null 2>&1); }
# check NAME LINES EXPECTED...: those lines of the last output, after the banner
check()
{
    name=$1 lines=$2; shift 2
    if [ "$(echo "$out" | sed -n "$lines")" = "$(printf '%s\n' "$@")" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name"; echo "$out"; fi
}

notFound="Could not find STEAM!
Please ensure that STEAM is installed.
Press any key to continue..."
launch
check "no Steam key" '4,$p' "$notFound"
mkdir -p "$key"
launch
check "no SteamExe value" '4,$p' "$notFound"

echo "<values><value name=\"SteamExe\" type=\"string\">$PWD/stubs/steam</value></values>" > "$key/values.xml"
launch -dev "a b\\"
check "launch" 4,8p "Starting Galtania..." "steam: [-applaunch]" "steam: [20570]" "steam: [-modname]" "steam: [Galtania]"
check "extra arguments" '9,$p' "steam: [-dev]" "steam: [a b\\]"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
