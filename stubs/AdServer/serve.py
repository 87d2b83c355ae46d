# Stands in for the game's update and ad server (web_url in src/Shared/AdRequest.cs), serving its replies from files.
# Usage: python3 serve.py [folder] [port]. "?ads" gets ads.txt, a file name in the folder gets that file, else version.txt.
import http.server
import os
import sys
from urllib.parse import urlsplit

folder = sys.argv[1] if len(sys.argv) > 1 else os.path.dirname(os.path.abspath(__file__))
port = int(sys.argv[2]) if len(sys.argv) > 2 else 8765


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        name = "ads.txt" if url.query == "ads" else os.path.basename(url.path)
        if not os.path.isfile(os.path.join(folder, name)):
            name = "version.txt"
        with open(os.path.join(folder, name), "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = http.server.HTTPServer(("127.0.0.1", port), Handler)
print("serving " + folder + " on port " + str(server.server_port), flush=True)
server.serve_forever()
