#!/usr/bin/env python3
"""Stand-in for a SimCard motherboard on UDP (the device is not rebuilt here).

It sends each line of hex bytes read from its input, as one telegram, from its own port to the
host port, and prints in hex each telegram that reaches its own port (SimCardsMger.ClientPort).

  python3 stubs/simcard_board.py HOST_PORT [BOARD_PORT [HOST]]    (defaults: 1024, 127.0.0.1)
"""
import socket
import sys
import threading

host_port = int(sys.argv[1])
board_port = int(sys.argv[2]) if len(sys.argv) > 2 else 1024
host = sys.argv[3] if len(sys.argv) > 3 else "127.0.0.1"

sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock.bind((host, board_port))


def send_lines():
    for line in sys.stdin:
        data = bytes.fromhex(line.strip())
        if data:
            sock.sendto(data, (host, host_port))
            print("sent", data.hex(" ").upper(), flush=True)


threading.Thread(target=send_lines, daemon=True).start()
try:
    while True:
        data, sender = sock.recvfrom(1024)
        print("received", data.hex(" ").upper(), flush=True)
except KeyboardInterrupt:
    pass
