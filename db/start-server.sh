#!/usr/bin/env bash
# Starts the application server stand-in with a throwaway PostgreSQL database:
#   db/start-server.sh <folder> [path/to/RalvoRix.AppServer.exe]
# <folder> receives the cluster (or a pointer to it), the logs and the pid files;
# db/stop-server.sh <folder> stops both. Builds nothing: the server must be built first
# (dotnet build stubs/AppServer/RalvoRix.AppServer.csproj).
# Environment: RALVORIX_PGPORT (5433), RALVORIX_LISTEN (http://127.0.0.1:8080/app/), RALVORIX_ICE_PORT (10001).
set -euo pipefail

if [ "${1:-}" = "stop" ]; then shift; exec "$(dirname "$0")/stop-server.sh" "$@"; fi
[ $# -ge 1 ] || { echo "usage: $0 <folder> [RalvoRix.AppServer.exe]" >&2; exit 2; }

HERE="$(cd "$(dirname "$0")" && pwd)"
REPO="$(dirname "$HERE")"
mkdir -p "$1"
DIR="$(cd "$1" && pwd)"
PGPORT="${RALVORIX_PGPORT:-5433}"
LISTEN="${RALVORIX_LISTEN:-http://127.0.0.1:8080/app/}"
ICEPORT="${RALVORIX_ICE_PORT:-10001}"

EXE="${2:-}"
if [ -z "$EXE" ]; then
    for c in "$REPO"/stubs/AppServer/bin/Debug/RalvoRix.AppServer.exe "$REPO"/stubs/AppServer/bin/Release/RalvoRix.AppServer.exe; do
        [ -f "$c" ] && { EXE="$c"; break; }
    done
fi
[ -n "$EXE" ] && [ -f "$EXE" ] || { echo "RalvoRix.AppServer.exe not found; build stubs/AppServer first" >&2; exit 1; }
EXE="$(cd "$(dirname "$EXE")" && pwd)/$(basename "$EXE")"

PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)"
[ -x "$PGBIN/initdb" ] || { echo "PostgreSQL not found (apt-get install postgresql)" >&2; exit 1; }
command -v mono >/dev/null || { echo "mono not found (apt-get install mono-complete)" >&2; exit 1; }

# A previous run in this folder is stopped and thrown away.
"$HERE/stop-server.sh" "$DIR" >/dev/null 2>&1 || true

# As root the cluster belongs to the postgres user; it needs a folder that user can reach.
PGDIR="$DIR/pg"
rm -rf "$PGDIR"; mkdir -p "$PGDIR"
if [ "$(id -u)" = "0" ]; then
    AS_PG=(runuser -u postgres --)
    chown postgres "$PGDIR"
    if ! runuser -u postgres -- test -w "$PGDIR" 2>/dev/null; then
        rmdir "$PGDIR"; PGDIR="$(mktemp -d /tmp/ralvorix-pg.XXXXXX)"; chown postgres "$PGDIR"
    fi
else
    AS_PG=()
fi
echo "$PGDIR" > "$DIR/pgdir"
echo "$PGBIN" > "$DIR/pgbin"
ln -sfn "$PGDIR/postgres.log" "$DIR/postgres.log" 2>/dev/null || true
# Unix socket in the cluster folder unless its path is too long for a socket (clients use TCP).
SOCK="$PGDIR"; [ ${#SOCK} -gt 90 ] && SOCK="''"

"${AS_PG[@]}" "$PGBIN/initdb" -D "$PGDIR/data" -U postgres -A trust -E UTF8 --no-locale >"$DIR/initdb.log" 2>&1 \
    || { cat "$DIR/initdb.log" >&2; exit 1; }
"${AS_PG[@]}" "$PGBIN/pg_ctl" -D "$PGDIR/data" -l "$PGDIR/postgres.log" -w -t 60 \
    -o "-p $PGPORT -k $SOCK -c listen_addresses=127.0.0.1" start >/dev/null \
    || { cat "$PGDIR/postgres.log" >&2; exit 1; }

PSQL=("$PGBIN/psql" -X -q -h 127.0.0.1 -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1)
"${PSQL[@]}" -d postgres -c "create database ralvorix encoding 'UTF8' template template0"
"${PSQL[@]}" -d ralvorix -f "$HERE/schema.sql" >"$DIR/schema.log"
"${PSQL[@]}" -d ralvorix -f "$HERE/seed.sql" >"$DIR/seed.log"

# The server reads console commands from stdin; here it has none and just serves.
RALVORIX_LISTEN="$LISTEN" RALVORIX_ICE_PORT="$ICEPORT" \
RALVORIX_DB="Host=127.0.0.1;Port=$PGPORT;Database=ralvorix;Username=postgres" \
MONO_IOMAP=all nohup mono "$EXE" </dev/null >"$DIR/appserver.log" 2>&1 &
echo $! > "$DIR/appserver.pid"

# Wait until the HTTP listener answers.
HOSTPORT="${LISTEN#*://}"; HOSTPORT="${HOSTPORT%%/*}"
HOST="${HOSTPORT%%:*}"; PORT="${HOSTPORT##*:}"; [ "$PORT" = "$HOSTPORT" ] && PORT=80
PATHPART="/${LISTEN#*://*/}"
for _ in $(seq 1 120); do
    if ! kill -0 "$(cat "$DIR/appserver.pid")" 2>/dev/null; then
        echo "the application server stopped:" >&2; cat "$DIR/appserver.log" >&2; exit 1
    fi
    if { exec 3<>"/dev/tcp/$HOST/$PORT"; } 2>/dev/null; then
        printf 'GET %s HTTP/1.0\r\nHost: %s\r\n\r\n' "$PATHPART" "$HOSTPORT" >&3
        STATUS="$(head -n 1 <&3 || true)"; exec 3<&- 3>&-
        case "$STATUS" in HTTP/*\ 200*) echo "RalvoRix.AppServer: $LISTEN (database 127.0.0.1:$PGPORT/ralvorix, logs in $DIR)"; exit 0;; esac
    fi
    sleep 0.5
done
echo "the application server did not answer on $LISTEN" >&2; cat "$DIR/appserver.log" >&2; exit 1
