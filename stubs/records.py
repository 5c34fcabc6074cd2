#!/usr/bin/env python3
"""Stand-in for the records service ("storm", vars.BaseUrl:8905): tables rec_cb_<user>_<yyMM> in SQLite
(stubs/run/records.db, rebuilt from the made-up seed below at every start); /storm/where runs the client's own condition."""
import datetime, hashlib, json, os, random, re, sqlite3, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, quote

HERE = os.path.dirname(os.path.abspath(__file__))
FILES, RUN = os.path.join(HERE, "files"), os.path.join(HERE, "run")
DB = os.path.join(RUN, "records.db")
PORT = int(os.environ.get("RECORDS_PORT", "8905"))
FILE_URL = "http://127.0.0.1:8907/"
JSON_COLS = ("author_json", "db_json", "dissertation_json", "publish_json", "series_json",
             "source_json", "evaluation_json", "fulltext_json", "process_json")
COLS = ("id", "gui", "doc_type", "title", "subject", "description", "location") + JSON_COLS
WRITE = threading.Lock()

# --- JSON paths ($.a.b[0].c)
STEP = re.compile(r"\.(\w+)|\[(\d+)\]")


def parse_path(p):
    p, steps, pos = (p or "").strip(), [], 1
    if not p.startswith("$"):
        raise ValueError("bad path " + p)
    for m in STEP.finditer(p, 1):
        if m.start() != pos:
            break
        steps.append(m.group(1) if m.group(1) is not None else int(m.group(2)))
        pos = m.end()
    if pos != len(p):
        raise ValueError("bad path " + p)
    return steps


MISSING = object()


def get_at(doc, steps):
    for s in steps:
        ok = isinstance(doc, dict) and isinstance(s, str) and s in doc or \
             isinstance(doc, list) and isinstance(s, int) and s < len(doc)
        if not ok:
            return MISSING
        doc = doc[s]
    return doc


def set_at(doc, steps, val):
    """Sets val at steps, making missing objects/array slots on the way; returns the new doc."""
    if not steps:
        return val
    s, rest = steps[0], steps[1:]
    if doc is None:
        doc = [] if isinstance(s, int) else {}
    if isinstance(s, int) != isinstance(doc, list) or not isinstance(doc, (list, dict)):
        raise ValueError("path does not fit the stored JSON")
    if isinstance(s, int):
        while len(doc) <= s:
            doc.append({} if rest else None)
        doc[s] = set_at(doc[s], rest, val)
    else:
        doc[s] = set_at(doc.get(s), rest, val)
    return doc


def json_contains_path(doc, mode, *paths):  # MySQL's JSON_CONTAINS_PATH
    if doc is None:
        return None
    try:
        d = json.loads(doc)
        hits = [get_at(d, parse_path(p)) is not MISSING for p in paths]
    except ValueError:
        return None
    return int(all(hits) if str(mode).lower() == "all" else any(hits))


# --- MySQL -> SQLite condition
ARROW = r"(?P<a>\b\w+\s*->)(?!>)(?P<p>\s*'[^']*')"
LITERAL = r"'(?:[^']|'')*'|\"(?:[^\"]|\"\")*\""
CMP_AFTER = re.compile(r"\s*(=|!=|<>|<=|>=|<|>|in\b|not\s+in\b|between\b)", re.I)
CMP_BEFORE = re.compile(r"(=|!=|<>|<=|>=|<|>)\s*$")


def translate(where):
    """MySQL: col->'$.p' compared (=, <, in ...) is the JSON value (SQLite ->>); under LIKE/IS it stays JSON text (->)."""
    cond = re.sub(r"^\s*where\b", "", where or "", flags=re.I).strip()

    def fix(m):
        if m.group("a") is None:
            return m.group(0)
        s = m.string
        if CMP_AFTER.match(s, m.end()) or CMP_BEFORE.search(s[:m.start()]):
            return m.group("a") + ">" + m.group("p")
        return m.group(0)
    return re.sub(ARROW + "|" + LITERAL, fix, cond)


# --- database
def connect(ro=False):
    c = sqlite3.connect("file:%s?mode=ro" % quote(DB) if ro else DB, uri=ro, timeout=10)
    c.row_factory = sqlite3.Row
    c.create_function("json_contains_path", -1, json_contains_path)
    return c


