#!/usr/bin/python3
"""Stand-in for the image-hosting service that PrireMex signs in to (written from its callers,
PrireMex/src/USER_API/ImageHostingUserInfo.cs and HttpCaller.cs; the real service can't be had).

It serves one account given on the command line and refuses every other. Run it as the HTTP proxy
of the program (http_proxy=http://127.0.0.1:PORT): it gets the program's absolute URLs unchanged
and answers by host and path, in code page 949 as HttpCaller reads:
  hosting.shop.example/php/login/login2.php?mb_id=&mb_pwd=
      SUCC@product@end@start@trafficGiven@trafficUsed@overCost, or FAIL@reason
  {id}.img.hosting.example/awstats/usrquota.php?user=   the space given, in megabytes
  {id}.img.hosting.example/awstats/du.php?user=         bytes used in DIR, then a tab and the folder
Usage: /usr/bin/python3 hosting.py PORT ID PASSWORD DIR [QUOTA_MB PRODUCT END START TRAFFIC USED COST]
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

PORT, USER, PASSWORD, DIR = int(sys.argv[1]), sys.argv[2], sys.argv[3], os.path.abspath(sys.argv[4])
QUOTA, PRODUCT, END, START, TRAFFIC, USED, COST = (sys.argv[5:] + [
    "100", "Image 100M", "2027-12-31", "2026-01-01", "10", "3", "0"][len(sys.argv[5:]):])


def used_bytes():
    return sum(os.path.getsize(os.path.join(root, name))
               for root, _, names in os.walk(DIR) for name in names)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if host == "hosting.shop.example" and url.path == "/php/login/login2.php":
            if query.get("mb_id") == USER and query.get("mb_pwd") == PASSWORD:
                body = "@".join(["SUCC", PRODUCT, END, START, TRAFFIC, USED, COST])
            else:
                body = "FAIL@아이디 또는 비밀번호가 맞지 않습니다"
        elif host == USER + ".img.hosting.example" and query.get("user") == USER \
                and url.path == "/awstats/usrquota.php":
            body = QUOTA
        elif host == USER + ".img.hosting.example" and query.get("user") == USER \
                and url.path == "/awstats/du.php":
            body = "%d\t%s" % (used_bytes(), DIR)
        else:
            self.send_error(404)
            return
        data = body.encode("cp949")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=euc-kr")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
