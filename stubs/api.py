# Stand-in for the Reporteador's API (sign-in) and the Reporteador (a PDF renderer) on 127.0.0.1:5000.
import secrets
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

autorizaciones = set()


class Api(BaseHTTPRequestHandler):
    def responder(self, cuerpo):
        self.send_response(200)
        self.end_headers()
        self.wfile.write(cuerpo)

    def do_POST(self):
        if self.rfile.read(int(self.headers["Content-Length"])) != b"usuario=admin&password=admin":
            return self.send_error(401)
        token = secrets.token_hex(16)
        autorizaciones.add("Bearer " + token)
        self.responder(token.encode())

    def do_GET(self):
        if self.headers["Authorization"] not in autorizaciones:
            return self.send_error(401)
        self.responder(b"%%PDF-1.4\nBT (folio %s) Tj ET\n%%%%EOF" % self.path.rsplit("/", 1)[-1].encode())


ThreadingHTTPServer(("127.0.0.1", 5000), Api).serve_forever()
