#!/usr/bin/env bash
# Builds Alderex.exe, the stand-ins in stubs/ and the tests, and puts libuser32.so beside Alderex.exe.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Alderex.Tests/Alderex.Tests.csproj -nologo -v q
gcc -shared -fPIC -o src/bin/Debug/net48/libuser32.so stubs/user32/user32.c
cp src/bin/Debug/net48/libuser32.so tests/Alderex.Tests/bin/Debug/net48/
