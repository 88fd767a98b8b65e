#!/usr/bin/env python3
"""Stand-in for the B2B sites the spiders read, which are not reachable here; the program reaches
them through http_proxy. Every page is built per request from the data file of categories and
companies given at its start.

- cp.hc360.com/: the category home page; cp.hc360.com/cp{id}/: a category page and its
  sub-categories.
- s.hc360.com/supplier/cp{id}.html (page N: cp{id}_p_{N}.html): the suppliers of a category, 20 a
  page; {account}.b2b.hc360.com/shop/company/company.html and /shop/aboutus.html: their pages.
- www.b2b.hc360.com/cgi-bin/so/...?word=&firstPage=: the member search, 10 a page; the members'
  contact pages ({account}.huicn.hc360.com/, {account}.china.cn/: kind plain, in one of three
  layouts) and certified shops ({account}.b2b.hc360.com/shop/company.html: kind certified).
- www.alibaba.com/companies?SearchText=: the company search list, each company's value written as
  an arrow character; www.alibaba.com/trade/search?SearchText=&pageSize=&pageNumber=: the ranking
  search over the companies' products.

    python3 stubs/b2b_spider_sites.py --port 8267 --data stubs/b2b_spider_sites.json
"""
import argparse
import html
import json
import re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote_plus, urlencode, urlsplit

DATA = {}
ARROWS = ["21e7", "21e9", "21e8", "21e6", "2191", "2193", "2192", "2190"]


def categories(items=None):
    for item in DATA["categories"] if items is None else items:
        yield item
        yield from categories(item["subs"])


def home_page():
    mods = "".join('<div class="mod-s1 clearfloat"><h3><a href="http://cp.hc360.com/cp%s/">%s</a></h3><dl>%s</dl></div>\n'
                   % (c["id"], c["title"], "".join('<dd><a href="http://cp.hc360.com/cp%s/">%s</a></dd>' % (s["id"], s["title"]) for s in c["subs"]))
                   for c in DATA["categories"])
    return '<html><body><div class="list-cont">\n%s</div></body></html>' % mods


def category_page(cat):
    link = '<a href="http://cp.hc360.com/cp%s/">%s</a>'
    items = "".join('<li class="clearfloat"><h6>%s</h6><ul>%s</ul></li>'
                    % (link % (s["id"], s["title"]), "".join('<li class="item">%s</li>' % link % (t["id"], t["title"]) for t in s["subs"]))
                    for s in cat["subs"]) or '<li class="item">暂无</li>'
    return ('<html><body><div class="mod crumb"><div class="crumb-title">%s</div></div>\n<ul class="sideNav clearfloat">%s</ul></body></html>'
            % (cat["title"], items))


def supplier_page(cat_id, page):
    found = [c for c in DATA["companies"] if c["category"] == cat_id]
    rows = "".join('<dl><dt><a href="#">图</a><a href="http://vip.b2b.hc360.com:6001/%s">%s</a></dt></dl>\n' % (c["account"], c["name"])
                   for c in found[(page - 1) * 20:page * 20])
    last = page * 20 >= len(found)
    nxt = '<a class="%s" href="/supplier/cp%s_p_%d.html">下一页</a>' % ("next-disabled" if last else "page-next", cat_id, page + 1)
    return ('<html><body><div class="content">\n%s</div><p class="pages">共%d个 %s</p></body></html>' % (rows, len(found), nxt))


def company_page(c):
    cells = {1: c["name"], 2: c["representative"], 4: "ISO9001", 5: c["area"], 6: c["address"], 7: c["postcode"], 8: "无",
             12: c["gender"], 13: c["contact"], 14: c["position"], 15: c["phone"], 16: c["mobile"], 17: c["fax"], 18: c["website"]}
    rows = "".join("<tr><td>项%d：</td><td>%s</td></tr>" % (i, cells.get(i, "")) for i in range(30))
    return '<html><body><div class="show-contact mt20"><table><tbody>%s</tbody></table></div></body></html>' % rows


def about_page(c):
    return ('<html><body><p>[产品范围]:%s</p>\n<p>[公司成立时间]:2005年</p>\n'
            '<ul class="tb mt10"><tr><td class="dip_intr_img"><img alt="QS认证"/></td></tr></ul>\n<table class="gstable"><tbody>\n<tr><th width="90">经营模式：</th><td></td><td>%s</td></tr>\n'
            '<tr><th><span><em>注册资本：</em></span></th><td class="wt2">%s</td></tr>\n</tbody></table></body></html>'
            % (" ".join(c["products"]), c["business"], c["capital"]))


def search_page(url, query):
    word, page = query.get("word", [""])[0], int(query.get("firstPage", ["1"])[0])
    found = [c for c in DATA["companies"] if word and (word in c["name"] or word in c["keywords"])]
    if not found:
        return '<html><body><div class="mod-search-none">没有找到</div></body></html>'
    pages = (len(found) + 9) // 10
    rows = "".join('<ul><li><a href="%s">%s</a></li><li>%s</li></ul>' % (member_url(c), c["name"], c["area"]) for c in found[(page - 1) * 10:page * 10])
    links = "".join('<a href="%s?%s">%d</a>' % (url.path, urlencode(dict(query, firstPage=[str(p)]), doseq=True), p) for p in range(1, pages + 1))
    return ('<html><body><div id="cse_list_blocks">\n<div id="cse_search_result"><div class="fl-l wp100 cse_search_ul">%s</div></div>\n'
            '<div id="cse_search_pager"><span class="curpage">%d</span>%s</div></div></body></html>' % (rows, page, links))


def member_url(c):
    return {"huicn": "http://%s.huicn.hc360.com", "chinacn": "http://%s.china.cn",
            "certified": "http://%s.b2b.hc360.com/shop/company.html"}[c["kind"]] % c["account"]


