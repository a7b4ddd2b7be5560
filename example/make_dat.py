#!/usr/bin/env python3
"""Makes small logger files for trying the example's "dat" command: A.DAT (version 0) with its
0.XML, B.DAT (version 1, slave 5) with 5.XML, S.DAT (STATS), and Bad.DAT whose second data
block has a broken CRC. Layout as in shared/notes: little-endian, CRC-32 stored last.
Usage: make_dat.py FOLDER"""
import datetime
import os
import struct
import sys
import zlib


def crc(data):
    return data + struct.pack('<I', zlib.crc32(data))


def header(version, words, slave=0, name=b'PUMP1'):
    block = 10 + 2 * words
    if version == 0:
        return crc(struct.pack('<iii', 16, 0, block))
    length = 32 + len(name) + 4
    return crc(struct.pack('<iiii', length, version, block, slave) + bytes(range(1, 13)) + struct.pack('<i', len(name)) + name)


def block(time, values, words):
    stamp = bytes([time.year - 2000, time.month, time.day, time.hour, time.minute, time.second])
    return crc(stamp + b''.join(struct.pack('<H', v) for v in values).ljust(2 * words, b'\0'))


def xml(path, registers):
    items = ''.join('<ModbusRegisterInformation><MultFactor>%s</MultFactor><Description>%s</Description>'
                    '<Register>%d</Register><FunctionCode>3</FunctionCode><Offset>0</Offset><Units>%s</Units>'
                    '<DecodeAs>UINT16</DecodeAs><Decode>true</Decode></ModbusRegisterInformation>' % r for r in registers)
    with open(path, 'w') as f:
        f.write('<?xml version="1.0"?><ModbusRegisterList><RegisterList>%s</RegisterList></ModbusRegisterList>' % items)


def main(folder):
    os.makedirs(folder, exist_ok=True)
    t0 = datetime.datetime(2024, 3, 15, 10, 0, 0)
    minute = datetime.timedelta(minutes=1)
    registers = [(0.1, 'Average Current', 100, 'A'), (1, 'Running', 101, ''), (1, 'Average Voltage', 102, 'V')]
    data = [(123, 1, 415), (45, 0, 416), (67, 1, 414)]
    with open(os.path.join(folder, 'A.DAT'), 'wb') as f:
        f.write(header(0, 3) + block(t0, [100, 101, 102], 3) + b''.join(block(t0 + i * minute, d, 3) for i, d in enumerate(data)))
    xml(os.path.join(folder, '0.XML'), registers)
    with open(os.path.join(folder, 'B.DAT'), 'wb') as f:
        f.write(header(1, 4, 5) + block(t0, [100, 3, 101, 3], 4) + block(t0, [102, 3, 103, 3], 4)
                + b''.join(block(t0 + i * minute, d + (7,), 4) for i, d in enumerate(data)))
    xml(os.path.join(folder, '5.XML'), registers)
    with open(os.path.join(folder, 'S.DAT'), 'wb') as f:
        f.write(header(2, 11, 1, b'STATS') + b''.join(block(t0 + i * 60 * minute, [v + 100 * i for v in range(1, 12)], 11) for i in range(3)))
    bad = bytearray(block(t0 + minute, data[1], 3))
    bad[6] ^= 0xFF
    with open(os.path.join(folder, 'Bad.DAT'), 'wb') as f:
        f.write(header(0, 3) + block(t0, [100, 101, 102], 3) + block(t0, data[0], 3) + bytes(bad) + block(t0 + 2 * minute, data[2], 3))


if __name__ == '__main__':
    main(sys.argv[1] if len(sys.argv) > 1 else '.')
