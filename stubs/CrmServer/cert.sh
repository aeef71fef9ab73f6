#!/bin/sh
# Stand-in for the CRM server's certificate: makes a self-signed certificate for the CRM stand-in
# at run time where Mono's HttpListener looks for it ($XDG_CONFIG_HOME/.mono/httplistener/PORT.cer
# and .pvk) and makes Mono clients with the same XDG_CONFIG_HOME trust it. Usage: cert.sh PORT
set -e
PORT=${1:-8443}
export XDG_CONFIG_HOME="${XDG_CONFIG_HOME:-$HOME/.config}"
DIR="$XDG_CONFIG_HOME/.mono/httplistener"
mkdir -p "$DIR"
cd "$DIR"
if [ ! -f "$PORT.cer" ] || [ ! -f "$PORT.pvk" ]; then
  makecert -r -eku 1.3.6.1.5.5.7.3.1 -n "CN=127.0.0.1, OU=CRM stand-in $PORT" -sv "$PORT.pvk" "$PORT.cer" >/dev/null
fi
openssl x509 -inform DER -in "$PORT.cer" -out "$PORT.pem"
cert-sync --quiet --user "$PORT.pem" >/dev/null
