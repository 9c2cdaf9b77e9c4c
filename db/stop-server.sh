#!/usr/bin/env bash
# Stops what db/start-server.sh <folder> started: the application server stand-in and the
# throwaway PostgreSQL cluster.
[ $# -ge 1 ] || { echo "usage: $0 <folder>" >&2; exit 2; }
DIR="$1"
if [ -f "$DIR/appserver.pid" ]; then
    PID="$(cat "$DIR/appserver.pid")"
    if kill "$PID" 2>/dev/null; then
        for _ in $(seq 1 20); do kill -0 "$PID" 2>/dev/null || break; sleep 0.25; done
        kill -9 "$PID" 2>/dev/null || true
    fi
    rm -f "$DIR/appserver.pid"
fi
if [ -f "$DIR/pgdir" ] && [ -f "$DIR/pgbin" ]; then
    PGDIR="$(cat "$DIR/pgdir")"; PGBIN="$(cat "$DIR/pgbin")"
    if [ -f "$PGDIR/data/postmaster.pid" ]; then
        if [ "$(id -u)" = "0" ]; then
            runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDIR/data" -m fast -w stop >/dev/null
        else
            "$PGBIN/pg_ctl" -D "$PGDIR/data" -m fast -w stop >/dev/null
        fi
    fi
    case "$PGDIR" in /tmp/ralvorix-pg.*) rm -rf "$PGDIR";; esac
    rm -f "$DIR/pgdir"
fi
exit 0
