#!/bin/sh
# Builds everything, starts the services, runs the tests and stops the services.
set -e
cd "$(dirname "$0")"
dotnet build Security.slnx
trap "./services.sh stop" EXIT
./services.sh start
dotnet test tests --no-build
