#!/usr/bin/env python3
"""Stand-in for the platform's servers (python3, standard library only).

One process: an HTTP proxy on 127.0.0.1:8888 that answers the sign-in service (.../scsoftapi.asmx/Login1),
the platform's web service (.../cyledorapi.asmx/METHOD) and, through stubs/web.py, every other URL;
and the notice relay on 127.0.0.1:6000. Platform state is kept in memory, seeded from stubs/data.json.
"""
import json
import os
import socket
import sys
import threading
import traceback
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote_to_bytes, urlsplit
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
sys.path.insert(0, HERE)
import web

with open(os.path.join(HERE, 'data.json'), encoding='utf-8') as f:
    seed = json.load(f)
users, webtypes, webs = seed['users'], seed['webtypes'], seed['webs']
apps, blacks, messages, downlinks, punishes = [], [], [], [], []
conns = {}  # user name -> relay sockets signed in under it
lock = threading.RLock()
API = {}
EDIT = ['Name', 'Url', 'TrueUrl', 'WebTypeId', 'WebUrlType', 'UpTime', 'BdslIsNo', 'AizBr', 'ZzBr', 'GooglePr',
        'BackLink', 'ExportLink', 'HsSl', 'BdSl', 'LinkType', 'WebLink', 'LanmLink', 'KeyWords', 'Statu']
NOTICES = {0: ('换链申请', '{z} 申请与您的网站 {b} 交换链接 请速处理'),
           1: ('申请已撤销', '{z} 撤销了与您的网站 {b} 的交换申请'),
           2: ('申请被拒绝', '{z} 拒绝了您的网站 {b} 的交换申请'),
           3: ('申请已通过', '{z} 同意了您的网站 {b} 的交换申请 请在3天内上链'),
           4: ('对方已上链', '{z} 已挂上您的网站 {b} 的链接 请确认上链'),
           6: ('交换已终止', '{z} 终止了与您的网站 {b} 的链接交换'),
           7: ('对方已下链', '{z} 撤下了您的网站 {b} 的链接')}


def api(fn):
    API[fn.__name__] = fn
    return fn


def now():
    return datetime.now().strftime('%Y-%m-%d %H:%M:%S')


def form(body, enc):
    out = {}
    for part in body.split(b'&'):
        k, _, v = part.partition(b'=')
        out[unquote_to_bytes(k.replace(b'+', b' ')).decode(enc, 'replace')] = \
            unquote_to_bytes(v.replace(b'+', b' ')).decode(enc, 'replace')
    return out


def next_id(rows):
    return max([r['Id'] for r in rows] + [0]) + 1


def find(rows, i):
    return next((r for r in rows if r['Id'] == int(i)), None)


def user(name):
    return next((u for u in users if u['UserName'] == name), None)


def auth(f):
    u = user(f.get('username'))
    return u if u and u['PassWord'] == f.get('pwd') else None


def online(name):
    return 1 if conns.get(name) else 0


def sucess(wid):
    return sum(1 for a in apps if a['Statu'] == 2 and wid in (a['ZWebId'], a['BWebId']))


def show(w):
    return dict(w, WebSucesNum=sucess(w['Id']))


def page(rows, f):
    p, n = int(f['page']), int(f['pagecount'])
    return rows[(p - 1) * n:p * n]


def newest(rows):
    return sorted(rows, key=lambda r: -r['Id'])


def norm(url):
    return (url or '').lower().replace('https://', '').replace('http://', '').rstrip('/')


def owns(u, a):
    return any(find(webs, i)['UserName'] == u['UserName'] for i in (a['ZWebId'], a['BWebId']))


# --- sign-in service ---

def login(body):
    f = form(body, 'utf-8')
    try:
        with lock:
            u = user(f['username'])
            if not u:
                ans = '1'
            elif u['PassWord'] != f['password']:
                ans = '2'
            else:
                ans = json.dumps({'UserId': u['Id'], 'UserName': u['UserName'], 'PassWord': u['PassWord'], 'QQ': u['QQ'],
                                  'Eamil': u['Eamil'], 'RegisterTime': u['RegisterTime'], 'Vip': u['Vip'], 'UrList': []},
                                 ensure_ascii=False)
    except Exception:
        ans = '0'
    return ('<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="http://tempuri.org/">%s</string>' % escape(ans)).encode()


