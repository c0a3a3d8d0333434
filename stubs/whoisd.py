# Sustituto de un servidor whois (puerto 43 en 127.0.0.1) que responde con los registros de whois.txt.
import os
import socketserver

RUTA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "whois.txt")


def buscar(consulta):
    with open(RUTA, encoding="utf-8") as f:
        for registro in f.read().strip().split("\n\n"):
            if registro.splitlines()[0].lower() == "domain name: " + consulta.lower():
                return registro.splitlines()
    return ['No match for "%s".' % consulta]


class Consulta(socketserver.StreamRequestHandler):
    def handle(self):
        consulta = self.rfile.readline().decode("utf-8", "replace").strip()
        self.wfile.write("".join(l + "\r\n" for l in buscar(consulta)).encode("utf-8"))


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(("127.0.0.1", 43), Consulta).serve_forever()
