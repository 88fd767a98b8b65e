#!/usr/bin/env python3
"""Stand-in for the Chinese site's seller back office and its shop, album, club, blog and counter
pages, which are not reachable here; the program reaches them through http_proxy. Every page and
JSON answer is built per request from the data file given at its start, and only a request that
carries the session cookie the data file names gets a back-office page or answer: any other is sent
to the sign-in page (or told so in JSON). The shop's album and offer pages, the club's home and the
blog pages are open.

- hz-managercn.products.cn.alibaba.com/asks/view/products_list.atm?starRank=&currentPageNum=: the
  seller's products of a star rank, 40 a page. post.china.alibaba.com/product/wizard/check_cat.htm
  (POST productID): re-posts a product, which counts as recommending it; the same product again
  within throttle_seconds is answered with the throttle text.
- recomm.cn.alibaba.com/recomm/getMyOfferList.json, cancelRecommSearch.json?offerId=: the offers and
  the recommended ones, and ending a recommendation.
- photo.china.alibaba.com/album/delete_album.htm?albumId=; {user}.china.alibaba.com/album/myalbum.htm
  ?pageNum=: the albums, 4 a page; {user}.1688.com/page/offerlist-pname--offerid-p{N}.html: the
  shop's offers, 4 a page.
- mypublicclub.alibaba.com/ (hot posts), /mpc/notelist.htm?clubNoteId= (a thread and its reply
  form), /mpc/post_note.htm?threadId= (POST, the form's token): the club.
- blog.china.alibaba.com/ (hot blog users), {account}.blog.alibaba.com/album.htm (its visitors).
- changyan.taobao.com/pc_server/count?key=: the sign-on counter, which counts the requests of each
  key and sets the cna cookies.
- hz.productposting.alibaba.com/product/products_manage.htm (its form token), ajax_group_list.do and
  ajax_product_list.do?page=&size=&ownerMemberId=&groupId=: the English site's products, as JSON.

    python3 stubs/alibaba_seller_office.py --port 8268 --data stubs/alibaba_seller_office.json
"""
import argparse
import html
import json
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

DATA = {}
LOCK = threading.Lock()
COUNTS = {}
REPOSTED = {}


def product_list(query):
    star, page = int(query.get("starRank", ["0"])[0]), int(query.get("currentPageNum", ["1"])[0])
    found = [p for p in DATA["products"] if p["star"] == star]
    pages = (len(found) + 39) // 40
    rows = "".join('<tr index="%d">\n<td><a href="http://detail.china.alibaba.com/buyer/offerdetail.htm?pid=%d">查看</a></td>\n'
                   '<td><a href="#">subclass_of_this_product_is:%s</a></td>\n<td><a href="#">title_of_this_offer_shown_as:%s</a></td>\n'
                   '<td><i class="star_rank" s_r="%d" "></i></td>\n<td>\n<img class="pic" src="%s"">\n'
                   '</td><td align="center">%s</td><td align="center">%s</td><td align="right">¥ %s</td><td align="center">正常</td></tr>\n'
                   % (i, p["id"], p["subclass"], p["title"], p["star"], p["img"], p["over"], p["post"], p["price"])
                   for i, p in enumerate(found[(page - 1) * 40:page * 40]))
    return ('<html><body><div class="title">产品管理&nbsp;<span style="color:red; position:relative; top:2px; left: 12px;">%d / %d</span></div>\n'
            '<input type="hidden" totalPageNum="%d" />\n<table>\n%s<tr index="%d"></tr></table></body></html>'
            % (page, len(found), pages, rows, len(found)))


def repost(form):
    pid = int(form.get("productID", ["0"])[0])
    product = next((p for p in DATA["products"] if p["id"] == pid), None)
    if product is None:
        return {"success": False, "msg": ["产品不存在，操作失败"]}
    with LOCK:
        if time.time() - REPOSTED.get(pid, 0) < DATA["throttle_seconds"]:
            return {"success": False, "msg": ["操作过于频繁，请稍后再试"]}
        REPOSTED[pid] = time.time()
        product["recomm"] = True
    return {"success": True, "msg": []}