# --- platform web service: accounts ---

@api
def IsNoHaveAnd(f):
    u = user(json.loads(f['paras'])['UserName'])
    return 'true' if u and u['PassWord'] == f['pwd'] else 'false'


@api
def GetUsersByIds(f):
    names = f['ids'].split(',')
    return [{'Id': u['Id'], 'UserName': u['UserName'], 'IsOnline': online(u['UserName']), 'Vip': u['Vip'], 'QQ': u['QQ'],
             'LoginIp': u.get('LoginIp', ''), 'LoginTime': u.get('LoginTime', '0001-01-01T00:00:00')}
            for u in users if u['UserName'] in names]


@api
def UpUserInfo(f):
    u = user(f['username'])
    if not u:
        return 'false'
    u['PassWord'], u['QQ'] = f['pwd'], f['qq']
    return 'true'


# --- sites and sections ---

@api
def GetWebTypeList(f):
    return webtypes


@api
def AddWeb(f):
    u = auth(f)
    if not u:
        return '1'
    p = json.loads(f['paras'])
    if any(w['Statu'] != 2 and norm(w['Url']) == norm(p['Url']) for w in webs):
        return '2'
    w = {k: p.get(k) for k in EDIT}
    w.update(Id=next_id(webs), UserName=u['UserName'], Statu=1, WebSucesNum=0, WebAndUrl=None, UpTime=p.get('UpTime') or now())
    webs.append(w)
    return '0'


@api
def UpWeb(f):
    u, p = auth(f), json.loads(f['paras'])
    w = find(webs, p['Id'])
    if not u or not w or w['UserName'] != u['UserName'] or w['Statu'] == 2:
        return '0'
    for k in EDIT:
        w[k] = p[k]
    return '1'


@api
def GetWebById(f):
    w = find(webs, f['webid'])
    return show(w) if w else None


@api
def GetWebsByUserId(f):
    return [show(w) for w in webs if w['UserName'] == f['username'] and w['Statu'] == 1]


def own_webs(f):
    return [w for w in webs if w['UserName'] == f['username'] and w['WebUrlType'] == int(f['urltype']) and w['Statu'] != 2]


@api
def GetWebListByUserIdPage(f):
    return [show(w) for w in page(own_webs(f), f)]


@api
def GetWebCountByUserIdPage(f):
    return str(len(own_webs(f)))


def partner_webs(f):
    name = f['username']
    black = {b['WebId'] for b in blacks if b['UserName'] == name}
    types = f['webtypeid'].strip()
    types = None if types in ('', '0') else {int(t) for t in types.split(',') if t}
    bounds = [('BdSl', 'bdsl', 1), ('HsSl', 'hssl', 1), ('GooglePr', 'mingooglepr', 1), ('GooglePr', 'maxgooglepr', -1),
              ('AizBr', 'minazbr', 1), ('AizBr', 'maxazbr', -1), ('ZzBr', 'minzzbr', 1), ('ZzBr', 'maxzzbr', -1),
              ('ExportLink', 'exportlink', -1)]
    bounds = [(k, int(f[p]), s) for k, p, s in bounds if f[p].strip() != '' and not (p == 'exportlink' and int(f[p]) == 0)]
    key = f['key'].strip().lower()
    rows = []
    for w in webs:
        if w['Statu'] != 1 or w['UserName'] == name or w['Id'] in black or w['WebUrlType'] != int(f['weburltype']):
            continue
        if types is not None and w['WebTypeId'] not in types:
            continue
        if f['linktype'] != '2' and w['LinkType'] != int(f['linktype']):
            continue
        if any((w[k] - v) * s < 0 for k, v, s in bounds):
            continue
        if key and not any(key in (w[k] or '').lower() for k in ('Name', 'Url', 'KeyWords')):
            continue
        if f['online'] != '0' and online(w['UserName']) != (f['online'] == '1'):
            continue
        if f['bdslisno'] != '2' and w['BdslIsNo'] != int(f['bdslisno']):
            continue
        rows.append(w)
    return newest(rows)


@api
def GetWebPage(f):
    return [show(w) for w in page(partner_webs(f), f)]


@api
def GetWebCount(f):
    return str(len(partner_webs(f)))


# --- exchanges ---

