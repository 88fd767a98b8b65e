#!/usr/bin/env python3
"""Stand-in for the tenant server's user service (UserService, SOAP), and a small working
replacement for the machine-name DNS web service (ToucanDNS, Dns.asmx); neither is reachable here.

UserService is sign-in and billing, so it is not rebuilt: it refuses every sign-in and
authentication, has no orders (so a licence account has 0 SMS pieces: unpaid) and refuses whatever
else is asked of it, a submitted usage record included.

ToucanDNS keeps machines and their addresses for as long as it runs: CreateNewMachine (with the
--admin-token) makes a machine and answers the token that sets its address, DeleteMachine removes
one, SetIp gives a machine the address of the client that calls, GetIp answers a machine's address
("" for none).

    python3 stubs/toucan_server.py --port 8264
"""
import argparse
import sys
import uuid
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer
from os.path import dirname

sys.path.insert(0, dirname(__file__))
from west263_sms import SOAP, Handler as SoapHandler, fault  # noqa: E402

TENANT_NS = "http://ts.service.example/usersrv"
DNS_NS = "http://tempuri.org/"


def answer(ns, op, result=None):
    inner = "" if result is None else "<%sResult>%s</%sResult>" % (op, result, op)
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="%s"><soap:Body><%sResponse xmlns="%s">%s</%sResponse>'
            '</soap:Body></soap:Envelope>' % (SOAP, op, ns, inner, op))


class Refused(Exception):
    pass


def tenant(op, args):
    """The answers of a service that signs nobody in and sells nothing."""
    if op in ("AuthenticateUser", "AuthenticateUserX", "KeepLive"):
        return "false"
    if op == "GetUserOrderForms":
        return ""
    raise Refused("未登录: " + op + " 被拒绝")


class Dns:
    admin = "admin"
    machines = {}  # name -> {"token": ..., "ip": ...}

    @classmethod
    def call(cls, op, args, client):
        name = args.get("machineName", "")
        if op == "CreateNewMachine":
            if args.get("adminToken") != cls.admin:
                raise Refused("管理令牌错误")
            if name in cls.machines:
                raise Refused("机器已存在: " + name)
            cls.machines[name] = {"token": uuid.uuid4().hex, "ip": ""}
            return cls.machines[name]["token"]
        if op == "DeleteMachine":
            if args.get("adminToken") != cls.admin:
                raise Refused("管理令牌错误")
            return "true" if cls.machines.pop(name, None) else "false"
        if op == "GetIp":
            return cls.machines.get(name, {}).get("ip", "")
        if op == "SetIp":
            machine = cls.machines.get(name)
            if machine is None or machine["token"] != args.get("opToken"):
                raise Refused("令牌错误")
            machine["ip"] = client
            return client
        raise Refused("no such operation: " + op)


class Handler(SoapHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            call = ET.fromstring(body).find("{%s}Body" % SOAP)[0]
        except (ET.ParseError, TypeError, IndexError):
            return self.reply(500, fault("not a SOAP request"))
        ns, op = call.tag[1:].split("}")
        args = {child.tag.split("}")[1]: child.text or "" for child in call}
        try:
            if ns == TENANT_NS and self.path.lower().endswith("/userservice.asmx"):
                result = tenant(op, args)
            elif ns == DNS_NS and self.path.lower().endswith("/dns.asmx"):
                result = Dns.call(op, args, self.client_address[0])
            else:
                return self.reply(404, fault("no such service: " + self.path))
        except Refused as refused:
            return self.reply(500, fault(str(refused)))
        self.reply(200, answer(ns, op, result))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8264)
    parser.add_argument("--admin-token", default="admin")
    args = parser.parse_args()
    Dns.admin = args.admin_token
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("toucan stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
