#!/usr/bin/env python3
"""Stand-in for the vendor's web site, on this machine only: HTTPS on 127.0.0.1:443.

Each request's path and query is appended to requests.log in the folder given as the argument,
which also holds cert.pem and key.pem. The e-mail check (id=10003) is answered with the XML that
XmlParser reads, for the e-mail in the query. It stands in for a licence service, so it never
grants one: isEmailValidated is 0 and there is no license. Other requests get an empty 200.
"""
import http.server
import os
import ssl
import sys
import urllib.parse
from xml.sax.saxutils import escape

folder = sys.argv[1]


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        with open(os.path.join(folder, "requests.log"), "a") as log:
            log.write(self.path + "\n")
        query = urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query)
        body = b""
        if query.get("id") == ["10003"]:
            email = escape(query.get("email", [""])[0])
            body = ("<reply><email>%s</email><isEmailValidated>0</isEmailValidated></reply>" % email).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
