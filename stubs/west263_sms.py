#!/usr/bin/env python3
"""Stand-in for the West263 SMS SOAP service (sendsms.asmx, operation Sendsms), which is not
reachable here. The program reaches it through http_proxy: every request that comes to this
server is answered as the service would answer it.

Sendsms takes smsData (Mobile, SendContent, Port, Maildomain, key, IsStopcode). The reply
(SendsmsResult) is "1" when the SMS is taken; a number that is not an 11-digit mobile number
starting with 1 (several may be given, comma separated) is refused with a message. Each SMS taken
is appended as a JSON line to the --record file.

    python3 stubs/west263_sms.py --port 8263 --record sent.jsonl
    http_proxy=http://127.0.0.1:8263 mono src/bin/Debug/net48/App.exe
"""
import argparse
import json
import re
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NS = "http://tempuri.org/"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
MOBILE = re.compile(r"^1\d{10}$")


def answer(result):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="%s"><soap:Body>'
            '<SendsmsResponse xmlns="%s"><SendsmsResult>%s</SendsmsResult></SendsmsResponse>'
            '</soap:Body></soap:Envelope>' % (SOAP, NS, result))


def fault(text):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="%s"><soap:Body><soap:Fault>'
            '<faultcode>soap:Client</faultcode><faultstring>%s</faultstring>'
            '</soap:Fault></soap:Body></soap:Envelope>' % (SOAP, text))


class Handler(BaseHTTPRequestHandler):
    record = None

    def reply(self, status, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if not self.path.lower().endswith("/sendsms.asmx"):
            return self.reply(404, fault("no such service: " + self.path))
        try:
            sms = ET.fromstring(body).find(".//{%s}Sendsms/{%s}smsdata" % (NS, NS))
            fields = {child.tag.split("}")[1]: child.text or "" for child in sms}
        except (ET.ParseError, TypeError, AttributeError):
            return self.reply(500, fault("not a Sendsms request"))
        numbers = [n.strip() for n in fields.get("Mobile", "").split(",")]
        bad = [n for n in numbers if not MOBILE.match(n)]
        if bad:
            return self.reply(200, answer("号码错误:" + ",".join(bad)))
        with open(self.record, "a", encoding="utf-8") as out:
            for n in numbers:
                out.write(json.dumps({"mobile": n, "content": fields.get("SendContent", ""),
                                      "account": fields.get("Maildomain", "")}, ensure_ascii=False) + "\n")
        self.reply(200, answer("1"))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8263)
    parser.add_argument("--record", default="west263-sent.jsonl")
    args = parser.parse_args()
    Handler.record = args.record
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("west263 stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
