#!/bin/sh
# Starts the CRM stand-in (CRM API, accounts service, licence check, sales-inbox page) on
# https://127.0.0.1:PORT/ in the background, waits until it answers and prints its pid.
# Stop it with: kill PID. Its log: $XDG_CONFIG_HOME/crmserver.PORT.log. Usage: start.sh PORT
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=${1:-8443}
export XDG_CONFIG_HOME="${XDG_CONFIG_HOME:-$HOME/.config}"
if curl -ks -o /dev/null "https://127.0.0.1:$PORT/"; then
  echo "port $PORT is already in use" >&2
  exit 1
fi
"$HERE/cert.sh" "$PORT"
EXE="$HERE/bin/Debug/net48/CrmServer.exe"
[ -f "$EXE" ] || dotnet build "$HERE/CrmServer.csproj" -nologo -v q >/dev/null
mono "$EXE" "$PORT" >"$XDG_CONFIG_HOME/crmserver.$PORT.log" 2>&1 &
PID=$!
i=0
until curl -ks -o /dev/null "https://127.0.0.1:$PORT/crmwidget"; do
  i=$((i + 1))
  if [ $i -ge 150 ] || ! kill -0 $PID 2>/dev/null; then
    kill $PID 2>/dev/null || true
    echo "CRM stand-in did not start, see $XDG_CONFIG_HOME/crmserver.$PORT.log" >&2
    exit 1
  fi
  sleep 0.2
done
echo $PID
