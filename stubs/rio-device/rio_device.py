#!/usr/bin/env python3
"""Stand-in for the RIO I/O module, which can't be had here.

It answers on a pty, linked at the path given (e.g. /dev/ttyUSB0, where Mono's
SerialPort.GetPortNames finds it), the way PrinoZa.RIO.RioModule and the firmware upload
(PrinoZa.FirmwareUpload) speak to a RIO:
- the text console: every byte echoed (CR or LF as CR LF); a line ended by CR or LF runs and its
  reply lines follow, each ended by CR LF. Commands: id, configuration <key> [value], ip, rtc
  [time], uptime, serialNumber [value], reset, bootloader. What is written is kept, so a read
  after a write returns it, also after the port is closed and opened again; an address that is
  not four numbers 0-255 is refused with "Invalid argument".
- after `bootloader`, the device's side of the upload protocol: frames 0xFF base64(payload) 0xFE
  base64(CRC-24, 3 bytes LSB first) 0x00; Hello (0x21) answered with 10 arguments, the last the
  hardware revision; Query (0x40); a Request (0x23) for each chunk in order; Bye (0x24, code 0).
  Frames with a bad CRC or base64 are dropped and the chunk asked for again. The received image
  is written to the --image file, and the console comes back. With --pace S each next chunk is
  asked for S seconds after the last one came, as a slow device does.

Usage: rio_device.py --link /dev/ttyUSB0 [--version 1.2.6] [--serial 0] [--hardware-id 5]
                     [--part-id GALNOZO_RIO] [--hw-revision 3] [--image rio-image.bin] [--pace 1]
"""
import argparse
import base64
import datetime
import os
import select
import signal
import struct
import sys
import time
import tty

HELLO, QUERY, REQUEST, BYE = 0x21, 0x40, 0x23, 0x24
FRAME_START, PAYLOAD_END, FRAME_END = 0xFF, 0xFE, 0x00
CHUNK = 256


def is_ipv4(text):
    parts = text.split('.')
    return len(parts) == 4 and all(part.isdigit() and int(part) < 256 for part in parts)


def crc24(data):
    """CRC-24: polynomial 0x864CFB, initial value 0xB704CE, no final XOR."""
    crc = 0xB704CE
    for byte in data:
        crc ^= byte << 16
        for _ in range(8):
            crc <<= 1
            if crc & 0x1000000:
                crc ^= 0x864CFB
    return crc & 0xFFFFFF


def frame(message_type, *arguments):
    payload = bytes([message_type, len(arguments)])
    for argument in arguments:
        payload += struct.pack('<H', len(argument)) + argument
    crc = crc24(payload)
    return (bytes([FRAME_START]) + base64.b64encode(payload) + bytes([PAYLOAD_END])
            + base64.b64encode(bytes([crc & 0xFF, (crc >> 8) & 0xFF, crc >> 16])) + bytes([FRAME_END]))


def parse_frame(raw):
    """raw: the bytes between FRAME_START and FRAME_END. Returns (type, [arguments]) or None."""
    try:
        body, checksum = raw.split(bytes([PAYLOAD_END]))
        payload = b''.join(base64.b64decode(body[i:i + 4], validate=True) for i in range(0, len(body), 4))
        crc = base64.b64decode(checksum, validate=True)
        if len(crc) != 3 or crc[0] | crc[1] << 8 | crc[2] << 16 != crc24(payload):
            return None
        arguments, index = [], 2
        for _ in range(payload[1]):
            size = struct.unpack_from('<H', payload, index)[0]
            arguments.append(payload[index + 2:index + 2 + size])
            index += 2 + size
        return (payload[0], arguments) if index == len(payload) else None
    except (ValueError, IndexError, struct.error):
        return None


