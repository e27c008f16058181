#!/usr/bin/env bash
# Builds and starts the program with what it needs (RabbitMQ and the SQL Server stand-in);
# under xvfb-run where there is no display.
set -e
cd "$(dirname "$0")/.."
dotnet build src/WinAppConfigAdmin.csproj -v q -nologo
bash scripts/services.sh
cd src/bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono WinAppConfigAdmin.exe; else exec xvfb-run -a mono WinAppConfigAdmin.exe; fi