@api
def AddWebApplication(f):
    u, z, b = auth(f), find(webs, f['zwebid']), find(webs, f['bwebid'])
    if not u or not z or not b or z['UserName'] != u['UserName'] or b['Statu'] != 1:
        return 'false'
    apps.append({'Id': next_id(apps), 'ZWebId': z['Id'], 'BWebId': b['Id'], 'AppTime': now(), 'Zkeyword': f['zkeyword'],
                 'Bkeyword': '', 'ZIsNoSL': 0, 'BIsNoSL': 0, 'Statu': 0, 'CheckTime': ''})
    return 'true'


def user_apps(f):
    name, statu, zbd, wid = f['username'], int(f['statu']), int(f['zbd']), int(f['webid'])
    gone = {w['Id'] for w in webs if w['Statu'] == 2}
    mine = {w['Id'] for w in webs if w['UserName'] == name and w['Id'] not in gone and wid in (0, w['Id'])}
    rows = []
    for a in apps:
        z, b = a['ZWebId'] in mine, a['BWebId'] in mine
        if a['ZWebId'] in gone or a['BWebId'] in gone:
            continue
        if statu == 0:
            ok = a['Statu'] == 0 and (b if zbd else z)
        elif statu == 1:
            ok = a['Statu'] == 1 and ((z and a['ZIsNoSL'] == zbd) or (b and a['BIsNoSL'] == zbd))
        else:
            ok = statu == 2 and a['Statu'] in (2, 5) and (z or b)
        if ok:
            rows.append(a)
    return newest(rows)


@api
def GetWebApplicationByPage(f):
    return page(user_apps(f), f)


@api
def GetWebApplicationCount(f):
    return str(len(user_apps(f)))


@api
def GetWebAppById(f):
    return find(apps, f['id'])


@api
def UpWebApp(f):
    u, p = auth(f), json.loads(f['paras'])
    a = find(apps, p['Id'])
    if not u or not a or not owns(u, a):
        return '0'
    for k in ('AppTime', 'Zkeyword', 'Bkeyword', 'ZIsNoSL', 'BIsNoSL', 'Statu', 'CheckTime'):
        a[k] = p[k]
    return '1'


@api
def GetShowWebAppByIds(f):
    out = []
    for i in dict.fromkeys(t for t in f['webids'].split(',') if t):
        w = find(webs, i)
        if w and w['Statu'] != 2:
            out.append({'web': show(w), 'SucessSum': str(sucess(w['Id'])), 'UserIsOnline': str(online(w['UserName'])),
                        'UserQQ': user(w['UserName'])['QQ']})
    return out


@api
def GetSucessNum(f):
    return str(sucess(int(f['webid'])))


@api
def GetWebAppSumGetDate(f):
    wid = int(f['webid'])
    return str(sum(1 for a in apps if a['Statu'] in (1, 2) and wid in (a['ZWebId'], a['BWebId'])))


@api
def AddPunish(f):
    a = find(apps, f['webappid'])
    for side in ('Z', 'B'):
        if a[side + 'IsNoSL'] == 0:
            punishes.append((a[side + 'WebId'], datetime.now()))
    return 'true'


@api
def WebPunishIsNo(f):
    wid = int(f['webid'])
    return 'true' if any(i == wid and datetime.now() - t < timedelta(days=7) for i, t in punishes) else 'false'


@api
def AddDownLink(f):
    p = json.loads(f['paras'])
    downlinks.append({'Id': next_id(downlinks), 'WebAppId': p['WebAppId'], 'UserName': p['UserName'], 'Reasion': p['Reasion']})
    return 'true'


@api
def GetDownLinkByAppId(f):
    return next((d for d in reversed(downlinks) if d['WebAppId'] == int(f['appid'])), None)


# --- blacklist ---

@api
def AddBlack(f):
    u, p = auth(f), json.loads(f['paras'])
    w = find(webs, p['BlackWeb']['Id'])
    if not u or not w:
        return '0'
    blacks.append({'Id': next_id(blacks), 'UserName': u['UserName'], 'WebId': w['Id'], 'Time': now()})
    return '1'


def user_blacks(f):
    return newest(b for b in blacks if b['UserName'] == f['username'] and find(webs, b['WebId'])['Statu'] != 2)


@api
def GetBlackListByPage(f):
    return [{'Id': b['Id'], 'UserName': b['UserName'], 'BlackWeb': show(find(webs, b['WebId'])), 'Time': b['Time']}
            for b in page(user_blacks(f), f)]


