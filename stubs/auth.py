#!/usr/bin/env python3
"""Stand-in for the sign-in service (AuthUrl): GET /api/login/mac, POST /api/login/pwd -> User JSON.
Users come from users.json beside this file; a refused login is a User without a token (HTTP 200)."""
import json, os, re, secrets, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(os.environ.get("AUTH_PORT", "8100"))
FIELDS = ("user_id", "nickname", "role", "shortName", "oid", "icon", "product")


def users():
    with open(os.path.join(HERE, "users.json"), encoding="utf-8") as f:
        return json.load(f)


def mac_key(s):  # "02-00-00-00-00-01", "02:00:..", "020000000001" are the same card
    return re.sub(r"[^0-9a-f]", "", (s or "").lower())


def answer(u, grant, ip):
    if not u:
        return {"token": None, "role": 0, "success": False, "message": "登录失败", "grantType": grant}
    d = {k: u.get(k) for k in FIELDS}
    d.update(token=secrets.token_hex(16), ip=ip, success=True, message="ok", grantType=grant)
    return d


class H(BaseHTTPRequestHandler):
    def send(self, obj):
        b = json.dumps(obj, ensure_ascii=False).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(b)))
        self.end_headers()
        self.wfile.write(b)

    def route(self):
        u = urlsplit(self.path)
        return re.sub(r"/+", "/", u.path).rstrip("/"), parse_qs(u.query)

    def do_GET(self):
        path, q = self.route()
        if path != "/api/login/mac":
            return self.send_error(404)
        m = mac_key(q.get("mac", [""])[0])
        us = users()
        u = next((x for x in us if m and mac_key(x.get("mac")) == m), None)
        self.send(answer(u, "mac", self.client_address[0]))

    def do_POST(self):
        path, _ = self.route()
        if path != "/api/login/pwd":
            return self.send_error(404)
        try:
            f = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")
        except ValueError:
            f = {}
        f = f if isinstance(f, dict) else {}
        u = next((x for x in users() if x["username"] == f.get("username")
                  and x["password"] == f.get("password")), None)
        self.send(answer(u, "password", self.client_address[0]))


if __name__ == "__main__":
    print("auth stand-in on 127.0.0.1:%d" % PORT, file=sys.stderr, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), H).serve_forever()
