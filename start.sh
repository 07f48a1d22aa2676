#!/bin/bash
# Starts the host stand-in on the plug-in: ./start.sh import [FOLDER] | ./start.sh output DOCUMENT [ID=VALUE ...]
here="$(cd "$(dirname "$0")" && pwd)"
export LD_LIBRARY_PATH="$here/stubs/user32/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
exec mono "$here/stubs/Host/bin/Debug/net48/Host.exe" "$@"
