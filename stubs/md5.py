#!/usr/bin/env python3
"""Stand-in for the file md5 catalogue (vars.BaseUrl:8102): GET /v1/md5/<md5> -> {"Md5","Exist","Msg"},
looked up in md5_catalogue.txt beside this file (one md5 a line, # comments)."""
import json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(os.environ.get("MD5_PORT", "8102"))


def catalogue():
    with open(os.path.join(HERE, "md5_catalogue.txt"), encoding="utf-8") as f:
        return {l.split("#")[0].strip().lower() for l in f} - {""}


class H(BaseHTTPRequestHandler):
    def do_GET(self):
        path = re.sub(r"/+", "/", urlsplit(self.path).path)
        if not path.startswith("/v1/md5"):
            return self.send_error(404)
        md5 = unquote(path[len("/v1/md5"):].strip("/")).strip()
        if not re.fullmatch(r"[0-9a-fA-F]{32}", md5):
            ans = {"Md5": md5, "Exist": False, "Msg": "not an md5: %r" % md5}
        elif md5.lower() in catalogue():
            ans = {"Md5": md5, "Exist": True, "Msg": "file_md5 already in the catalogue"}
        else:
            ans = {"Md5": md5, "Exist": False, "Msg": "not in the catalogue"}
        b = json.dumps(ans, ensure_ascii=False).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(b)))
        self.end_headers()
        self.wfile.write(b)


if __name__ == "__main__":
    print("md5 catalogue stand-in on 127.0.0.1:%d" % PORT, file=sys.stderr, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), H).serve_forever()
