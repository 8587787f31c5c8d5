# Stand-in for the game's question server: answers every GET, whatever its URL, with questions.txt beside
# this file. The game reaches it through the http_proxy setting. Usage: python3 question_server.py [PORT]
import http.server, os, sys

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'questions.txt'), 'rb') as f:
            body = f.read().strip()
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

http.server.HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
