#!/usr/bin/env python3
"""Stand-in for the IXLANEX module, which can't be had here.

It answers the module's text console, as PrinoZa.ConsoleServices, PrinoZa.IXLANEX and
PrinoZa.BluetoothLE speak to it, on a pty linked at the path given, and, with --ble-port, to the
Bluetooth LE stand-in (stubs/wclBluetooth) over a TCP port on 127.0.0.1: there each piece of
output goes out with a 2-byte length before it, one piece per notification.
- Every byte is echoed, a line end (CR, LF or CR LF) as CR LF. A non-empty line runs: its reply
  lines follow, each ended by CR LF, then the prompt "$ " and LF.
- mb S-Ef3;          the registers S to E, comma separated (unset registers read 0)
- mb S-Ef16; v1,v2   sets the registers
- configuration KEY [VALUE]   reads or writes a setting; an unknown key gives "Variable not
  found", a flag that is not 0 or 1, or a number that is not digits, "Invalid argument"
- configuration --write KEY   takes the lines that follow, up to an empty one, as the value
- cellular, ip       the network information; anything else gives "Command not found"
What is written is kept while the stand-in runs. With --chunk N each reply goes out in pieces of N
bytes, 20 ms apart, as a slow link delivers it.

Usage: ixlanex_device.py --link /tmp/ixlanex-tty [--ble-port 5601] [--chunk 5]
"""
import argparse
import os
import select
import signal
import socket
import struct
import sys
import time
import tty

FLAGS = ['mqtt', 'azure', 'sparkplug', 'loRa'] + ['mqttTelemetry%d' % n for n in range(1, 7)] + \
        ['azureTelemetry%d' % n for n in range(1, 7)]
NUMBERS = ['mqttBrokerPort', 'loRaTelemetryPeriod', 'azureMode'] + ['mqttTelemetry%dPeriod' % n for n in range(1, 7)] + \
          ['azureTelemetry%dPeriod' % n for n in range(1, 7)]
TEXTS = ['accessPointName', 'mqttBrokerAddress', 'mqttClientUsername', 'mqttClientPassword', 'mqttTopicPrefix',
         'azureX509Certificate', 'azureX509DeviceId', 'azureX509Hostname', 'azureX509PrivateKey',
         'azureSasSymmetricKey', 'azureSasHostname', 'azureSasDeviceId', 'azureDpsX509PrivateKey',
         'azureDpsX509IdScope', 'azureDpsX509GlobalDeviceEndpoint', 'azureDpsX509CommonName',
         'azureDpsX509Certificate', 'azureDpsSasSymmetricKey', 'azureDpsSasRegistrationId', 'azureDpsSasIdScope',
         'azureDpsSasGlobalDeviceEndpoint', 'deviceName']


class Module:
    """The settings and registers, shared by every console."""

    def __init__(self):
        self.started = time.time()
        self.registers = {}
        self.config = dict((key, '0') for key in FLAGS)
        self.config.update((key, '60') for key in NUMBERS)
        self.config.update((key, 'none') for key in TEXTS)
        self.config.update({'accessPointName': 'internet', 'mqttBrokerAddress': 'broker.local',
                            'mqttBrokerPort': '1883', 'azureMode': '0', 'deviceName': 'IXLANEX'})


