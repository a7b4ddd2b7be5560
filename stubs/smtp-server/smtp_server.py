#!/usr/bin/env python3
"""Stand-in for the mail server that GALNOZOMailMessage sends through (no NuGet SMTP server
answers Mono's SmtpClient here). It speaks enough SMTP for System.Net.Mail: EHLO/HELO,
AUTH PLAIN and LOGIN (checked against --user/--password when given), MAIL, RCPT, DATA, RSET,
NOOP, QUIT. Each message received is written to the --folder as <n>.eml, as it came.

Usage: smtp_server.py --port 2525 --folder /tmp/mail [--user U --password P]
"""
import argparse
import base64
import os
import socketserver


class Session(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + '\r\n').encode())

    def readline(self):
        """The next line, or None when the client has gone."""
        raw = self.rfile.readline()
        return raw.decode('latin-1').rstrip('\r\n') if raw else None

    def authenticated(self, user, password):
        settings = self.server.settings
        return settings.user is None or (user == settings.user and password == settings.password)

    def handle(self):
        settings = self.server.settings
        self.reply('220 stand-in SMTP ready')
        sender, recipients, logged_in = None, [], settings.user is None
        while True:
            line = self.readline()
            if line is None:
                return
            verb = line[:4].upper()
            if verb in ('EHLO', 'HELO'):
                self.reply('250-stand-in' if verb == 'EHLO' else '250 stand-in')
                if verb == 'EHLO':
                    self.reply('250 AUTH PLAIN LOGIN')
            elif verb == 'AUTH':
                words = line.split()
                if words[1].upper() == 'PLAIN':
                    if len(words) > 2:
                        data = words[2]
                    else:
                        self.reply('334 ')
                        data = self.readline()
                    _, user, password = base64.b64decode(data).decode().split('\0')
                else:
                    self.reply('334 VXNlcm5hbWU6')
                    user = base64.b64decode(self.readline()).decode()
                    self.reply('334 UGFzc3dvcmQ6')
                    password = base64.b64decode(self.readline()).decode()
                logged_in = self.authenticated(user, password)
                self.reply('235 Authentication successful' if logged_in else '535 Authentication failed')
            elif verb == 'MAIL':
                if not logged_in:
                    self.reply('530 Authentication required')
                    continue
                sender, recipients = line[10:].strip(), []
                self.reply('250 OK')
            elif verb == 'RCPT':
                recipients.append(line[8:].strip())
                self.reply('250 OK')
            elif verb == 'DATA':
                if not sender or not recipients:
                    self.reply('503 Bad sequence of commands')
                    continue
                self.reply('354 End data with <CR><LF>.<CR><LF>')
                lines = []
                while True:
                    data = self.readline()
                    if data is None:
                        return
                    if data == '.':
                        break
                    lines.append(data[1:] if data.startswith('..') else data)
                self.server.count += 1
                path = os.path.join(settings.folder, '%d.eml' % self.server.count)
                with open(path, 'w') as message:
                    message.write('X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n' % (sender, ', '.join(recipients)))
                    message.write('\r\n'.join(lines) + '\r\n')
                print('received %s' % path, flush=True)
                sender, recipients = None, []
                self.reply('250 OK')
            elif verb == 'RSET':
                sender, recipients = None, []
                self.reply('250 OK')
            elif verb == 'NOOP':
                self.reply('250 OK')
            elif verb == 'QUIT':
                self.reply('221 Bye')
                return
            else:
                self.reply('502 Command not implemented')


def main():
    parser = argparse.ArgumentParser(description='SMTP server stand-in')
    parser.add_argument('--port', type=int, default=2525)
    parser.add_argument('--folder', required=True, help='where received messages are written')
    parser.add_argument('--user')
    parser.add_argument('--password')
    settings = parser.parse_args()
    os.makedirs(settings.folder, exist_ok=True)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', settings.port), Session)
    server.settings, server.count = settings, len(os.listdir(settings.folder))
    print('SMTP stand-in on 127.0.0.1:%d' % settings.port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