class Rio:
    def __init__(self, args):
        self.version = args.version
        self.hardware_id = args.hardware_id
        self.part_id = args.part_id
        self.hw_revision = args.hw_revision
        self.image_path = args.image
        self.pace = args.pace
        self.serial = args.serial
        self.started = time.time()
        self.clock_offset = datetime.timedelta()
        self.config = {
            'dhcp': '0', 'ipAddress': '192.168.0.50', 'subnetMask': '255.255.255.0',
            'defaultGateway': '192.168.0.1', 'modbusTcpKeepalive': '60',
            'modbusRtuBaudrate': '9600', 'modbusRtuParity': 'none',
            'inactivityWatchdogAutoReset': '0', 'inactivityWatchdogDuration0': '30',
            'inactivityWatchdogDuration1': '10', 'inactivityWatchdogDuration2': '60',
            'commsWatchdogMode': '0', 'commsWatchdogDuration': '30', 'commsWatchdogAutoReset': '0',
            'vfdMode': '0', 'vfdDeviceId': '1', 'vfdSpeedFactor': '1000', 'vfdStartingSpeed': '50',
            'vfdReverseSpeed': '30', 'vfdPidStartupDelay': '10', 'vfdPidProcessVariableAddress': '71',
            'vfdPidSetpoint': '500', 'vfdPidPCoefficient': '1.5', 'vfdPidICoefficient': '0.2',
            'vfdPidDCoefficient': '0', 'vfdOutputFrequencyFactor': '0.1', 'vfdReverseRampDuration': '5',
            'vfdForwardSpeed': '80', 'vfdHighSpeedLimit': '100', 'vfdLowSpeedLimit': '10',
            'vfdModbusErrorMode': '0', 'vfdModbusErrorThreshold': '5',
        }
        for port in range(5):
            self.config['modbusTcpPort%d' % port] = str(502 + port)
            self.config['modbusTcpPort%dEnable' % port] = '1' if port == 0 else '0'
        for n in range(10):
            self.config.update({'input%dAssociation' % n: '0', 'input%dPolarity' % n: '1',
                                'input%dActiveDelay' % n: '100', 'input%dInactiveDelay' % n: '100'})
        for n in range(7):
            self.config.update({'output%dAssociation' % n: '0', 'output%dPolarity' % n: '1'})
        self.line = ''
        self.bootloader = False
        self.reset_upload()

    # ---------------------------------------------------------------- console
    def console(self, data):
        out = b''
        for char in data.decode('latin-1'):
            if self.bootloader:
                break
            if char in '\r\n':
                out += b'\r\n'
                line, self.line = self.line.strip(), ''
                if line:
                    out += b''.join(reply.encode() + b'\r\n' for reply in self.run(line))
            else:
                out += char.encode('latin-1')
                self.line += char
        return out

    def now(self):
        return datetime.datetime.now() + self.clock_offset

    def run(self, line):
        words = line.split()
        command, values = words[0], words[1:]
        if command == 'id':
            return ['%s %s %s %s' % (self.serial, self.hardware_id, self.part_id, self.version)]
        if command == 'configuration' and values:
            key = values[0]
            if key not in self.config:
                return ['Variable not found']
            if len(values) > 1:
                if key in ('ipAddress', 'subnetMask', 'defaultGateway') and not is_ipv4(values[1]):
                    return ['Invalid argument']
                self.config[key] = ' '.join(values[1:])
            return [self.config[key]]
        if command == 'serialNumber':
            if values:
                self.serial = values[0]
            return [self.serial]
        if command == 'rtc':
            if values:
                self.clock_offset = datetime.datetime.strptime(' '.join(values), '%Y-%m-%d %H:%M:%S') - datetime.datetime.now()
            return [self.now().strftime('%Y-%m-%d %H:%M:%S')]
        if command == 'uptime':
            return [str(int(time.time() - self.started))]
        if command == 'ip':
            dhcp = self.config['dhcp'] == '1'
            return ['st0: link up', '  mac 00:04:a3:52:49:4f',
                    '  ip %s' % ('192.168.0.77' if dhcp else self.config['ipAddress']),
                    '  netmask %s' % self.config['subnetMask'], '  gateway %s' % self.config['defaultGateway'],
                    '  dhcp %s' % ('active' if dhcp else 'inactive')]
        if command == 'reset':
            self.started = time.time()
            return []
        if command == 'bootloader':
            self.bootloader = True
            self.reset_upload()
            return []
        return ['Command not found']

    # ---------------------------------------------------------------- bootloader
    def reset_upload(self):
        self.raw = None
        self.last_frame = 0
        self.image = b''
        self.size = 0
        self.waiting_since = None
        self.pending = []

    def request(self):
        self.waiting_since = time.time()
        size = min(CHUNK, self.size - len(self.image))
        return frame(REQUEST, b'\x01', struct.pack('<I', len(self.image)), struct.pack('<I', size))

    def upload(self, data):
        out = b''
        for byte in data:
            if byte == FRAME_START:
                self.raw = b''
            elif self.raw is not None and byte == FRAME_END:
                message, self.raw = parse_frame(self.raw), None
                if message:
                    out += self.handle(*message)
            elif self.raw is not None:
                self.raw += bytes([byte])
        return out

    def handle(self, message_type, arguments):
        # Hellos come again and again until one is answered: only one after a quiet second
        # (a new upload) is answered.
        quiet = time.time() - self.last_frame > 1
        self.last_frame = time.time()
        if message_type == HELLO and quiet:
            self.reset_upload()
            self.last_frame = time.time()
            hello = [bytes([1]) for _ in range(9)] + [bytes([self.hw_revision])]
            # The Query follows once the host has read the Hello reply.
            self.pending.append((time.time() + 0.05, frame(QUERY)))
            return frame(HELLO, *hello)
        if message_type == QUERY and len(arguments) == 2:
            self.size = struct.unpack('<I', arguments[1])[0]
            return self.request() if self.size else frame(BYE, struct.pack('<I', 1))
        if message_type == REQUEST and len(arguments) == 1 and self.size:
            expected = min(CHUNK, self.size - len(self.image))
            if len(arguments[0]) == expected:
                self.image += arguments[0]
            if len(self.image) < self.size:
                if self.pace:
                    # A slow device: the next block is asked for after the pace.
                    self.pending.append((time.time() + self.pace, self.request()))
                    return b''
                return self.request()
            with open(self.image_path, 'wb') as image:
                image.write(self.image)
            self.bootloader = False
            self.reset_upload()
            return frame(BYE, struct.pack('<I', 0))
        return b''

    def tick(self):
        """Due replies, and the chunk asked for again when its data did not come."""
        out = b''
        for due, data in list(self.pending):
            if time.time() >= due:
                self.pending.remove((due, data))
                out += data
        if self.bootloader and self.waiting_since and time.time() - self.waiting_since > 2:
            out += self.request()
        return out

    def feed(self, data):
        return self.upload(data) if self.bootloader else self.console(data)


