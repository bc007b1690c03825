# Explicit FTPS (AUTH TLS) for the EDI Exchange's "Explicit" FTP choice, over the FTP host's folder and login:
#   python3 .ci/ftps.py <port> <root> <user> <password> <pem with key and certificate>
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler
from pyftpdlib.servers import FTPServer

port, root, user, password, pem = sys.argv[1:6]
authorizer = DummyAuthorizer()
authorizer.add_user(user, password, root, perm="elradfmwMT")
TLS_FTPHandler.certfile = pem
TLS_FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", int(port)), TLS_FTPHandler).serve_forever()
