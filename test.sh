#!/usr/bin/env bash
# Builds, starts the site and MariaDB (start.sh), then runs the tests against them.
set -e
cd "$(dirname "$0")"
./start.sh
dotnet test CarGallery.sln --no-build