def main():
    parser = argparse.ArgumentParser(description='RIO device stand-in on a pty')
    parser.add_argument('--link', required=True, help='path of the link to the pty, e.g. /dev/ttyUSB0')
    parser.add_argument('--version', default='1.2.6', help='firmware version reported by id')
    parser.add_argument('--serial', default='0', help='serial number')
    parser.add_argument('--hardware-id', default='5', help='hardware ID reported by id')
    parser.add_argument('--part-id', default='GALNOZO_RIO', help='part ID reported by id')
    parser.add_argument('--hw-revision', type=int, default=3, help='hardware revision told to the uploader')
    parser.add_argument('--image', default='rio-image.bin', help='file that receives an uploaded image')
    parser.add_argument('--pace', type=float, default=0, help='seconds the device takes to ask for each next block')
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    # A terminated stand-in removes its link too.
    signal.signal(signal.SIGTERM, lambda number, frame: sys.exit(0))
    rio = Rio(args)
    print('RIO stand-in %s on %s (%s)' % (args.version, args.link, os.ttyname(slave)), flush=True)
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.02)
            out = b''
            if ready:
                # Keeping the pty's other end open here lets the host close and reopen it.
                out += rio.feed(os.read(master, 4096))
            out += rio.tick()
            if out:
                os.write(master, out)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == '__main__':
    sys.exit(main())
