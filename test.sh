#!/usr/bin/env bash
# Sets up the database, starts the MES stand-in, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
bash setup-db.sh
mes=$(bash start-mes-stub.sh)
trap '[ -z "$mes" ] || kill $mes' EXIT
dotnet test tests/RaldaDex.Tests
