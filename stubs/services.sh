#!/usr/bin/env bash
# Runs CMD... against the stand-in servers (RegistryService): builds and starts it as an HTTPS proxy on a
# copy of the data folder (REGISTRY_DATA, else RegistryService/data), exports HTTPS_PROXY, https_proxy,
# SSL_CERT_FILE and REGISTRY_DATA (the copy, which tests may change), runs CMD, stops the service and
# exits with CMD's status.
# Usage: stubs/services.sh CMD [ARGS...]
set -e
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
service="$here/RegistryService"

if ! log="$(dotnet build "$service/RegistryService.csproj" -c Release -nologo -v q 2>&1)"; then
    echo "$log" >&2
    exit 1
fi

tmp="$(mktemp -d)"
cp -R "${REGISTRY_DATA:-$service/data}" "$tmp/data"
# The port file exists before the service starts, so that reading it cannot come first.
: >"$tmp/port"
dotnet "$service/bin/Release/net10.0/RegistryService.dll" "$tmp/data" "$tmp/ca.pem" >"$tmp/port" &
pid=$!
trap 'kill $pid 2>/dev/null || true; wait $pid 2>/dev/null || true; rm -rf "$tmp"' EXIT
trap 'exit 130' INT TERM

port=""
for _ in $(seq 300); do
    port="$(sed -n 's/^PORT \([0-9][0-9]*\)$/\1/p' "$tmp/port")"
    [ -n "$port" ] && break
    kill -0 $pid 2>/dev/null || { echo "RegistryService did not start" >&2; exit 1; }
    sleep 0.1
done
[ -n "$port" ] || { echo "RegistryService gave no port" >&2; exit 1; }

export HTTPS_PROXY="http://127.0.0.1:$port" https_proxy="http://127.0.0.1:$port"
export SSL_CERT_FILE="$tmp/ca.pem" REGISTRY_DATA="$tmp/data"
set +e
"$@"
status=$?
exit $status
