#!/usr/bin/env python3
"""Stand-in for the journal catalogue search (checkSeriesnameUrl, :8800): POST /search/ with Check_Seriesname_Specialno
-> Check_Seriesname_Specialno_Result; "\"Name\"" keywords match a name (case-insensitive), others issn/eissn/pissn."""
import json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(os.environ.get("SERIES_PORT", "8800"))


def matches(j, keyword):
    k = (keyword or "").strip()
    if len(k) >= 2 and k[0] == k[-1] == '"':
        return (j.get("name") or "").strip().lower() == k[1:-1].strip().lower()
    return k != "" and k.upper() in [(j.get(f) or "").upper() for f in ("issn", "eissn", "pissn")]


def search(req):
    with open(os.path.join(HERE, "journals.json"), encoding="utf-8") as f:
        journals = json.load(f)
    conds = [c for c in (req.get("conditions") or []) if isinstance(c, dict)]
    hit = None
    for c in conds:
        ids = {j["id"] for j in journals if matches(j, c.get("keyword"))}
        hit = ids if hit is None else (hit & ids if (c.get("logic") or "or").lower() == "and" else hit | ids)
    found = [j for j in journals if j["id"] in (hit or set())]
    size, page = int(req.get("pageSize") or 0), int(req.get("currentPage") or 0)
    shown = found[page * size:(page + 1) * size] if size > 0 else found
    cats = req.get("categoryCodes")
    return {"search": {"type": req.get("type"), "currentPage": page, "pageSize": size,
                       "sortField": req.get("sortField"), "sortDirection": req.get("sortDirection"),
                       "userId": req.get("userId"), "debugMode": req.get("debugMode") or 0,
                       "categoryCodes": ",".join(cats) if isinstance(cats, list) else cats,
                       "conditions": [{"logic": c.get("logic"), "field": c.get("field"), "keyword": c.get("keyword")} for c in conds]},
            "totalCount": len(found), "totalPage": (len(found) + size - 1) // size if size > 0 else 1,
            "list": shown, "indexId": None, "message": "ok", "success": True, "searchTime": 1}


class H(BaseHTTPRequestHandler):
    def do_POST(self):
        if re.sub(r"/+", "/", urlsplit(self.path).path).rstrip("/") != "/search":
            return self.send_error(404)
        try:
            req = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")
            ans, code = search(req if isinstance(req, dict) else {}), 200
        except (ValueError, TypeError) as e:
            ans, code = {"success": False, "message": str(e), "list": None}, 400
        b = json.dumps(ans, ensure_ascii=False).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(b)))
        self.end_headers()
        self.wfile.write(b)


if __name__ == "__main__":
    print("journal catalogue stand-in on 127.0.0.1:%d" % PORT, file=sys.stderr, flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), H).serve_forever()
