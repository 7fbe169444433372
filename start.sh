#!/bin/bash
# Builds the program and starts it for the department given as the first argument.
set -e
cd "$(dirname "$0")"
dotnet build src -o out -v q -nologo >/dev/null
MONO_IOMAP=all exec mono out/PigPaling.exe "$@"