def render(tree):
    out = ""
    for tag in sorted({key[0] for key in tree if key != "text"}):
        last = max(key[1] for key in tree if key[0] == tag)
        for i in range(1, last + 1):
            node = tree.get((tag, i), {})
            out += "<%s>%s%s</%s>" % (tag, node.get("text", ""), render(node), tag)
    return out


def layout_page(paths):
    tree = {}
    for path, text in paths:
        node = tree
        for step in path.split("/"):
            m = re.match(r"(\w+)(?:\[(\d+)\])?$", step)
            node = node.setdefault((m.group(1), int(m.group(2) or 1)), {})
        node["text"] = text
    return "<html><body>%s</body></html>" % render(tree)


def plain_page(c):
    """The three layouts a member's contact page may have; c["layout"] picks one."""
    name, contact, desc = [("div[6]/div[3]/div[1]/div[2]/div[1]/div/h1", "div[6]/div[5]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]",
                            "div[6]/div[5]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]"),
                           ("div[7]/div[3]/div[1]/div[2]/div[1]/div/h1", "div[7]/div[5]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]",
                            "div[7]/div[5]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]"),
                           ("div[5]/div[2]/div[1]/div[1]/div[1]/div/h1", "div[5]/div[3]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]",
                            "div[5]/div[3]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]")][c["layout"]]
    fields = "".join("<div><span>%s：</span><span>%s</span></div>" % pair for pair in contact_fields(c))
    return layout_page([(name, c["name"]), (contact, fields), (desc, "主营" + " ".join(c["products"]))])


def contact_fields(c):
    return [("联系人", c["contact"]), ("电话", c["phone"]), ("手机", c["mobile"]), ("传真", c["fax"]), ("地区", c["area"])]


def certified_page(c):
    fields = "".join("<p><span>%s：</span><span>%s</span></p>\n" % pair for pair in contact_fields(c))
    return ('<html><head><title>%s</title></head>\n<!--该语言已经通过B2B认证：英语-->\n<body><div id="content_wrap"><div><div class="side_c clearfix">'
            '<div class="main_box"><div class="side_content"><div class="com_info"><span class="clients_name">%s</span><div class="com_base_info"><div>\n%s'
            '</div></div></div></div></div></div></div></div>\n<!--%s-->\n</body></html>' % (c["name"], c["name"], fields, " " * 1024))


def company_list(query):
    word = query.get("SearchText", [""])[0]
    found = [c for c in DATA["companies"] if word and word in " ".join(c["products"])]
    entries = "".join('<span class="to-account"><a href="/Businessinfo__%s/index.html"><span class=\'keyword\'>%s</span></a></span>\n'
                      % (c["account"], ARROWS[c["value"] - 1]) for c in found)
    return ('<html><body><span> 共 1 页</span>\n<span class="to-args" tag="container">%s\n%s</span>\n'
            '<a trace="company_sort" href="#">end</a></body></html>' % ("." * 200, entries))


def ranking_page(query):
    word = query.get("SearchText", [""])[0].replace("_", " ")
    size, page = int(query.get("pageSize", ["48"])[0]), int(query.get("pageNumber", ["1"])[0])
    found = [(c, p) for c in DATA["companies"] for p in c["products"] if word in p]
    cards = "".join('<div class="search-card-m-sale-features__item"><a class="search-card-e-company" href="#">%s</a>'
                    '<a class="search-card-e-titlelink" title="%s" href="//www.alibaba.com/product-detail/%s_%d.html">%s</a>'
                    '<span class="search-card-e-seller">%s.en.alibaba.com</span> rank: \'%d\' <div class="m-sale-features__value">x</div></div>\n'
                    % (c["name"], p, c["account"], i, p, c["account"], i + 1)
                    for i, (c, p) in enumerate(found) if (page - 1) * size <= i < page * size)
    return "<html><body>\n%s</body></html>" % cards


class Handler(BaseHTTPRequestHandler):
    def send(self, status, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        host, path, query = url.hostname or "", re.sub("/+", "/", url.path), parse_qs(url.query)
        cats = {c["id"]: c for c in categories()}
        accounts = {c["account"]: c for c in DATA["companies"]}
        account = host.split(".")[0]
        m = re.match(r"/cp(\d+)/$", path)
        s = re.match(r"/supplier/cp(\d+)(?:_p_(\d+))?\.html$", path)
        if host == "cp.hc360.com" and path == "/":
            return self.send(200, home_page())
        if host == "cp.hc360.com" and m and m.group(1) in cats:
            return self.send(200, category_page(cats[m.group(1)]))
        if host == "s.hc360.com" and s:
            return self.send(200, supplier_page(s.group(1), int(s.group(2) or 1)))
        if host == "www.b2b.hc360.com" and path.startswith("/cgi-bin/so/"):
            return self.send(200, search_page(url, query))
        if host == "www.alibaba.com" and path == "/companies":
            return self.send(200, company_list(query))
        if host == "www.alibaba.com" and path == "/trade/search":
            return self.send(200, ranking_page(query))
        c = accounts.get(account)
        if c and host.endswith(".b2b.hc360.com") and path == "/shop/company/company.html":
            return self.send(200, company_page(c))
        if c and host.endswith(".b2b.hc360.com") and path == "/shop/aboutus.html":
            return self.send(200, about_page(c))
        if c and c["kind"] == "certified" and path == "/shop/company.html":
            return self.send(200, certified_page(c))
        if c and c["kind"] in ("huicn", "chinacn") and path == "/":
            return self.send(200, plain_page(c))
        self.send(404, "<html><body>没有这个页面</body></html>")


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8267)
    parser.add_argument("--data", required=True)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as data:
        DATA.update(json.load(data))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("b2b spider sites stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
