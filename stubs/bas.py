# Stand-in for the BAS (access server): listens for UDP on 127.0.0.1:1814 and appends each
# command datagram it receives, as UTF-8 text, as one line to the log file named by argument 1.
import socket
import sys

sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock.bind(("127.0.0.1", 1814))
while True:
    data, _ = sock.recvfrom(65535)
    with open(sys.argv[1], "a", encoding="utf-8") as log:
        log.write(data.decode("utf-8", "replace").rstrip("\0") + "\n")
