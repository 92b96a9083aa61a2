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
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/net48/ZenteVan.Tests.dll -noshadow -parallel none "$@" | tee "$HOME/tests.log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$HOME/tests.log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
