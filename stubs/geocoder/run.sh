#!/usr/bin/env bash
# Starts the geocoder stand-in (stubs/geocoder, in place of the Yahoo and Google geocoding
# services) on a free local port with an address table, and runs shapeMove pointed at it.
#   bash stubs/geocoder/run.sh [address.csv]    (default: stubs/geocoder/sample/address.csv)
set -euo pipefail
root=$(cd "$(dirname "$0")/../.." && pwd)
table=$(realpath "${1:-$root/stubs/geocoder/sample/address.csv}")
dotnet build "$root/shapeMove.sln" -nologo -v q >/dev/null

# 使われていないローカルのポートを選ぶ
while :; do
    port=$((20000 + RANDOM % 40000))
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null || break
done
mono "$root/stubs/geocoder/bin/Debug/net48/geocoder.exe" "$port" "$table" &
server=$!
work=$(mktemp -d)
trap 'kill $server 2>/dev/null; rm -rf "$work"' EXIT

# shapeMove の写しを作り、その設定の接続先だけをこのマシンの代役に向ける
cp -r "$root/shapeMove/bin/Debug/net48/." "$work/"
sed -i -e "s#https://map.yahooapis.jp#http://127.0.0.1:$port#" \
       -e "s#https://maps.googleapis.com#http://127.0.0.1:$port#" "$work/shapeMove.exe.config"
if [ -n "${DISPLAY:-}" ]; then
    mono "$work/shapeMove.exe"
else
    xvfb-run -a mono "$work/shapeMove.exe"
fi
