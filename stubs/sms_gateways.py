#!/usr/bin/env python3
"""Stand-in for the three SMS gateways that a marketing task can be sent through, which are not
reachable here; the program reaches it through http_proxy.

- DaZhangGui (10690580 platform): GET .../servlet/UserServiceAPI?method=sendUtf8Msg&username=
  &password=&mobile=&content= (UTF-8); answers a code, 0 for taken.
- JXu: POST .../api/send, form account, password, mobile, content; answers "code,message".
- Fenlelio: SOAP SendOne(name, pass, phone, msg) at .../user/SmsService.asmx; answers
  "error:code,time:".

Each takes an SMS to an 11-digit mobile number starting with 1 whose content is not empty and at
most 500 characters, appends it as a JSON line to the --record file, and refuses the rest with the
gateway's error code (-3 a bad number, -4 empty content, -5 too long).

    python3 stubs/sms_gateways.py --port 8265 --record sms.jsonl
"""
import argparse
import json
import re
import sys
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer
from os.path import dirname
from urllib.parse import parse_qs, urlsplit

sys.path.insert(0, dirname(__file__))
from west263_sms import SOAP, Handler as SoapHandler, fault  # noqa: E402

FENLELIO_NS = "http://user.fenlelioSMS.prirolio/"
MOBILE = re.compile(r"^1\d{10}$")
MESSAGES = {-3: "手机号码错误", -4: "短信内容为空", -5: "短信内容过长"}


class Handler(SoapHandler):
    def take(self, gateway, mobile, content):
        """0 when the SMS is taken (and recorded), else the gateway's error code."""
        if not MOBILE.match(mobile or ""):
            return -3
        if not content:
            return -4
        if len(content) > 500:
            return -5
        with open(self.record, "a", encoding="utf-8") as out:
            out.write(json.dumps({"gateway": gateway, "mobile": mobile, "content": content}, ensure_ascii=False) + "\n")
        return 0

    def text(self, body):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        if not url.path.endswith("/servlet/UserServiceAPI"):
            return self.text("-100")
        query = parse_qs(url.query)
        field = lambda name: query.get(name, [""])[0]
        self.text(str(self.take("dazhanggui", field("mobile"), field("content"))))

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        path = urlsplit(self.path).path
        if path.endswith("/api/send"):
            form = parse_qs(body.decode("utf-8"))
            code = self.take("jxu", form.get("mobile", [""])[0], form.get("content", [""])[0])
            return self.text("%d,%s" % (code, MESSAGES.get(code, "发送成功")))
        if path.lower().endswith("/user/smsservice.asmx"):
            try:
                call = ET.fromstring(body).find(".//{%s}SendOne" % FENLELIO_NS)
                args = {child.tag.split("}")[1]: child.text or "" for child in call}
            except (ET.ParseError, TypeError):
                return self.reply(500, fault("not a SendOne request"))
            code = self.take("fenlelio", args.get("phone", ""), args.get("msg", ""))
            return self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
                              '<SendOneResponse xmlns="%s"><SendOneResult>error:%d,time:</SendOneResult></SendOneResponse>'
                              '</soap:Body></soap:Envelope>' % (SOAP, FENLELIO_NS, code))
        self.reply(404, fault("no such service: " + self.path))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8265)
    parser.add_argument("--record", default="sms-gateways.jsonl")
    args = parser.parse_args()
    Handler.record = args.record
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("sms gateways stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
