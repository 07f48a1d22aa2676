#!/bin/bash
# Installs what the machine lacks (Debian's Mono with Windows Forms, Xvfb), builds the plug-in, its
# library, the stand-ins and the example, and runs the tests under Mono in Xvfb.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth gcc"
if ! dpkg -s $packages > /dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

mkdir -p stubs/user32/bin
gcc -Wall -shared -fPIC -o stubs/user32/bin/libuser32.so stubs/user32/user32.c
ln -sf libuser32.so stubs/user32/bin/libkernel32.so

for project in tests/Tests.csproj stubs/Host/Host.csproj examples/ArrayUtilExample/ArrayUtilExample.csproj; do
	dotnet build -nologo -v quiet "$project"
done

export LD_LIBRARY_PATH="$PWD/stubs/user32/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
timeout 600 xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll
