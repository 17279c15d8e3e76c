# Stand-in for the betting service and the member's bank-account service that
# the program calls; the real services cannot be reached here. It does the work
# on a small accounts file (accounts.json) and keeps every change in memory
# while it runs (the file itself is never written).
#
#   python3 stubs/server.py [--port 8765] [--data stubs/accounts.json]

import argparse
import json
import os
import re
import secrets
import string
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

LOCK = threading.Lock()
ACCOUNTS = {}     # inetid -> account dict (limit/count/bank change in memory)
CLOSED = set()    # race keys not on sale
SESSIONS = {}     # inetid -> {"u", "nbc", "sbn", "receipt"}
PAGES = {}        # m token -> {"inetid", "jsid", "acsid"}

ERM_LOGIN = "INET-ID、加入者番号、暗証番号またはP-ARS番号に誤りがあります。"
ERM_DATE = "運用日付が正しくありません。"
ERM_BAD = "投票内容に誤りがあります。"
ERM_CLOSED = "発売されていないレースです。"
ERM_LIMIT = "購入限度額を超えています。"
PLACES = "123456789A"
RACES = "123456789ABCDE"
BET_TYPES = "12345678"


def today():
    return time.strftime("%y%m%d")


def mzj(acc):
    return f"{acc['count']:05d}{acc['limit']:010d}"


def digits(n):
    return "".join(secrets.choice(string.digits) for _ in range(n))


def session_ok(f):
    """Account for the form's inetid when its u is the current session."""
    inetid, u = f.get("inetid", ""), f.get("u", "")
    s = SESSIONS.get(inetid)
    if inetid in ACCOUNTS and s and u and s["u"] == u:
        return ACCOUNTS[inetid], s
    return None, None


def cookie_value(header, name):
    for part in (header or "").split(";"):
        k, _, v = part.partition("=")
        if k.strip() == name:
            return v.strip()
    return None


def page(title, body):
    return f"<html><head><title>{title}</title></head><body>{body}</body></html>"


def error_page(reason):
    return page("エラー", f"<p>{reason}</p>")


# ---------------------------------------------------------------- betting ---

def sign_in(f):
    acc = ACCOUNTS.get(f.get("inetid", ""))
    creds = acc and f.get("u") == acc["subscriber"] + acc["password"] + acc["pars"]
    if creds and f.get("uh") == today():
        u = secrets.token_hex(12)
        SESSIONS[acc["inetid"]] = {"u": u, "nbc": "", "sbn": 0, "receipt": 0}
        return {"erc": "000", "u": u, "nm": acc["nm"], "mzj": mzj(acc), "erm": ""}
    erm = ERM_DATE if creds else ERM_LOGIN
    return {"erc": "UP101", "u": "", "nm": "", "mzj": "", "erm": erm}


def screen_frame(f):
    acc, s = session_ok(f)
    if not acc:
        return None
    s["nbc"] = digits(12)
    sf = {"inetid": acc["inetid"], "uh": time.strftime("%Y%m%d%H%M%S"), "u": s["u"],
          "i": "kn", "nm": acc["nm"], "mzj": mzj(acc), "nbc": s["nbc"],
          "fidf": "OnlineNE", "mrf": ""}
    return json.dumps(sf, separators=(",", ":"), ensure_ascii=True)


def balance(f):
    acc, s = session_ok(f)
    if not acc:
        return {"erc": "UP102", "u": "", "mzj": "", "ykn": "0"}
    return {"erc": "000", "u": s["u"], "mzj": mzj(acc), "ykn": "0"}


def parse_nb(e):
    """Normal entry (23 chars) -> (race key, amount) or None when malformed."""
    if len(e) != 23:
        return None
    date, place, race, kind, rest = e[:8], e[8], e[9], e[10], e[11:]
    if not (date.isdigit() and rest.isdigit() and place in PLACES
            and race in RACES and kind in BET_TYPES):
        return None
    return f"{date}-{place}-{race}", int(e[19:23])


def parse_gnb(e):
    """Win5 entry (27 chars) -> (race key, amount) or None when malformed."""
    if len(e) != 27 or not e.startswith("B1000") or not e[5:].isdigit():
        return None
    return f"{e[5:13]}-WIN5", int(e[23:27])