def tables(c):
    return [r[0] for r in c.execute("select name from sqlite_master where type='table' "
                                    "and name not like 'sqlite_%' order by name")]


def columns(c, t):
    return [r[1] for r in c.execute('pragma table_info("%s")' % t)]


# --- seed (made up)
NAMES = ["张三", "李四", "王五", "张伟", "陈静", "赵六", "Smith John", "刘洋", "abc Lee"]
ORGANS = ["北京大学", "武汉大学", "南京大学", "中国科学院文献情报中心", "University of Sheffield"]
SERIES = [  # name, special_no -> what the journal catalogue (series.py) says
    ("中国图书馆学报", "ISSN 1001-8867"),                      # exact: ✔
    ("Journal of Documentation", "ISSN 0022-0418; EISSN 1758-7379"),  # exact: ✔
    ("情报学报", "ISSN 1000-0136"),                            # wrong ISSN (1000-0135): ✘
    ("library hi tech", "ISSN 0737-8831"),                     # name case differs only: ✔
    ("图书情报工作", "ISSN1234-5678"),                          # malformed special_no: ★ (and ✘)
    ("数字图书馆通讯", "ISSN 1672-0000"),                        # only a non-effective entry: 3
    ("未知学刊", "ISSN 9999-0001"),                             # unknown: 2
]
TITLES = ["ABC分析在期刊评价中的应用", "高校图书馆数字资源采购研究", "基于abc模型的引文分析",
          "开放获取期刊的质量控制", "Metadata quality in digital libraries", "学科服务模式探析",
          "论文查重系统比较", "知识图谱构建方法综述", "馆藏资源元数据规范化"]


def make_file(name):
    """Tiny sample file in stubs/files (tracked); its md5 is what the seed records."""
    path = os.path.join(FILES, name)
    if not os.path.exists(path):
        body = "%%PDF-1.4\n%% CbManager7 stand-in sample %s\n%%%%EOF\n" % name if name.endswith(".pdf") \
            else "CbManager7 stand-in sample %s\n" % name
        with open(path, "w", encoding="ascii", newline="\n") as f:
            f.write(body)
    data = open(path, "rb").read()
    return hashlib.md5(data).hexdigest(), len(data), win(path)


def win(path):  # Windows-style, as the client's OpenFile expects (MONO_IOMAP=all maps it back)
    return "\\".join(path.split(os.sep))


def stamp(t):
    return t.strftime("%Y-%m-%d %H:%M:%S")


