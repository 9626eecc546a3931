#!/usr/bin/env python3
"""Stand-in for the servers DriverScanner calls at fixed https names: the licence server, the
support desk and the push-message server. None of them can be had here.

It listens on 127.0.0.1 as an HTTPS proxy (the run points https_proxy at it), answers CONNECT for
the program's hosts, speaks TLS there with a certificate from a CA it makes at start and adds to
Mono's trust with `cert-sync --user`, and routes the requests by path:
  licence server  api/Trial, api/Time-Check, api/Check-key, api/notification: always refuses
  support desk    api/support: stores each request in support-requests.json, answers its ticket
  push messages   api/notification-to-user-driverupdator: hands out push-queue.json's messages

Usage: servers.py STATE_DIR   (writes the proxy's port to STATE_DIR/proxy.port)
"""
import datetime
import http.server
import json
import os
import ssl
import subprocess
import sys
import threading
import urllib.parse

HOSTS = ["service.driverscanner.example", "licensing.example", "vendor.example", "support-portal.example"]
STATE = sys.argv[1]
LOCK = threading.Lock()


def make_certificate():
    """A CA for this machine (made once, trusted by Mono), and a certificate for the hosts."""
    ca_dir = os.path.join(os.path.expanduser("~"), ".cache", "driverscanner-stubs")
    os.makedirs(ca_dir, exist_ok=True)
    ca_key, ca_pem = os.path.join(ca_dir, "ca.key"), os.path.join(ca_dir, "ca.pem")
    if not os.path.exists(ca_pem):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                        "-keyout", ca_key, "-out", ca_pem, "-subj", "/CN=DriverScanner stand-in CA"],
                       check=True, capture_output=True)
    subprocess.run(["cert-sync", "--user", ca_pem], check=True, capture_output=True)
    key, csr, pem, ext = (os.path.join(STATE, name) for name in ("host.key", "host.csr", "host.pem", "host.ext"))
    with open(ext, "w") as f:
        f.write("subjectAltName=" + ",".join("DNS:" + host for host in HOSTS) + "\nextendedKeyUsage=serverAuth\n")
    subprocess.run(["openssl", "req", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", csr,
                    "-subj", "/CN=" + HOSTS[0]], check=True, capture_output=True)
    subprocess.run(["openssl", "x509", "-req", "-in", csr, "-CA", ca_pem, "-CAkey", ca_key, "-CAcreateserial",
                    "-days", "30", "-extfile", ext, "-out", pem], check=True, capture_output=True)
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.load_cert_chain(pem, key)
    return context


def read_list(name):
    path = os.path.join(STATE, name)
    if not os.path.exists(path):
        return []
    with open(path) as f:
        return json.load(f)


def write_list(name, items):
    with open(os.path.join(STATE, name), "w") as f:
        json.dump(items, f, indent=1)


def licence(path, form):
    """The licence server refuses whatever is sent, in the shape each caller parses."""
    if path == "/api/Trial":
        return ["400", "Your 15 days free trial version has expired!"]
    if path == "/api/Time-Check":
        return {"status": "400", "message": "Your 15 days free trial has expired!"}
    if path == "/api/Check-key":
        return ["404", "The license key is not valid."]
    return ["400", "No notification for an unlicensed copy."]


def support(form):
    with LOCK:
        requests = read_list("support-requests.json")
        ticket = len(requests) + 1
        requests.append({"ticket": ticket, **{k: form.get(k, "") for k in ("mac", "subject", "email", "mesg")}})
        write_list("support-requests.json", requests)
    return ["200", "Ticket #%d received: %s" % (ticket, form.get("subject", ""))]


def push(query):
    with LOCK:
        queue = read_list("push-queue.json")
        write_list("push-queue.json", [])
    now = datetime.datetime.now().isoformat(timespec="seconds")
    fields = {"user_id": "", "product_id": 0, "macaddress": query.get("mac", ""), "device": "Driver",
              "created_at": now, "updated_at": now}
    return {"status": True, "data": [{**fields, "id": n + 1, **message} for n, message in enumerate(queue)]}


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, format, *args):
        pass

    def do_CONNECT(self):
        host = self.path.rsplit(":", 1)[0]
        if host not in HOSTS:
            self.send_error(502, "No stand-in for " + host)
            return
        self.send_response(200, "Connection established")
        self.end_headers()
        self.wfile.flush()
        self.connection = CONTEXT.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.close_connection = False

    def do_GET(self):
        self.route({})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        self.route({k: v[0] for k, v in urllib.parse.parse_qs(body).items()})

    def route(self, form):
        url = urllib.parse.urlsplit(self.path)
        if url.path == "/api/support":
            answer = support(form)
        elif url.path == "/api/notification-to-user-driverupdator":
            answer = push({k: v[0] for k, v in urllib.parse.parse_qs(url.query).items()})
        elif url.path in ("/api/Trial", "/api/Time-Check", "/api/Check-key", "/api/notification"):
            answer = licence(url.path, form)
        else:
            self.send_error(404)
            return
        data = json.dumps(answer).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


CONTEXT = make_certificate()
server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Handler)
with open(os.path.join(STATE, "proxy.port.tmp"), "w") as f:
    f.write(str(server.server_address[1]))
os.replace(os.path.join(STATE, "proxy.port.tmp"), os.path.join(STATE, "proxy.port"))
server.serve_forever()
