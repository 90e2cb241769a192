# Stand-in for the SMS gateway web service (the HTTP "APIlink" of the SmsApi table) that the site sends SMS
# through, e.g. Forward/Admin/Registration.aspx's SendMsg: the link ends in "mobile=", the code appends the number
# and "&message=...". It answers every request (GET or POST, any method name) with "OK" and keeps each message as
# a file in the folder given: the mobile number, the message and the raw request line.
# Usage: python3 sms_gateway.py HOST PORT FOLDER   (run.sh starts it on 127.0.0.1:$SMS_PORT, folder $RUN/sms)
import itertools, os, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

folder = sys.argv[3]
count = itertools.count(1)


class Gateway(BaseHTTPRequestHandler):
    def __getattr__(self, name):  # do_GET, do_POST, do_post ...: every method is a message
        if name.startswith("do_"):
            return self.keep
        raise AttributeError(name)

    def keep(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("latin-1") if length else ""
        query = parse_qs(urlsplit(self.path).query, keep_blank_values=True)
        name = "%d-%04d.txt" % (time.time() * 1000, next(count))
        with open(os.path.join(folder, name + ".tmp"), "w", encoding="utf-8") as f:
            f.write("mobile: %s\nmessage: %s\nrequest: %s %s\nbody: %s\n" % (
                ",".join(query.get("mobile", [])), ",".join(query.get("message", [])), self.command, self.path, body))
        os.rename(os.path.join(folder, name + ".tmp"), os.path.join(folder, name))
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", "2")
        self.end_headers()
        self.wfile.write(b"OK")


os.makedirs(folder, exist_ok=True)
ThreadingHTTPServer((sys.argv[1], int(sys.argv[2])), Gateway).serve_forever()
