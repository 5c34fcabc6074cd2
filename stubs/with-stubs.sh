#!/bin/sh
# Runs CMD with every stand-in of stubs/ up (records 8905, md5 8102, series 8800, auth 8100, aria 9001,
# sample files 8907), stubs/bin first on PATH and MONO_IOMAP=all; stops them after; exits with CMD's status.
# Usage: stubs/with-stubs.sh CMD [ARGS...]   (logs in stubs/run/*.log)
[ $# -gt 0 ] || { echo "usage: $0 CMD [ARGS...]" >&2; exit 2; }
STUBS=$(cd "$(dirname "$0")" && pwd -P) || exit 1
RUN="$STUBS/run"; mkdir -p "$RUN/aria"
PY=${PYTHON:-python3}
PIDS=""; STARTED=""
stop() { for p in $PIDS; do kill "$p" 2>/dev/null; done; for p in $PIDS; do wait "$p" 2>/dev/null; done; PIDS=""; }
trap 'stop' EXIT
trap 'exit 130' INT; trap 'exit 143' TERM
start() { # name port cmd...
  n=$1; port=$2; shift 2
  "$@" </dev/null >>"$RUN/$n.log" 2>&1 &
  PIDS="$PIDS $!"; STARTED="$STARTED $n:$port:$!"
}
up() { "$PY" -c 'import socket,sys; socket.create_connection(("127.0.0.1",int(sys.argv[1])),0.5).close()' "$1" 2>/dev/null; }
SET="records:8905 md5:8102 series:8800 auth:8100 aria:9001"
for s in $SET; do
  n=${s%:*}; p=${s#*:}
  [ -f "$STUBS/$n.py" ] || { echo "with-stubs: warning: no $STUBS/$n.py, $n not started" >&2; continue; }
  if up "$p"; then echo "with-stubs: port $p already in use (a $n service running?)" >&2; exit 1; fi
  start "$n" "$p" "$PY" "$STUBS/$n.py"
done
up 8907 && { echo "with-stubs: port 8907 already in use" >&2; exit 1; }
mkdir -p "$STUBS/files"
start files 8907 "$PY" -m http.server 8907 --bind 127.0.0.1 --directory "$STUBS/files"
for s in $STARTED; do
  n=${s%%:*}; p=${s#*:}; pid=${p#*:}; p=${p%:*}; i=0
  until up "$p"; do
    i=$((i+1))
    kill -0 "$pid" 2>/dev/null || i=999
    [ $i -le 150 ] || { echo "with-stubs: $n did not come up on 127.0.0.1:$p; see $RUN/$n.log" >&2; tail -n 20 "$RUN/$n.log" >&2; exit 1; }
    sleep 0.2
  done
done
PATH="$STUBS/bin:$PATH"; MONO_IOMAP=all; export PATH MONO_IOMAP
"$@"; rc=$?
exit $rc
