#!/bin/bash
# Starts the program with its stand-ins: builds, starts the CRM stand-in server on loopback,
# points the add-in's AppConf at it (on a first run), then runs the host example.
# Usage: bash stubs/Host/run.sh [--version 12.0.0.0]
set -e
cd "$(dirname "$0")/../.."
export XDG_CONFIG_HOME="${XDG_CONFIG_HOME:-$PWD/.run-config}"
export CRM_PORT="${CRM_PORT:-8443}" MONO_IOMAP=all
dotnet build Evdeza.sln -nologo -v q >/dev/null
PID=$(bash stubs/CrmServer/start.sh "$CRM_PORT")
trap 'kill $PID 2>/dev/null' EXIT
CONF="$XDG_CONFIG_HOME/zohocrm_outlook/AppConf.xml"
if [ ! -f "$CONF" ]; then
    mkdir -p "$(dirname "$CONF")"
    echo "<?xml version=\"1.0\" encoding=\"utf-8\"?><zohocrm><crmurl>127.0.0.1:$CRM_PORT/crm</crmurl><iamurl>127.0.0.1:$CRM_PORT/accounts/</iamurl><crmsalesinboxurl>127.0.0.1:$CRM_PORT/crmwidget</crmsalesinboxurl><servicename>EvdezaCRM</servicename><culture>en-US</culture></zohocrm>" > "$CONF"
fi
mono stubs/Host/bin/Debug/net48/Host.exe "$@"