def offer(p):
    return {"quickMessageOfferId": p["id"], "subject": p["title"] + "<!--skip_snapshot_analyze-->", "starMarkData": {"starMark": p["star"]},
            "approvedTime": p["post"] + " 10:00:00", "photoCoverUrl": p["img"], "recomm": p.get("recomm", False)}


def offer_list():
    recomm = [p for p in DATA["products"] if p.get("recomm")]
    return {"result": 0, "offer": {"allCount": len(DATA["products"]), "recommNUm": len(recomm), "currentPage": 1, "totalPage": 1,
                                   "list": [offer(p) for p in DATA["products"]], "recomm": [offer(p) for p in recomm]}}


def albums_page(page):
    items = "".join('<li class="album" data-albumid="%s"><a class="album-name" href="#" title="%s">%s</a><em class="count">%d</em></li>\n'
                    % (a["id"], a["name"], a["name"], a["count"]) for a in DATA["albums"][(page - 1) * 4:page * 4])
    return '<html><body><ul class="albums">\n%s</ul></body></html>' % items


def shop_page(page):
    offers = DATA["shop_offers"]
    pages = (len(offers) + 3) // 4
    items = "".join('<li data-index="%d"><div class="cnt-model"><div class="cnt-img"><a href="/offer/%s.html"><img src="%s" /></a></div>'
                    '<div class="cnt-desc"><a class="cnt-title" href="/offer/%s.html" title="%s">%s</a></div>'
                    '<div class="cnt-left cnt-price-wrap"><span class="cnt-price">￥%s</span>%s</div></div></li>\n'
                    % (i, o["id"], o["img"], o["id"], html.escape(o["title"]), html.escape(o["title"]), o["price"],
                       '<b class="status-alipay">支持支付宝</b>' if o["alipay"] else "")
                    for i, o in enumerate(offers[(page - 1) * 4:page * 4]))
    return ('<html><body><div data-role="offer-list"><ul class="offerlist"><ul class="offer-items">\n%s</ul>'
            '<div class="pagination-div m-container "><div class="page-count fl"><span class="page-count-pages">第 %d/ %d 页</span></div></div>'
            '</ul></div></body></html>' % (items, page, pages))


def club_home():
    links = "".join('<a href="/mpc/notelist.htm?clubNoteId=%s">%s</a><br />' % (t["id"], t["title"]) for t in DATA["threads"])
    return '<html><body><a href="/">首页</a><br />热门帖子<br />%s<br />活跃用户<br /></body></html>' % links


def thread_page(thread):
    notes = "".join('<li><a href="http://mypublicclub.alibaba.com/mpc/note.htm?threadId=%s&noteId=%d">%s</a><div class="note">%s</div></li>\n'
                    % (thread["id"], n["id"], n["subject"], n["note"]) for n in thread.setdefault("notes", []))
    return ('<html><body><h1>%s</h1><ul>\n%s</ul>\n<form method="post" action="http://mypublicclub.alibaba.com/mpc/post_note.htm?threadId=%s">'
            '<input type="hidden" name="action" value="post_answer"/><input type="hidden" name="forumId" value="%s"/>'
            '<input type="hidden" name="token" value="%s"/><input type="text" name="noteSubject" value=""/></form></body></html>'
            % (thread["title"], notes, thread["id"], thread["forum"], DATA["token"], ))


def post_note(thread, form):
    if form.get("token", [""])[0] != DATA["token"]:
        return None
    text = form.get("noteSubject", [""])[0]
    with LOCK:
        notes = thread.setdefault("notes", [])
        notes.append({"id": 1000 + len(notes), "subject": text, "note": text})
    return thread_page(thread)


