#!/usr/bin/env python3
"""Stand-in for the two web services the library calls, on one loopback port:
- the pumps and tanks API (PrinoZa.MQTT.Services): GET /pumps and GET /tanks, answered from the
  --data file, with Basic authentication (--user, --password);
- the RalvoRa API (PrinoZa.RalvoRaApi.Services): devices, device types, categories and slaves,
  with a Bearer token (--token). Devices and slaves are kept from what is sent: POST creates,
  PUT updates, POST devices/filter filters by IMEI (and DeviceTypeID), DELETE slaves removes.
  A device needs IMEI and Name, a slave DeviceID (of a known device) and SlaveID; otherwise the
  answer is 400 with {"errors": {"Field": ["message"]}}.
Device types and categories come from the --data file too.

Usage: web_api.py --port 8080 --data stubs/web-api/data.json [--user U --password P --token T]
"""
import argparse
import base64
import json
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Store:
    def __init__(self, data):
        self.data = data
        self.devices = {}
        self.slaves = {}
        self.next_id = 1
        self.lock = threading.Lock()

    def device_view(self, device):
        slaves = [s for (device_id, _), s in sorted(self.slaves.items()) if device_id == device['ID']]
        return dict(device, SlaveIdentifiers=','.join(s['SlaveID'] for s in slaves), Slaves=slaves)


def missing(body, *fields):
    errors = dict((f, ['The %s field is required.' % f]) for f in fields if body.get(f) in (None, '', 0))
    return {'errors': errors} if errors else None


class Handler(BaseHTTPRequestHandler):
    def send(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        length = int(self.headers.get('Content-Length') or 0)
        return json.loads(self.rfile.read(length) or b'{}')

    def authorised(self, path):
        settings = self.server.settings
        given = self.headers.get('Authorization', '')
        if path in ('pumps', 'tanks'):
            expected = 'Basic ' + base64.b64encode(('%s:%s' % (settings.user, settings.password)).encode()).decode()
        else:
            expected = 'Bearer ' + settings.token
        return given == expected

    def route(self, method):
        path = self.path.strip('/').split('?')[0]
        parts = path.split('/')
        if not self.authorised(parts[0]):
            return self.send(401, {'message': 'Unauthorized'})
        store = self.server.store
        with store.lock:
            if method == 'GET' and path in ('pumps', 'tanks'):
                return self.send(200, store.data.get(path, []))
            if method == 'GET' and path == 'device-types':
                return self.send(200, {'status': 3, 'items': store.data.get('deviceTypes', [])})
            if method == 'GET' and path == 'categories':
                return self.send(200, {'status': 3, 'items': store.data.get('categories', [])})
            if parts[0] == 'devices':
                return self.devices(method, parts, store)
            if parts[0] == 'slaves':
                return self.slaves(method, parts, store)
        self.send(404, {'message': 'Not found'})

    def devices(self, method, parts, store):
        if method == 'GET' and len(parts) == 1:
            return self.send(200, {'status': 3, 'items': [store.device_view(d) for d in store.devices.values()]})
        if method == 'GET' and len(parts) == 2 and parts[1].isdigit() and int(parts[1]) in store.devices:
            return self.send(200, {'status': 3, 'item': store.device_view(store.devices[int(parts[1])])})
        if method == 'POST' and parts[1:] == ['filter']:
            body = self.body()
            found = [store.device_view(d) for d in store.devices.values()
                     if d.get('IMEI') == body.get('IMEI') and body.get('DeviceTypeID') in (None, d.get('DeviceTypeID'))]
            return self.send(200, {'status': 3, 'items': found})
        if method in ('POST', 'PUT') and len(parts) == 1:
            body = self.body()
            errors = missing(body, 'IMEI', 'Name')
            if errors:
                return self.send(400, errors)
            if method == 'POST':
                body['ID'] = store.next_id
                store.next_id += 1
            elif body.get('DeviceID') not in store.devices:
                return self.send(404, {})
            else:
                body['ID'] = body['DeviceID']
            body.pop('DeviceID', None)
            store.devices[body['ID']] = body
            return self.send(201 if method == 'POST' else 200, {'status': 3, 'item': store.device_view(body)})
        self.send(404, {'message': 'Not found'})

    def slaves(self, method, parts, store):
        if method == 'GET' and len(parts) == 3 and parts[1].isdigit():
            slave = store.slaves.get((int(parts[1]), parts[2]))
            return self.send(200, {'status': 3, 'item': slave}) if slave else self.send(404, {})
        if method in ('POST', 'PUT', 'DELETE') and len(parts) == 1:
            body = self.body()
            errors = missing(body, 'DeviceID', 'SlaveID')
            if errors:
                return self.send(400, errors)
            key = (body['DeviceID'], body['SlaveID'])
            if body['DeviceID'] not in store.devices:
                return self.send(400, {'errors': {'DeviceID': ['Device %d does not exist.' % body['DeviceID']]}})
            if method != 'POST' and key not in store.slaves:
                return self.send(404, {})
            if method == 'DELETE':
                del store.slaves[key]
                return self.send(200, {})
            store.slaves[key] = body
            return self.send(201 if method == 'POST' else 200, {'status': 3, 'item': body})
        self.send(404, {'message': 'Not found'})

    def do_GET(self):
        self.route('GET')

    def do_POST(self):
        self.route('POST')

    def do_PUT(self):
        self.route('PUT')

    def do_DELETE(self):
        self.route('DELETE')

    def log_message(self, format, *args):
        print('%s %s' % (self.command, self.path), flush=True)


def main():
    parser = argparse.ArgumentParser(description='web API stand-in')
    parser.add_argument('--port', type=int, default=8080)
    parser.add_argument('--data', required=True, help='JSON file with pumps, tanks, deviceTypes, categories')
    parser.add_argument('--user', default='user')
    parser.add_argument('--password', default='password')
    parser.add_argument('--token', default='token')
    settings = parser.parse_args()
    with open(settings.data) as data:
        store = Store(json.load(data))
    server = ThreadingHTTPServer(('127.0.0.1', settings.port), Handler)
    server.settings, server.store = settings, store
    print('web API stand-in on http://127.0.0.1:%d/' % settings.port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