@api
def GetBlackCount(f):
    return str(len(user_blacks(f)))


@api
def DeleteBack(f):
    u = auth(f)
    b = find(blacks, f['id'])
    if not u or not b or b['UserName'] != u['UserName']:
        return '0'
    blacks.remove(b)
    return '1'


# --- messages ---

@api
def AddMessage(f):
    z, b, code = find(webs, f['zwebid']), find(webs, f['bwebid']), int(f['statu'])
    if not z or not b or code not in NOTICES:
        return 'false'
    title, text = NOTICES[code]
    name = lambda w: '%s(%s)' % (w['Name'], w['Url'])
    messages.append({'Id': next_id(messages), 'UserId': user(b['UserName'])['Id'], 'MsTime': now(), 'Title': title,
                     'Content': text.format(z=name(z), b=name(b)), 'Statu': 1, 'MessageType': code})
    return 'true'


@api
def GetWebMessageList(f):
    u = user(f['username'])
    return newest(m for m in messages if u and m['UserId'] == u['Id'] and (f['statu'] != '1' or m['Statu'] == 1))


@api
def UpWebMessage(f):
    u, m = user(f['username']), find(messages, f['id'])
    if not u or not m or m['UserId'] != u['Id']:
        return 'false'
    m['Statu'] = 0
    return 'true'


@api
def DelWebMessage(f):
    ids = {int(i) for i in f['ids'].split(',') if i.strip()}
    gone = [m for m in messages if m['Id'] in ids]
    for m in gone:
        messages.remove(m)
    return 'true' if gone else 'false'


def platform(name, body):
    enc = 'utf-8' if name == 'AddWeb' else 'gbk'
    f = form(body, enc)
    with lock:
        out = API[name](f)
    if not isinstance(out, str):
        out = json.dumps(out, ensure_ascii=False)
    return 200, 'text/plain; charset=' + enc, out.encode(enc, 'replace')


class Proxy(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_GET(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        path = urlsplit(self.path).path
        try:
            if path.endswith('/scsoftapi.asmx/Login1'):
                status, ctype, out = 200, 'text/xml; charset=utf-8', login(body)
            elif '/cyledorapi.asmx/' in path:
                status, ctype, out = platform(path.rsplit('/', 1)[1], body)
            else:
                status, ctype, out = web.handle(self.command, self.path, self.headers, body)
        except Exception:
            traceback.print_exc()
            status, ctype, out = 500, 'text/plain; charset=utf-8', traceback.format_exc().encode()
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    do_POST = do_GET

    def log_message(self, *args):
        pass


# --- notice relay ---

def send(c, text):
    try:
        c.sendall((text + '\n').encode('utf-8'))
    except OSError:
        pass


def relay_client(c, addr):
    names, buf = [], b''
    try:
        while True:
            data = c.recv(4096)
            if not data:
                break
            buf += data
            while b'\n' in buf:
                line, buf = buf.split(b'\n', 1)
                msg = line.decode('utf-8', 'replace').strip('\r')
                parts = msg.split('|')
                with lock:
                    if parts[0] == 'login' and len(parts) > 1:
                        names.append(parts[1])
                        conns.setdefault(parts[1], []).append(c)
                        u = user(parts[1])
                        if u:
                            u['LoginIp'], u['LoginTime'] = addr[0], datetime.now().strftime('%Y-%m-%dT%H:%M:%S')
                    elif msg == '1':
                        send(c, '1')
                    elif parts[0] == 'yewu' and len(parts) > 1:
                        for other in conns.get(parts[1], []):
                            send(other, 'yewu')
    except OSError:
        pass
    finally:
        with lock:
            for n in names:
                conns[n].remove(c)
        c.close()


def relay(srv):
    while True:
        c, addr = srv.accept()
        threading.Thread(target=relay_client, args=(c, addr), daemon=True).start()


if __name__ == '__main__':
    threading.Thread(target=relay, args=(socket.create_server(('127.0.0.1', 6000)),), daemon=True).start()
    httpd = ThreadingHTTPServer(('127.0.0.1', 8888), Proxy)
    httpd.daemon_threads = True
    print('stand-ins: proxy 127.0.0.1:8888, relay 127.0.0.1:6000', flush=True)
    httpd.serve_forever()
