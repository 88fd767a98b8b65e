#!/usr/bin/env python3
"""Stand-in for the Chinese B2B site that a query reads (search result pages, members' profile
pages and their contact query), which is not reachable here; the program reaches it through
http_proxy. Every page is built from the data file of companies given at its start.

- .../offer_search.htm, .../company_search.htm, .../category_search.htm: companies whose keywords
  or name hold the query's keywords (and trust=1: trust members only; province=, city= and
  industry= as the data file's fields), pageSize a page from beginPage, with a next-page link
  while more follow; a result row stands on one line.
- dzt.../showTrustworthyCertified.htm?memberId=: a trust member's profile (a 旺铺 one for kind
  wangpu); dzt.../showRealNameCertified.htm?memberId=: a free member's (kind normal, whose name
  comes only from the contact query) or a shared trend report (kind outside).
- dzt.../getMemberNodeAttrs.do?memberId=: the contact query, JSON.

    python3 stubs/b2b_site.py --port 8266 --data stubs/b2b_companies.json
"""
import argparse
import html
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlencode, urlsplit

COMPANIES = {}


def search(query):
    words = query.get("keywords", [""])[0]
    found = [c for c in COMPANIES.values()
             if (words in c["keywords"] or words in c["name"])
             and (query.get("trust", ["0"])[0] != "1" or c["trust"])
             and all(query.get(field, [c[field]])[0] == c[field] for field in ("province", "city", "industry"))]
    return sorted(found, key=lambda c: c["id"])


def result_page(url, query):
    size, page = int(query.get("pageSize", ["20"])[0]), int(query.get("beginPage", ["1"])[0])
    found = search(query)
    rows = "".join('<li><a class="company" href="%s" data-member="%s" data-trust="%d">%s</a> <a href="%s">联系方式</a></li>\n'
                   % (c["website"], c["id"], c["trust"], html.escape(c["name"]), c["website"])
                   for c in found[(page - 1) * size:page * size])
    more = ""
    if page * size < len(found):
        query = dict(query, beginPage=[str(page + 1)])
        more = '<a class="next" href="%s?%s">\n下一页\n</a>\n' % (url.split("?")[0], urlencode(query, doseq=True))
    return "<html><head><title>搜索结果</title></head><body>\n<ul class=\"company-list\">\n%s</ul>\n%s</body></html>" % (rows, more)


def dl(label, value):
    return "<dl><dt>%s：</dt><dd>%s</dd></dl>\n" % (label, value)


def trust_page(c):
    wangpu = c["kind"] == "wangpu"
    name = ('<span class="contact-name">%s</span>' if wangpu else '<a class="membername" href="#">%s</a>') % c["contact"]
    title = "%s %s 旺铺" % (c["contact"], c["mobile"]) if wangpu else c["name"] + " 诚信通档案"
    return ("<html><head><title>%s</title></head><body>\n<div class=\"profile\" data-id=\"memberId=%s\">\n" % (title, c["id"])
            + dl("联系人", "%s&nbsp;%s（%s）" % (name, c["gender"], c["position"])) + dl("电话", c["phone"])
            + dl("移动电话", "" if wangpu else c["mobile"]) + dl("传真", c["fax"]) + dl("地址", c["address"])
            + dl("邮编", c["postcode"]) + dl("电子邮箱", c["email"])
            + dl("公司主页", '<a href="%s">%s</a>' % (c["website"], c["website"]))
            + "<div class=\"trust\">诚信通第<em>%d</em>年，诚信指数<em>%d</em></div>\n" % (c["trust_year"], c["trust_number"])
            + "<div class=\"club\" title=\"%s\">%s</div>\n</div></body></html>" % (c["club"], c["club"]))


def free_page(c):
    if c["kind"] == "outside":
        line = '<div style="margin:3px 0;">%s %s</div>\n'
        return ("<html><body><div>\n" + line % ("联系人:", "<strong>%s</strong>" % c["contact"])
                + line % ("性&nbsp;&nbsp;别:", "男" if c["gender"] == "先生" else "女")
                + line % ("职&nbsp;&nbsp;位:", c["position"]) + line % ("座&nbsp;&nbsp;机:", c["phone"])
                + line % ("传&nbsp;&nbsp;真:", c["fax"]) + line % ("移动电话:", c["mobile"])
                + line % ("地&nbsp;&nbsp;址:", c["address"]) + line % ("邮&nbsp;&nbsp;编:", c["postcode"])
                + '<div style="margin:3px 0;">E-mail: %s<br />\n</div>\n' % c["email"]
                + line % ("国家/地区:", "中国") + line % ("省份:", c["province"]) + "</div></body></html>")
    li = "<li><span>%s：</span>%s</li>\n"
    return ("<html><head><title>%s</title></head><body>\n<input type=\"hidden\" name=\"loginId\" value=\"%s\"/>\n<ul class=\"contact\">\n"
            % (c["name"], c["id"]) + li % ("电话", c["phone"]) + li % ("移动电话", c["mobile"]) + li % ("传真", c["fax"])
            + li % ("地址", c["address"]) + li % ("电子邮箱", c["email"]) + "</ul></body></html>")


class Handler(BaseHTTPRequestHandler):
    def send(self, status, body, kind="text/html"):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        company = COMPANIES.get(query.get("memberId", [""])[0])
        if url.path.endswith(("/offer_search.htm", "/company_search.htm", "/category_search.htm")):
            return self.send(200, result_page(self.path, query))
        if company is None:
            return self.send(404, "<html><body>没有这个会员</body></html>")
        if url.path.endswith("/showTrustworthyCertified.htm") and company["trust"]:
            return self.send(200, trust_page(company))
        if url.path.endswith("/showRealNameCertified.htm") and not company["trust"]:
            return self.send(200, free_page(company))
        if url.path.endswith("/getMemberNodeAttrs.do"):
            return self.send(200, json.dumps({"memberId": company["id"], "contact_name": company["contact"]}, ensure_ascii=False), "application/json")
        self.send(404, "<html><body>没有这个页面</body></html>")


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8266)
    parser.add_argument("--data", required=True)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as data:
        COMPANIES.update((c["id"], c) for c in json.load(data))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("b2b site stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
