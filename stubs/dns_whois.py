#!/usr/bin/env python3
"""Stand-in for the DNS server and the whois server that the program asks of a company's mail
domain, from a data file: {"mx": {"domain": [[preference, "host"], ...]}, "whois": {"domain":
"text"}}. DNS (UDP) answers MX queries, NXDOMAIN for a domain the file lacks; whois (TCP) answers
the text of the domain asked on the first line, or "No match".

    python3 stubs/dns_whois.py --dns-port 15353 --whois-port 14343 --data domains.json
"""
import argparse
import json
import socket
import socketserver
import struct
import threading

DATA = {"mx": {}, "whois": {}}


def encode_name(name):
    return b"".join(bytes([len(p)]) + p.encode("ascii") for p in name.strip(".").split(".")) + b"\0"


def answer(query):
    ident, flags = struct.unpack(">HH", query[:4])
    pos, labels = 12, []
    while query[pos]:
        labels.append(query[pos + 1:pos + 1 + query[pos]].decode("ascii"))
        pos += query[pos] + 1
    qtype = struct.unpack(">H", query[pos + 1:pos + 3])[0]
    question = query[12:pos + 5]
    domain = ".".join(labels).lower()
    records = DATA["mx"].get(domain)
    if records is None:
        return struct.pack(">HHHHHH", ident, 0x8183, 1, 0, 0, 0) + question
    body = b""
    if qtype == 15:
        for preference, host in records:
            rdata = struct.pack(">H", preference) + encode_name(host)
            body += struct.pack(">HHHIH", 0xC00C, 15, 1, 300, len(rdata)) + rdata
    count = len(records) if qtype == 15 else 0
    return struct.pack(">HHHHHH", ident, 0x8180, 1, count, 0, 0) + question + body


class Whois(socketserver.StreamRequestHandler):
    def handle(self):
        domain = self.rfile.readline().decode("utf-8").strip().lower()
        self.wfile.write(DATA["whois"].get(domain, "No match for \"%s\".\n" % domain).encode("utf-8"))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--dns-port", type=int, default=15353)
    parser.add_argument("--whois-port", type=int, default=14343)
    parser.add_argument("--data", required=True)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as data:
        DATA.update(json.load(data))
    DATA["mx"] = {k.lower(): v for k, v in DATA["mx"].items()}
    DATA["whois"] = {k.lower(): v for k, v in DATA["whois"].items()}
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    whois = socketserver.ThreadingTCPServer(("127.0.0.1", args.whois_port), Whois)
    threading.Thread(target=whois.serve_forever, daemon=True).start()
    dns = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    dns.bind(("127.0.0.1", args.dns_port))
    print("dns on 127.0.0.1:%d, whois on 127.0.0.1:%d" % (args.dns_port, args.whois_port), flush=True)
    while True:
        query, client = dns.recvfrom(512)
        try:
            dns.sendto(answer(query), client)
        except (IndexError, struct.error):
            pass


if __name__ == "__main__":
    main()
