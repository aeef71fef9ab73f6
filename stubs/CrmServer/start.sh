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
EXE="$HERE/bin/Debug/net48/CrmServer.exe"
[ -f "$EXE" ] || dotnet build "$HERE/CrmServer.csproj" -nologo -v q >/dev/null
# Now and then Mono's makecert makes a key that its TLS cannot use (the handshake is reset):
# such a certificate is made anew.
for attempt in 1 2 3; do
  "$HERE/cert.sh" "$PORT"
  mono "$EXE" "$PORT" >"$XDG_CONFIG_HOME/crmserver.$PORT.log" 2>&1 &
  PID=$!
  i=0
  until curl -ks -o /dev/null "https://127.0.0.1:$PORT/crmwidget"; do
    i=$((i + 1))
    if [ $i -ge 50 ] || ! kill -0 $PID 2>/dev/null; then
      kill $PID 2>/dev/null || true
      rm -f "$XDG_CONFIG_HOME/.mono/httplistener/$PORT.cer" "$XDG_CONFIG_HOME/.mono/httplistener/$PORT.pvk"
      PID=
      break
    fi
    sleep 0.2
  done
  [ -n "$PID" ] && { echo $PID; exit 0; }
done
echo "CRM stand-in did not start, see $XDG_CONFIG_HOME/crmserver.$PORT.log" >&2
exit 1
