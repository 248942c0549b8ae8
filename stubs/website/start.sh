#!/usr/bin/env bash
# Starts the stand-in for the vendor's web site (server.py); "start.sh stop" stops it. Needs root:
# the two host names the program uses are pointed at 127.0.0.1 in /etc/hosts, and a self-signed
# certificate for them is made once and trusted by Mono. Its files and requests.log are in
# $WEB_STANDIN_DIR (default /tmp/web-standin).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dir=${WEB_STANDIN_DIR:-/tmp/web-standin}
mkdir -p "$dir"
if [ -f "$dir/pid" ]; then
  kill "$(cat "$dir/pid")" 2>/dev/null || true
  rm -f "$dir/pid"
fi
[ "${1:-}" = stop ] && exit 0

# The host names are those of the program's redirect link: its domain under www. and dev.
domain=$(sed -n 's/.*REDIRECT_URL = "\.\([^/]*\)\/.*/\1/p' "$here/../../BelvoVex/UrlGenerator.cs")
grep -q "^127.0.0.1 www.$domain dev.$domain\$" /etc/hosts || echo "127.0.0.1 www.$domain dev.$domain" >> /etc/hosts

if [ ! -f "$dir/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=www.$domain" \
    -addext "subjectAltName=DNS:www.$domain,DNS:dev.$domain" \
    -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
  cert-sync --user "$dir/cert.pem" >/dev/null
fi

nohup python3 "$here/server.py" "$dir" >"$dir/server.out" 2>&1 &
echo $! > "$dir/pid"
for _ in $(seq 50); do
  (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && exit 0
  sleep 0.1
done
echo "web stand-in did not start: $(cat "$dir/server.out")" >&2
exit 1