def bet(f, lists):
    """Bets (pw_891_i.cgi): reqid 2002 with one nb a combination (date, place, race, type,
    method flag, three numbers, amount in hundreds) or reqid 2102 with one gnb a combination
    ("B1", "00", "0", date, five numbers, amount); ts is the request's total in hundreds."""
    win5 = "gnb" in lists
    field, status_key = ("gnb", "gss") if win5 else ("nb", "ss")
    entries = lists.get(field, [])

    def reply(erc, erm="", **kw):
        r = {"erc": erc, "u": "", "mzj": "", "uk": "", "rti": "", "sbn": "",
             "tot": "", "scc": "", "erm": erm, field: [], status_key: []}
        if not win5:
            r["ch"] = []
        r.update(kw)
        return r

    acc, s = session_ok(f)
    if not acc:
        return reply("002")
    s["sbn"] += 1
    parse = parse_gnb if win5 else parse_nb
    parsed = [parse(e) for e in entries]
    want_reqid = "2102" if win5 else "2002"
    ts = f.get("ts", "")
    if (not entries or None in parsed or ("nb" in lists and "gnb" in lists)
            or f.get("reqid") != want_reqid or not ts.isdigit()
            or int(ts) != sum(p[1] for p in parsed)):
        return reply("003", ERM_BAD)

    on_sale = [(e, p[1]) for e, p in zip(entries, parsed) if p[0] not in CLOSED]
    left_out = [e for e, p in zip(entries, parsed) if p[0] in CLOSED]
    if not on_sale:
        return reply("002", ERM_CLOSED)
    total = sum(a for _, a in on_sale)
    if total > acc["limit"] or len(on_sale) > acc["count"]:
        return reply("101", ERM_LIMIT)

    acc["limit"] -= total
    acc["count"] -= len(on_sale)
    s["receipt"] += 1
    extra = {field: [e for e, _ in on_sale],
             status_key: ["01" if p[0] in CLOSED else "00" for p in parsed]}
    if not win5:
        extra["ch"] = left_out
    return reply("000", u=s["u"], mzj=mzj(acc), uk=f"{s['receipt']:04d}",
                 rti=time.strftime("%H%M%S"), sbn=f"{s['sbn']:04d}",
                 tot=str(total * 100), scc=str(len(on_sale)), **extra)


# ----------------------------------------------------------- bank account ---

def account_for_page(bank, f, cookie, name):
    """Account when m is known, its cookie `name` matches and the bank fits."""
    p = PAGES.get(f.get("m", ""))
    if not p or not p[name] or cookie_value(cookie, name.upper()) != p[name]:
        return None, None
    acc = ACCOUNTS[p["inetid"]]
    return (acc, p) if acc["nm"][2:6] == bank else (None, None)


def amount_ok(acc, text):
    return text.isdigit() and 0 < int(text) <= acc["bank"] and int(text) % 100 == 0


def nyukin(acc, f):
    cmd, amount, m = f.get("COMMAND", ""), f.get("NYUKIN", ""), f["m"]
    hidden = f'<input type="hidden" name="m" value="{m}">'
    if cmd == "":
        return page("入金指示", f"<form method=post>{hidden}<p>銀行口座残高 {acc['bank']}円</p>"
                    f'<input type="text" name="NYUKIN"></form>')
    if cmd == "CNFRM" and amount_ok(acc, amount):
        return page("入金指示確認", f"<form method=post>{hidden}<p>入金額 {int(amount)}円</p>"
                    f'<input type="password" name="PASS_WORD"></form>')
    if cmd == "EXEC" and amount_ok(acc, amount) and f.get("PASS_WORD") == acc["password"]:
        acc["bank"] -= int(amount)
        acc["limit"] += int(amount) // 100
        return page("入金指示結果", f"<p>入金額 {int(amount)}円</p>"
                    f"<p>購入限度額 {acc['limit'] * 100}円</p>")
    return error_page("入金指示の内容に誤りがあります。")


def syukkin(acc, f):
    cmd, m = f.get("COMMAND", ""), f["m"]
    if cmd == "":
        return page("出金指示", f'<form method=post><input type="hidden" name="m" value="{m}">'
                    f"<p>出金可能額 {acc['limit'] * 100}円</p></form>")
    if cmd == "EXEC" and f.get("PASS_WORD") == acc["password"]:
        amount = acc["limit"] * 100
        acc["bank"] += amount
        acc["limit"] = 0
        return page("出金指示結果", f"<p>出金額 {amount}円</p>")
    return error_page("出金指示の内容に誤りがあります。")


# ---------------------------------------------------------------- server ----

