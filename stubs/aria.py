#!/usr/bin/env python3
"""Stand-in for the aria2 batch service: POST /aria2/batch/add [{"dir","name","url"}] -> ["<gid>",...]
(really fetches each url into run/aria/<dir>/<name>); POST /aria2/batch/status ["<gid>",...] -> states.
Gids are kept in memory only: an unknown gid (e.g. after a restart) answers "removed"."""
import json, os, secrets, sys, threading, urllib.request
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
ROOT = os.path.join(HERE, "run", "aria")
PORT = int(os.environ.get("ARIA_PORT", "9001"))
JOBS, LOCK = {}, threading.Lock()


def target(d, name):
    parts = [p for p in str(d or "").replace("\\", "/").split("/") if p not in ("", ".", "..")]
    name = os.path.basename(str(name or "").replace("\\", "/")) or "unnamed"
    return os.path.join(ROOT, *parts, name)


def fetch(gid, item):
    with LOCK:
        JOBS[gid] = "active"
    state = "error"
    try:
        path = target(item.get("dir"), item.get("name"))
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with urllib.request.urlopen(item["url"], timeout=30) as r, open(path + ".part", "wb") as f:
            while True:
                b = r.read(65536)
                if not b:
                    break
                f.write(b)
        os.replace(path + ".part", path)
        state = "complete"
    except Exception as e:
        print("aria %s %r: %s" % (gid, item, e), file=sys.stderr, flush=True)
    with LOCK:
        JOBS[gid] = state
    print("aria %s %s %s" % (gid, state, item.get("url")), file=sys.stderr, flush=True)


class H(BaseHTTPRequestHandler):
    def send(self, obj, code=200):
        b = json.dumps(obj, separators=(",", ":"), ensure_ascii=False).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(b)))
        self.end_headers()
        self.wfile.write(b)

    def do_POST(self):
        try:
            body = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"[]")
            assert isinstance(body, list)
        except (ValueError, AssertionError):
            return self.send({"error": "body must be a JSON array"}, 400)
        path = "/" + "/".join(p for p in self.path.split("?")[0].split("/") if p)
        if path == "/aria2/batch/add":
            gids = []
            for item in body:
                gid = secrets.token_hex(8)
                with LOCK:
                    JOBS[gid] = "waiting"
                if isinstance(item, dict) and item.get("url"):
                    threading.Thread(target=fetch, args=(gid, item), daemon=True).start()
                else:
                    JOBS[gid] = "error"
                gids.append(gid)
            return self.send(gids)
        if path == "/aria2/batch/status":
            with LOCK:
                return self.send([JOBS.get(str(g), "removed") for g in body])
        self.send_error(404)


if __name__ == "__main__":
    print("aria stand-in on 127.0.0.1:%d, files under %s" % (PORT, ROOT), file=sys.stderr, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), H).serve_forever()
