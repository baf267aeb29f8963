#!/usr/bin/env python3
"""Stand-in for the vendor's web site (www.vendor.example), which can't be reached here.

It serves the files in its own folder by the request's path, whatever the host, so that
MyCrypt reaches it as its HTTP proxy: http_proxy=http://127.0.0.1:PORT.
Usage: python3 stubs/vendor-site/server.py [PORT]   (8080 when none is given)
"""
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=os.path.dirname(os.path.abspath(__file__)), **kwargs)

    def translate_path(self, path):
        # a request through a proxy names the whole URL: its path is what counts
        return super().translate_path(urllib.parse.urlsplit(path).path)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