class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def send(self, status, body=b"", ctype=None, headers=()):
        self.send_response(status)
        if ctype:
            self.send_header("Content-Type", ctype)
        for k, v in headers:
            self.send_header(k, v)
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(body)

    def send_json(self, obj):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send(200, body, "application/json; charset=utf-8")

    def send_html(self, html, status=200, headers=()):
        self.send(status, html.encode("shift_jis"), "text/html; charset=Shift_JIS", headers)

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")

    def route(self, method):
        url = urlsplit(self.path)
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length).decode("utf-8", "replace") if length else ""
        lists = parse_qs(raw if method == "POST" else url.query, keep_blank_values=True)
        f = {k: v[0] for k, v in lists.items()}
        with LOCK:
            self.dispatch(method, url.path, f, lists)

    def dispatch(self, method, path, f, lists):
        reqid = f.get("reqid")
        bank = re.fullmatch(r"/jraaccount(\d{4})/(menu|top|nyukin|syukkin)", path)
        if method == "POST" and path == "/index.cgi":
            html = page("投票", f'<form><INPUT TYPE=HIDDEN NAME=uh VALUE="{today()}"></form>')
            self.send(200, html.encode("utf-8"), "text/html; charset=utf-8")
        elif method == "POST" and path == "/2017/pw_890_i.cgi" and reqid == "1001":
            self.send_json(sign_in(f))
        elif method == "POST" and path == "/2017/pw_890_i.cgi" and reqid == "1002":
            sf = screen_frame(f)
            if sf is None:
                self.send(400, b"{}", "application/json; charset=utf-8")
            else:
                self.send(200, b"{}", "application/json; charset=utf-8",
                          [("Set-Cookie", f"sf={sf}; Path=/")])
        elif method == "POST" and path == "/2017/pw_892_i.cgi" and reqid == "3003":
            self.send_json(balance(f))
        elif method == "POST" and path == "/2017/pw_891_i.cgi":
            self.send_json(bet(f, lists))
        elif bank and (method, bank[2]) in (("POST", "menu"), ("GET", "top"),
                                            ("POST", "nyukin"), ("POST", "syukkin")):
            getattr(self, "bank_" + bank[2])(bank[1], f)
        else:
            self.send(404, b"not found", "text/plain; charset=utf-8")

    def bank_menu(self, bank, f):
        acc, s = session_ok(f)
        if not (acc and s["nbc"] and f.get("nbc") == s["nbc"]
                and f.get("i") == acc["subscriber"] and acc["nm"][2:6] == bank):
            return self.send_html(error_page("ログイン情報に誤りがあります。"))
        m, jsid = secrets.token_hex(16), secrets.token_hex(16).upper()
        PAGES[m] = {"inetid": acc["inetid"], "jsid": jsid, "acsid": ""}
        host = self.headers.get("Host") or f"127.0.0.1:{self.server.server_port}"
        self.send_html("", 302, [("Location", f"http://{host}/jraaccount{bank}/top?m={m}"),
                                 ("Set-Cookie", f"JSID={jsid}; Path=/")])

    def bank_top(self, bank, f):
        acc, p = account_for_page(bank, f, self.headers.get("Cookie"), "jsid")
        if not acc:
            return self.send_html(error_page("セッションが無効です。"))
        p["acsid"] = secrets.token_hex(16).upper()
        self.send_html(page("入出金メニュー", '<a href="nyukin">入金指示</a> '
                            '<a href="syukkin">出金指示</a>'),
                       headers=[("Set-Cookie", f"ACSID={p['acsid']}; Path=/")])

    def bank_nyukin(self, bank, f):
        acc, _ = account_for_page(bank, f, self.headers.get("Cookie"), "acsid")
        self.send_html(nyukin(acc, f) if acc else error_page("セッションが無効です。"))

    def bank_syukkin(self, bank, f):
        acc, _ = account_for_page(bank, f, self.headers.get("Cookie"), "acsid")
        self.send_html(syukkin(acc, f) if acc else error_page("セッションが無効です。"))


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=8765)
    ap.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)),
                                                   "accounts.json"))
    args = ap.parse_args()
    with open(args.data, encoding="utf-8") as fh:
        data = json.load(fh)
    for acc in data["accounts"]:
        ACCOUNTS[acc["inetid"]] = dict(acc)
    CLOSED.update(data.get("closed", []))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print(f"listening on 127.0.0.1:{server.server_port}", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
