#!/usr/bin/env bash
# Builds the program and its tests, starts the services they need, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")/.."
bash scripts/services.sh
xvfb-run -a dotnet test tests/WinAppConfigAdmin.Tests
