#!/usr/bin/env bash
# Builds and starts the HR application. Without a desktop, run it as: xvfb-run -a ./start.sh
set -eu
cd "$(dirname "$0")"
dotnet build HR.Win/HR.Win.csproj -c Release -nologo -v q
export MONO_IOMAP=all
cd HR.Win/bin/Release/net48
exec mono HR.Win.exe
