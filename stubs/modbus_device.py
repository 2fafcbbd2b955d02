#!/usr/bin/env python3
"""Stand-in for a Modbus slave device, which this machine lacks; ModbusTestTool talks to it.

One table of 65536 registers serves functions 03, 04, 06 and 16, and one of 65536 bits serves
01, 02 and 05, all zero at start. Each frame is told apart as RTU (checked by its CRC) or as
Modbus TCP (7-byte header), so RTU over TCP works on both TCP links. Frames for another unit,
and RTU frames with a wrong CRC, get no answer. Each request and its answer are printed in hex.

  --serial PATH        a pseudo-terminal whose terminal side is linked at PATH (e.g. /dev/ttyUSB9)
  --listen PORT        a TCP server on 127.0.0.1 for the program's TCP client link
  --connect HOST:PORT  connects to the program's TCP server link, again whenever it closes
  --unit N             the unit address it answers (default 1)
"""
import argparse, atexit, os, select, signal, socket, struct, sys, threading, time, tty

regs = [0] * 65536
bits = [0] * 65536
lock = threading.Lock()


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return struct.pack('<H', crc)


def execute(pdu):
    """Runs one request (function code and data) and returns the reply's function code and data."""
    func = pdu[0]
    if func not in (1, 2, 3, 4, 5, 6, 16):
        return bytes([func | 0x80, 1])
    addr, value = struct.unpack('>HH', pdu[1:5])
    count = value if func in (1, 2, 3, 4, 16) else 1
    if addr + count > 65536:
        return bytes([func | 0x80, 2])
    with lock:
        if func in (1, 2):
            data = bytearray((count + 7) // 8)
            for i in range(count):
                data[i // 8] |= bits[addr + i] << (i % 8)
            return bytes([func, len(data)]) + bytes(data)
        if func in (3, 4):
            return bytes([func, 2 * count]) + struct.pack('>%dH' % count, *regs[addr:addr + count])
        if func == 5:
            bits[addr] = 1 if value == 0xFF00 else 0
        elif func == 6:
            regs[addr] = value
        else:
            regs[addr:addr + count] = struct.unpack('>%dH' % count, pdu[6:6 + 2 * count])
    return pdu[:5]


def rtu_length(buf):
    if len(buf) >= 7 and buf[1] == 16:
        return 9 + buf[6]
    return 8


def take_frame(buf, unit):
    """Returns (reply or None, bytes used); bytes used is 0 while the frame is still incomplete."""
    n = rtu_length(buf)
    if len(buf) >= n and crc16(buf[:n - 2]) == buf[n - 2:n]:
        if buf[0] != unit:
            return None, n
        reply = bytes([unit]) + execute(buf[1:n - 2])
        return reply + crc16(reply), n
    if len(buf) >= 8 and buf[2:4] == b'\0\0':
        n = 6 + struct.unpack('>H', buf[4:6])[0]
        if len(buf) < n:
            return None, 0
        if buf[6] != unit:
            return None, n
        pdu = execute(buf[7:n])
        return buf[:4] + struct.pack('>HB', len(pdu) + 1, unit) + pdu, n
    return None, 0


def serve(recv, send, unit):
    """Answers requests until recv returns b''. A part frame left when the line goes quiet is dropped."""
    buf = b''
    while True:
        chunk = recv()
        if chunk is None:
            if buf:
                print('dropped', buf.hex().upper(), flush=True)
            buf = b''
            continue
        if chunk == b'':
            return
        buf += chunk
        while buf:
            reply, used = take_frame(buf, unit)
            if used == 0:
                break
            print('request', buf[:used].hex().upper(), flush=True)
            buf = buf[used:]
            if reply is not None:
                send(reply)
                print('answer ', reply.hex().upper(), flush=True)


def socket_recv(conn):
    def recv():
        if not select.select([conn], [], [], 0.05)[0]:
            return None
        try:
            return conn.recv(4096)
        except OSError:
            return b''
    return recv


def serve_socket(conn, unit):
    with conn:
        serve(socket_recv(conn), conn.sendall, unit)


def run_serial(path, unit):
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    atexit.register(os.remove, path)
    print('serial device at', path, '->', os.ttyname(slave), flush=True)

    def recv():
        if not select.select([master], [], [], 0.05)[0]:
            return None
        return os.read(master, 4096)
    serve(recv, lambda data: os.write(master, data), unit)


def run_listen(port, unit):
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', port))
    server.listen(5)
    print('listening on 127.0.0.1:%d' % port, flush=True)
    while True:
        conn, peer = server.accept()
        print('connected', peer, flush=True)
        threading.Thread(target=serve_socket, args=(conn, unit), daemon=True).start()


def run_connect(target, unit):
    host, port = target.rsplit(':', 1)
    print('connecting to', target, flush=True)
    while True:
        try:
            conn = socket.create_connection((host, int(port)), timeout=1)
        except OSError:
            time.sleep(0.2)
            continue
        conn.settimeout(None)
        print('connected to', target, flush=True)
        serve_socket(conn, unit)
        print('closed by', target, flush=True)


def main():
    parser = argparse.ArgumentParser(description='Modbus slave device stand-in')
    mode = parser.add_mutually_exclusive_group(required=True)
    mode.add_argument('--serial', metavar='PATH')
    mode.add_argument('--listen', metavar='PORT', type=int)
    mode.add_argument('--connect', metavar='HOST:PORT')
    parser.add_argument('--unit', type=int, default=1)
    args = parser.parse_args()
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        if args.serial:
            run_serial(args.serial, args.unit)
        elif args.listen:
            run_listen(args.listen, args.unit)
        else:
            run_connect(args.connect, args.unit)
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
