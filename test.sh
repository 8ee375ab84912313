#!/usr/bin/env bash
# Sets up the database, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
bash setup-db.sh
dotnet test tests/RaldaDex.Tests
