#!/usr/bin/env bash
# ./run.sh       installs what is missing, starts PostgreSQL, the mail stand-in and the site at http://127.0.0.1:8080/
# ./run.sh test  the same, then runs the tests against the site, stops it all and exits with their status
set -e
cd "$(dirname "$0")"
root=$PWD
run=$root/.run

missing=""
for p in mono-complete mono-fastcgi-server4 nginx postgresql python3-aiosmtpd; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

pids=()
stop() {
    for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
    wait 2>/dev/null || true
    [ -z "$pg_started" ] || pg_ctlcluster 15 main stop
}
trap stop EXIT

mkdir -p "$run/mail/cur" "$run/mail/new" "$run/mail/tmp" "$run/nginx/tmp"

pg_started=""
if ! pg_ctlcluster 15 main status >/dev/null 2>&1; then
    pg_ctlcluster 15 main start
    pg_started=1
fi
sql() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='fashion'")" = 1 ] || sql "CREATE ROLE fashion LOGIN PASSWORD 'fashion'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='fashion'")" = 1 ] || sql "CREATE DATABASE fashion OWNER fashion"
PGPASSWORD=fashion psql -q -h 127.0.0.1 -U fashion -d fashion -v ON_ERROR_STOP=1 -f src/App_Data/fashion.sql

dotnet build src

/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$run/mail" & pids+=($!)
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 & pids+=($!)
nginx -p "$run/nginx/" -c "$root/nginx.conf" & pids+=($!)

for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && break
    sleep 1
done
echo "The site is at http://127.0.0.1:8080/"

if [ "$1" = test ]; then
    SITE_URL=http://127.0.0.1:8080/ MAILDIR="$run/mail" dotnet test tests
    exit
fi
wait
