#!/usr/bin/env bash
# Builds everything (add-in, stand-ins, host, tests) and runs the xunit tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -v q -nologo
dotnet build tests/ZenteVan.Tests.csproj -v q -nologo
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export HOME="$(mktemp -d)"   # Mono's registry and the add-in's saved user stay out of the real home
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"   # explorer.exe stand-in
if [ -z "$DISPLAY" ]; then   # a virtual X display for Windows Forms
  n=90; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 & xvfb=$!
  trap 'kill $xvfb 2>/dev/null' EXIT
  for i in $(seq 100); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
  export DISPLAY=:$n
fi
set +e
mono "$runner" tests/bin/Debug/net48/ZenteVan.Tests.dll -noshadow -parallel none "$@" | tee "$HOME/tests.log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$HOME/tests.log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
