#!/usr/bin/env bash
# Installs what is missing (Mono with its WinForms library, Xvfb), builds the program, the instrument stand-in and the
# tests, and runs the tests under Xvfb with the xunit console runner. The last line reads "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -d /usr/lib/mono/gac/System.Windows.Forms ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-runtime mono-devel libmono-system-windows-forms4.0-cil \
        libgdiplus fonts-dejavu-core xvfb xauth
fi
dotnet build stubs/Instrument/Instrument.csproj
dotnet build tests/sollavex.Tests.csproj
cd tests/bin/Debug/net48
set +e
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe sollavex.Tests.dll -noappdomain -parallel none -verbose | tee /tmp/sollavex-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' /tmp/sollavex-tests.log | tail -1 || true)
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit "$status"
