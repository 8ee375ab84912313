#!/usr/bin/env bash
# Sets up the database, starts the MES stand-in and runs the back end on the URL of src/appsettings.json.
set -euo pipefail
cd "$(dirname "$0")"
bash setup-db.sh
mes=$(bash start-mes-stub.sh)
trap '[ -z "$mes" ] || kill $mes' EXIT
dotnet run --project src