class Console:
    def __init__(self, module, chunk=0):
        self.module = module
        self.chunk = chunk
        self.line = ''
        self.last = ''
        self.writing = None

    def feed(self, data):
        """Returns the output as pieces: the echo, then each reply ending with the prompt."""
        pieces, echo = [], ''
        for char in data.decode('latin-1'):
            if char == '\n' and self.last == '\r':
                self.last = ''
                continue
            self.last = char
            if char not in '\r\n':
                echo += char
                self.line += char
                continue
            echo += '\r\n'
            line, self.line = self.line.strip(), ''
            if self.writing is not None:
                if line:
                    self.writing.append(line)
                else:
                    self.module.config[self.writing_key] = '\r\n'.join(self.writing)
                    self.writing = None
            elif line:
                pieces.append(echo)
                echo = ''
                text = ''.join(reply + '\r\n' for reply in self.run(line)) + '$ \n'
                size = self.chunk or len(text)
                pieces.extend(text[i:i + size] for i in range(0, len(text), size))
        if echo:
            pieces.append(echo)
        return [piece.encode('latin-1') for piece in pieces]

    def run(self, line):
        words = line.split()
        if words[0] == 'mb' and len(words) > 1:
            return self.modbus(words[1], words[2] if len(words) > 2 else '')
        if words[0] == 'configuration' and len(words) > 1:
            if words[1] == '--write' and len(words) > 2:
                self.writing, self.writing_key = [], words[2]
                return []
            return self.configuration(words[1], ' '.join(words[2:]))
        if line == 'cellular':
            return ['Cellular console network', 'name:stand-in network', 'mode:EUTRAN', 'RSSI:-63',
                    'uptime:%d' % (time.time() - self.module.started), 'IMEI:356938035643809',
                    'latitude:53.350', 'longitude:-6.260', 'altitude:10.0']
        if line == 'ip':
            return ['pp1: <UP,POINTOPOINT,RUNNING,MULTICAST>', '  mac = 00:00:00:00:00:00', '  ip = 10.64.0.2',
                    '  netmask = 255.255.255.255', '  gateway = 10.64.0.1', '  dhcp = enabled',
                    'st0: <UP,BROADCAST,RUNNING,MULTICAST,ETH>', '  mac = 00:0A:9F:73:EC:05', '  ip = 192.168.203.129',
                    '  netmask = 255.255.255.0', '  gateway = 192.168.203.2', '  dhcp = enabled',
                    '  nameserver = 192.168.203.2']
        return ['Command not found']

    def modbus(self, spec, values):
        try:
            registers, function = spec.rstrip(';').split('f')
            start, end = (int(r) for r in registers.split('-'))
        except ValueError:
            return ['Invalid argument']
        if function == '3':
            return [','.join(str(self.module.registers.get(r, 0)) for r in range(start, end + 1))]
        if function == '16':
            numbers = values.split(',')
            if len(numbers) != end - start + 1 or not all(n.isdigit() and int(n) < 65536 for n in numbers):
                return ['Invalid argument']
            for offset, number in enumerate(numbers):
                self.module.registers[start + offset] = int(number)
            return []
        return ['Invalid argument']

    def configuration(self, key, value):
        if key not in self.module.config:
            return ['Variable not found']
        if value:
            if (key in FLAGS and value not in ('0', '1')) or (key in NUMBERS and not value.isdigit()):
                return ['Invalid argument']
            self.module.config[key] = value
        return self.module.config[key].split('\r\n')


def main():
    parser = argparse.ArgumentParser(description='IXLANEX module stand-in on a pty')
    parser.add_argument('--link', required=True, help='path of the link to the pty')
    parser.add_argument('--ble-port', type=int, help='TCP port on 127.0.0.1 for the Bluetooth LE stand-in')
    parser.add_argument('--chunk', type=int, default=0, help='send each reply in pieces of this many bytes')
    args = parser.parse_args()

    module = Module()
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    # A terminated stand-in removes its link too.
    signal.signal(signal.SIGTERM, lambda number, frame: sys.exit(0))
    consoles = {master: Console(module, args.chunk)}
    listener = None
    if args.ble_port:
        listener = socket.socket()
        listener.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        listener.bind(('127.0.0.1', args.ble_port))
        listener.listen(4)
    print('IXLANEX stand-in on %s' % args.link, flush=True)
    links = {}
    try:
        while True:
            watched = [master] + list(links) + ([listener] if listener else [])
            for ready in select.select(watched, [], [])[0]:
                if ready is listener:
                    link, _ = listener.accept()
                    links[link] = Console(module, args.chunk)
                elif ready == master:
                    for piece in consoles[master].feed(os.read(master, 4096)):
                        os.write(master, piece)
                        time.sleep(0.02 if args.chunk else 0)
                else:
                    data = ready.recv(4096)
                    if not data:
                        links.pop(ready)
                        ready.close()
                        continue
                    for piece in links[ready].feed(data):
                        ready.sendall(struct.pack('>H', len(piece)) + piece)
                        time.sleep(0.02 if args.chunk else 0)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == '__main__':
    sys.exit(main())
