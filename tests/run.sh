#!/bin/sh
# Tests of the launcher's two jobs; run after the build, from the project's root.
bin=src/bin/Debug/net48
pass=0 fail=0
check() { if [ "$2" = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }

# Launch: mmc.exe gets the quoted console file path as one argument, and COMPLUS_version.
dir="$(mktemp -d)/with space"
mkdir -p "$dir" && cp $bin/* "$dir"
out=$(PATH="$PWD/stubs:$PATH" mono "$dir/Launcher.exe")
[ "$out" = "mmc.exe: $dir\\$(grep -o '[^\\]*\.msc' src/Program.cs) COMPLUS_version=v4.0.30319" ]
check "launch: $out" $?

# Failed launch: with no mmc.exe on PATH the error dialog shows; Return closes it.
timeout 60 xvfb-run -a sh -c "mono $bin/Launcher.exe"' & pid=$!
  win=$(timeout 30 xdotool search --sync --onlyvisible --name . | head -n 1) &&
  xdotool windowfocus --sync "$win" key Return && wait $pid'
check "failed-launch dialog" $?

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