def make_record(rng, user, i, when, fname, special=None):
    """special: 'nofile' (no file_name), 'nosource' (no URL), 'missing' (URL but no file); else a file in stubs/files."""
    doc_type = ["学位论文", "期刊论文", "会议论文"][i % 3]
    authors = [{"author": NAMES[(i + k) % len(NAMES)], "email": "a%d_%d@example.org" % (i, k),
                "organ": ORGANS[(i + k) % len(ORGANS)], "organ_name": ORGANS[(i + k) % len(ORGANS)],
                "organ_id": "ORG%03d" % ((i + k) % len(ORGANS))} for k in range(1 + i % 3)]
    dbs = [{"db_name": db, "category": cat} for db, cat in
           [("CSSCI", "G25"), ("北大核心", "G25"), ("CSCD", "G35"), ("SCI", "Q1"), ("SSCI", "Q2"), ("EI", "TP")][:i % 7]]
    sname, sno = SERIES[i % len(SERIES)]
    series = {"series_name": sname, "series_id": "S%04d" % (i % len(SERIES)), "special_no": sno,
              "vol": str(10 + i % 5), "issue": str(1 + i % 12), "sponsor": ORGANS[i % len(ORGANS)]}
    if i in (5, 11):
        del series["issue"]
    if doc_type == "会议论文":
        series.update(meeting_name="第%d届图书馆学术年会" % (i % 4 + 1), meeting_id="M%03d" % i)
    dissertation = {}
    if doc_type == "学位论文":
        dissertation = {"xk_cn": "图书馆学", "xk_en": "Library Science", "degree": ["硕士", "博士"][i % 2],
                        "tutor": NAMES[(i + 3) % len(NAMES)], "major": "情报学",
                        "school": [{"school_name": ORGANS[(i + k) % len(ORGANS)], "school_id": "SCH%02d" % k,
                                    "department": "信息管理学院", "country_name": "中国", "country_code": "CN",
                                    "state_name": "北京", "state_code": "BJ"} for k in range(1 + (i // 3) % 3)]}
    source = {"source": FILE_URL + fname, "source_md5": hashlib.md5((FILE_URL + fname).encode()).hexdigest(),
              "ref_page": "http://journal.example.org/article/%d" % i, "ref_domain": "journal.example.org",
              "organization": ORGANS[i % len(ORGANS)], "file_name": fname, "file_type": fname.rsplit(".", 1)[1],
              "file_origin_name": "原文%d.%s" % (i, fname.rsplit(".", 1)[1]), "remote_path": "",
              "urlforpublish": FILE_URL + fname if i % 5 == 0 else ""}
    md5, size, local = ("", 0, win(os.path.join(FILES, fname))) if special in ("missing", "nofile") \
        else make_file(fname)
    source.update(file_md5=md5, file_size=size, local_path=local)  # 'missing': URL answers 404, no file
    for k in {"nofile": ("file_name", "file_type", "file_md5", "file_size", "local_path", "file_origin_name"),
              "nosource": ("source", "source_md5")}.get(special, ()):
        source.pop(k)
    cb_time = when + datetime.timedelta(minutes=37 * i)
    process = {"cb_user": user, "cb_time": stamp(cb_time),
               "cb_status": [1, 2, 4][i % 3], "cb_comment": "第%d条采集备注" % i if i % 4 else "",
               "dl_status": [0, 1, 8][(i // 3) % 3], "from_tool": "cb-plugin",
               "group_code": "pkg_%s_%s" % (user, "ab"[i % 2])}
    zr = [0, 1, 4, None][i % 4]
    if zr is not None:
        process.update(zr_user="zj01", zr_time=stamp(cb_time + datetime.timedelta(days=1)),
                       zr_status=zr, zr_comment="检索完成" if zr else "")
    if i % 6 == 1:
        process.update(zj_user="zj02", zj_time=stamp(cb_time + datetime.timedelta(days=2)),
                       zj_status=1, zj_comment="一审通过")
    if i in (2, 3):
        process["aria_id"] = "%016x" % rng.getrandbits(64)
    pub = cb_time - datetime.timedelta(days=40 * i)
    return {
        "gui": "%032x" % rng.getrandbits(128), "doc_type": doc_type, "title": TITLES[i % len(TITLES)] + "（%d）" % i,
        "subject": "图书馆学;情报学", "description": "摘要：这是第%d条用于演示的记录。" % i,
        "location": ["北京", "上海", "武汉", "CN"][i % 4],
        "author_json": authors, "db_json": dbs, "dissertation_json": dissertation,
        "publish_json": {"publisher_name": "示例出版社", "publisher_id": "P%02d" % (i % 9),
                         "publish_time": pub.strftime("%Y-%m-%d"), "year": pub.year, "month": pub.month,
                         "identifier": "10.1234/demo.%d" % i},
        "series_json": series, "source_json": source,
        "evaluation_json": {"encrypted": int(i % 7 == 3), "mirror_quality": 60 + i % 40, "need_repair": int(i % 9 == 4),
                            "is_img": int(i % 8 == 5), "pages": 3 + i % 20, "words": 3000 + 137 * i},
        "fulltext_json": {"reference": "[1] 参考文献%d" % i, "full_content": "全文内容%d" % i,
                          "short_full_content": "短全文%d" % i, "half_full_content": "半全文%d" % i},
        "process_json": process}


def seed():
    os.makedirs(RUN, exist_ok=True)
    os.makedirs(FILES, exist_ok=True)
    for ext in ("", "-journal", "-wal", "-shm"):
        if os.path.exists(DB + ext):
            os.remove(DB + ext)
    now = datetime.datetime.now()
    first = now.replace(day=1, hour=8, minute=0, second=0, microsecond=0)
    prev = (first - datetime.timedelta(days=1)).replace(day=1)
    rng = random.Random(7)
    plan = [  # table, user, month start, file prefix, count, specials
        ("rec_cb_zs_" + now.strftime("%y%m"), "zs", first, "zs", 30,
         {7: "nofile", 13: "nosource", 20: "missing", 26: "missing"}),
        ("rec_cb_zs_" + prev.strftime("%y%m"), "zs", prev, "zsp", 4, {}),
        ("rec_cb_ls_" + now.strftime("%y%m"), "ls", first, "ls", 3, {}),
        ("rec_cb_admin_" + now.strftime("%y%m"), "admin", first, "adm", 2, {}),
    ]
    c = connect()
    for table, user, when, prefix, n, specials in plan:
        c.execute('create table "%s" (id integer primary key autoincrement, %s)'
                  % (table, ", ".join(k + " text" for k in COLS[1:])))
        for i in range(1, n + 1):
            fname = "%s_%02d.%s" % (prefix, i, "txt" if i % 10 == 9 else "pdf")
            r = make_record(rng, user, i, when, fname, specials.get(i))
            c.execute('insert into "%s" (id, %s) values (?, %s)' % (table, ", ".join(COLS[1:]), ", ".join("?" * (len(COLS) - 1))),
                      [i] + [json.dumps(r[k], ensure_ascii=False) if k in JSON_COLS else r[k] for k in COLS[1:]])
    c.execute("create table rec_task_log (id integer primary key, table_name text, op text, op_user text, op_time text)")
    c.executemany("insert into rec_task_log values (?,?,?,?,?)",
                  [(k, plan[0][0], op, "zs", stamp(now)) for k, op in enumerate(["create", "import", "check"], 1)])
    c.commit()
    c.close()


# --- handlers
def page_of(c, table, where, page, size, sort, direction):
    cols = columns(c, table)
    sort = sort if sort in cols else "id"
    direction = "desc" if (direction or "").lower() == "desc" else "asc"
    cond = translate(where)
    cond = "where (%s\n)" % cond if cond else ""
    total = c.execute('select count(*) from "%s" %s' % (table, cond)).fetchone()[0]
    rows = c.execute('select * from "%s" %s order by "%s" %s limit ? offset ?' % (table, cond, sort, direction),
                     (size, page * size)).fetchall() if size > 0 else []
    return {"total": total, "page": page, "size": size, "sort": sort, "dir": direction, "list": [dict(r) for r in rows]}


def coerce(old, val):
    """The new value keeps the JSON type of the one it replaces."""
    if isinstance(old, bool) or val is None:
        return val
    if isinstance(old, (int, float)):
        if isinstance(val, (int, float)) and not isinstance(val, bool):
            return val
        s = str(val).strip()
        if not re.fullmatch(r"-?\d+(\.\d+)?", s):
            raise ValueError("a number is stored here, not %r" % val)  # reported for that id
        return float(s) if "." in s else int(s)
    if isinstance(old, (dict, list)) and isinstance(val, str):
        return json.loads(val)
    if old is MISSING or old is None:
        return val if isinstance(val, (int, float, str)) else json.dumps(val, ensure_ascii=False)
    return val if isinstance(val, str) else json.dumps(val, ensure_ascii=False)


SCHOOL = ("school_", "department", "country_", "state_")


def update(c, b):
    table, field, sub = b.get("table"), b.get("field") or "", (b.get("subField") or "").strip()
    pos, val, ids = b.get("pos", -1), b.get("val"), b.get("ids") or []
    pos = pos if isinstance(pos, int) else -1
    if table not in tables(c) or field not in columns(c, table) or field == "id":
        return [{"id": 0, "message": "no such table or field: %s.%s" % (table, field)}]
    errors = []
    for i in ids:
        row = c.execute('select "%s" from "%s" where id = ?' % (field, table), (i,)).fetchone()
        if row is None:
            errors.append({"id": i, "message": "no record with id %s" % i})
            continue
        try:
            if not sub:
                c.execute('update "%s" set "%s" = ? where id = ?' % (table, field),
                          (val if isinstance(val, str) or val is None else json.dumps(val, ensure_ascii=False), i))
                continue
            doc = json.loads(row[0]) if row[0] else ([] if field in ("author_json", "db_json") else {})
            if sub.startswith("$"):
                path = sub
            elif pos >= 0 and isinstance(doc, list):
                path = "$[%d].%s" % (pos, sub)
            elif pos >= 0 and field == "dissertation_json" and sub.startswith(SCHOOL):
                path = "$.school[%d].%s" % (pos, sub)
            else:
                path = "$." + sub
            steps = parse_path(path)
            doc = set_at(doc, steps, coerce(get_at(doc, steps), val))
            c.execute('update "%s" set "%s" = ? where id = ?' % (table, field), (json.dumps(doc, ensure_ascii=False), i))
        except (ValueError, TypeError) as e:
            errors.append({"id": i, "message": "%s: %s" % (type(e).__name__, e)})
    c.commit()
    return errors


class H(BaseHTTPRequestHandler):
    def send(self, obj, code=200, ctype="application/json; charset=utf-8"):
        data = (obj if isinstance(obj, str) else json.dumps(obj, ensure_ascii=False)).encode()
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        u = urlsplit(self.path)
        path, q = re.sub(r"/+", "/", u.path).rstrip("/"), {k: v[0] for k, v in parse_qs(u.query, keep_blank_values=True).items()}
        if path == "/storm/text":
            return self.send("yes", ctype="text/plain; charset=utf-8")
        c = connect(ro=True)
        try:
            if path == "/m/storm/all":
                return self.send([{"table_name": t, "table_rows": c.execute('select count(*) from "%s"' % t).fetchone()[0]}
                                  for t in tables(c)])
            table = q.get("table", "")
            if path == "/storm/where":  # a bad table or condition: 400 and an empty page with the message
                try:
                    if table not in tables(c):
                        raise ValueError("no such table: %s" % table)
                    page, size = max(int(q.get("page") or 0), 0), int(q.get("size") or 20)
                    return self.send(page_of(c, table, q.get("where", ""), page, size, q.get("sort"), q.get("dir")))
                except (sqlite3.Error, ValueError) as e:
                    return self.send({"total": 0, "page": 0, "size": 0, "list": [], "message": str(e)}, 400)
            if path == "/storm/search/series" and table not in tables(c):
                return self.send({"message": "no such table: %s" % table}, 400)
            if path == "/storm/search/series":
                rows = c.execute("select series_json->'$.series_name', series_json->'$.special_no', count(*) "
                                 'from "%s" group by 1, 2 order by 1, 2' % table).fetchall()
                return self.send([{"seriesName": r[0], "specialNo": r[1], "count": r[2]} for r in rows])
            self.send_error(404)
        finally:
            c.close()

    def do_POST(self):
        path = re.sub(r"/+", "/", urlsplit(self.path).path).rstrip("/")
        try:
            b = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")
            b = b if isinstance(b, dict) else {}
        except ValueError:
            return self.send([{"id": 0, "message": "body is not JSON"}], 400)
        with WRITE:
            c = connect()
            try:
                table = b.get("table")
                if path == "/storm/update":
                    return self.send(update(c, b))
                if table not in tables(c):
                    return self.send([{"id": 0, "message": "no such table: %s" % table}], 400)
                ids = [int(x) for x in b.get("ids") or []]
                marks = ", ".join("?" * len(ids))
                if path == "/storm/some":
                    rows = c.execute('select * from "%s" where id in (%s) order by id' % (table, marks), ids).fetchall()
                    return self.send({"total": len(rows), "page": 0, "size": len(rows), "list": [dict(r) for r in rows]})
                if path == "/storm/delete":
                    n = c.execute('delete from "%s" where id in (%s)' % (table, marks), ids).rowcount
                    c.commit()
                    return self.send({"count": n})
                self.send_error(404)
            except (ValueError, TypeError, sqlite3.Error) as e:
                self.send([{"id": 0, "message": str(e)}], 400)
            finally:
                c.close()


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", PORT), H)  # bind first: a second copy fails before touching the DB
    seed()
    print("records stand-in on 127.0.0.1:%d, db %s" % (PORT, DB), file=sys.stderr, flush=True)
    server.serve_forever()