def en_products(query):
    owner, group = query.get("ownerMemberId", [""])[0], query.get("groupId", [""])[0]
    size, page = int(query.get("size", ["20"])[0]), int(query.get("page", ["1"])[0])
    found = [p for p in DATA["en_products"] if p["ownerMemberId"] == owner and group in ("", p["groupId"])]
    return {"totalPage": (len(found) + size - 1) // size, "products": found[(page - 1) * size:page * size]}


def blog_links(accounts):
    return "".join('<a href="http://%s.blog.alibaba.com/">%s</a>\n' % (a, a) for a in accounts)


class Handler(BaseHTTPRequestHandler):
    def send(self, body, kind="text/html", headers=()):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def json(self, value, headers=()):
        self.send(json.dumps(value, ensure_ascii=False, separators=(",", ":")), "application/json", headers)

    def route(self, form):
        url = urlsplit(self.path)
        host, path, query = url.hostname or "", url.path, parse_qs(url.query)
        signed_in = DATA["session"] in self.headers.get("Cookie", "")
        if host == "post.china.alibaba.com" and path == "/product/wizard/check_cat.htm":
            return self.json(repost(form) if signed_in else {"success": False, "msg": ["请先登录，操作失败"]})
        # The shop's albums and offers, the club's and the blog's pages are open to anyone.
        if path == "/album/myalbum.htm":
            return self.send(albums_page(int(query.get("pageNum", ["1"])[0])))
        if host.endswith(".1688.com") and path.startswith("/page/offerlist-pname--offerid-p"):
            return self.send(shop_page(int(path.split("-p")[-1].split(".")[0])))
        if host == "mypublicclub.alibaba.com" and path == "/":
            return self.send(club_home())
        if host == "blog.china.alibaba.com":
            return self.send("<html><body>%s</body></html>" % blog_links(DATA["hot_blogs"] + ["blog"]))
        if host.endswith(".blog.alibaba.com") and path == "/album.htm":
            return self.send("<html><body>%s</body></html>" % blog_links(DATA["blog_visitors"].get(host.split(".")[0], [])))
        if not signed_in:
            return self.json({"result": -1}) if path.endswith(".json") else self.send("<html><body>请登录</body></html>")
        if host == "hz.productposting.alibaba.com" and path == "/product/products_manage.htm":
            return self.send('<html><body><form><input type="hidden" name="_csrf_token" value="%s"/></form></body></html>' % DATA["token"])
        if path == "/product/ajax_group_list.do" and query.get("_csrf_token", [""])[0] == DATA["token"]:
            return self.json({"groups": DATA["en_groups"]})
        if path == "/product/ajax_product_list.do" and query.get("_csrf_token", [""])[0] == DATA["token"]:
            return self.json(en_products(query))
        if path == "/asks/view/products_list.atm":
            return self.send(product_list(query))
        if path == "/recomm/getMyOfferList.json":
            return self.json(offer_list())
        if path == "/recomm/cancelRecommSearch.json":
            for p in DATA["products"]:
                if str(p["id"]) == query.get("offerId", [""])[0]:
                    p["recomm"] = False
            return self.json({"result": 0})
        if path == "/album/delete_album.htm":
            albums = DATA["albums"]
            kept = [a for a in albums if a["id"] != query.get("albumId", [""])[0]]
            DATA["albums"] = kept
            return self.json({"success": len(kept) < len(albums)})
        thread = next((t for t in DATA["threads"] if t["id"] in (query.get("clubNoteId", [""])[0], query.get("threadId", [""])[0])), None)
        if thread and path == "/mpc/notelist.htm":
            return self.send(thread_page(thread))
        if thread and path == "/mpc/post_note.htm" and form is not None:
            page = post_note(thread, form)
            return self.send(page if page else "<html><body>提交失败</body></html>")
        if host == "changyan.taobao.com" and path == "/pc_server/count":
            key = query.get("key", [""])[0]
            with LOCK:
                COUNTS[key] = count = COUNTS.get(key, 0) + 1
            return self.json({"count": count}, [("Set-Cookie", "cna=%s-%s; Path=/" % (DATA["cna"], key)), ("Set-Cookie", "sso_count=%d; Path=/" % count)])
        self.send_error(404)

    def do_GET(self):
        self.route(None)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", "0"))).decode("utf-8")
        self.route(parse_qs(body, keep_blank_values=True))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8268)
    parser.add_argument("--data", required=True)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as data:
        DATA.update(json.load(data))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("seller office stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
