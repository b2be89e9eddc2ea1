#!/usr/bin/env python3
"""Stand-in for the online music API that the DAL calls (the real sources can't be reached here).

Serves the search, url, pic and lyric answers from catalogue.json beside it, a short silent WAV
at /audio and a blank PNG at /pic, on 127.0.0.1. Usage: python3 musicapi.py PORT
"""
import io, json, os, struct, sys, wave, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlencode, urlparse

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'catalogue.json'), encoding='utf-8') as f:
    CATALOGUE = json.load(f)


def silent_wav():
    buf = io.BytesIO()
    with wave.open(buf, 'wb') as w:
        w.setnchannels(1)
        w.setsampwidth(1)
        w.setframerate(8000)
        w.writeframes(b'\x80' * 4000)
    return buf.getvalue()


def blank_png():
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', 1, 1, 8, 0, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(b'\x00\xff')) + chunk(b'IEND', b''))


FILES = {'/audio': (silent_wav(), 'audio/wav'), '/pic': (blank_png(), 'image/png')}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path in FILES:
            return self.reply(200, *FILES[url.path])
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        body = self.answer(q.get('types'), q.get('source'), q)
        if body is None:
            return self.reply(400, b'', 'text/plain')
        self.reply(200, json.dumps(body, ensure_ascii=False).encode('utf-8'), 'application/json')

    def answer(self, types, source, q):
        songs = CATALOGUE.get(source)
        if songs is None:
            return None
        if types == 'search':
            words = q.get('name', '').lower().split()
            hits = [s for s in songs if all(w in ' '.join((s['name'], s['artist'], s['album'])).lower() for w in words)]
            count = int(q.get('count', 10))
            start = (int(q.get('pages', 1)) - 1) * count
            return [dict({k: s[k] for k in ('id', 'name', 'artist', 'album', 'picid')}, source=source)
                    for s in hits[start:start + count]]
        key = 'picid' if types == 'pic' else 'id'
        song = next((s for s in songs if s[key] == q.get('id')), None)
        if song is None or types not in ('url', 'pic', 'lyric'):
            return None
        if types == 'lyric':
            return {'lyric': song['lyric']}
        link = 'http://%s/%s?%s' % (self.headers['Host'], 'pic' if types == 'pic' else 'audio',
                                    urlencode({'source': source, 'id': q['id']}))
        return {'url': link if types == 'pic' or song.get('playable', True) else ''}

    def reply(self, status, data, kind):
        self.send_response(status)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
