"""Stand-in web: search engines, SEO sites and the owners' sites, computed from data.json "sites".

Imported by server.py, which calls handle() for every absolute URL that is not the platform or
sign-in service. The model is re-read on every request. A host the model lacks is unreachable (502).
"""
import datetime
import json
import os
import re
from urllib.parse import urlsplit, parse_qs, unquote

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json")
ENGINES = ("baidu", "so", "sogou", "soso")
HTML = "text/html; charset=utf-8"


def load():
    with open(DATA, encoding="utf-8") as f:
        return json.load(f).get("sites", {})


def day(days_ago):
    return (datetime.date.today() - datetime.timedelta(days=days_ago)).isoformat()


def bare(q):
    return q[7:] if q.startswith("http://") else q


def links_to(link, d):
    h = (urlsplit(link).hostname or "") if link.startswith("http://") else ""
    return h == d or h.endswith("." + d)


def rank_order(sites, h):
    s = sites[h]
    return (-s.get("aizhan_br", 0), -s.get("pr", 0), h)


def search(sites, engine, q, days=None):
    """The pages an engine holds for a query, as (host, page) in result order."""
    allpages = [(h, p) for h, s in sites.items() for p in s.get("pages", [])]
    if q.startswith("site:"):
        host, _, path = bare(q[5:]).partition("/")
        hits = [(h, p) for h, p in allpages if h == host and p["path"].startswith("/" + path)]
    elif q.startswith("domain:") or q.startswith('"'):
        x = q[7:] if q.startswith("domain:") else q.strip('"')
        hits = [(h, p) for h, p in allpages if x in h + p["path"] or any(x in l[0] for l in page_links(sites, h, p))]
    elif "." in bare(q).split("/")[0] and not re.search(r"\s", q):
        host, _, path = bare(q).partition("/")
        hits = [(h, p) for h, p in allpages if h == host and p["path"] == "/" + path]
    else:
        hosts = sorted((h for h, s in sites.items() if any(q in k for k in s.get("keywords", []))),
                       key=lambda h: rank_order(sites, h))
        hits = [(h, p) for h in hosts for p in sites[h].get("pages", []) if p["path"] == "/"]
    return [(h, p) for h, p in hits if engine in p.get("engines", ENGINES)
            and (days is None or p["days_ago"] < days)]


def page_links(sites, h, p):
    return sites[h].get("links", []) if p["path"] == "/" else p.get("links", [])


def title(sites, h, p):
    t = sites[h].get("title", h)
    return t if p["path"] == "/" else "%s - %s" % (t, p["path"])


def page(head, body):
    return 200, HTML, ("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>%s</title></head>"
                       "<body>\n%s\n</body></html>" % (head, body)).encode("utf-8")


def arg(qs, name, default=""):
    return qs.get(name, [default])[0]


def baidu(sites, path, qs):
    q = arg(qs, "wd").strip()
    rn = int(arg(qs, "rn", "10"))
    pn = int(arg(qs, "pn", "0")) // rn * rn
    lm = int(arg(qs, "lm", "0")) or None
    hits = search(sites, "baidu", q, lm)
    if not hits:
        if q.startswith("http://") or "." in q and not q.startswith(("site:", "domain:")):
            miss = "没有找到该URL。您可以直接访问\"http://%s\"，或在 http://%s 中搜索到相关内容。" % (bare(q), bare(q))
        else:
            miss = "抱歉，没有找到与“%s”相关的网页。" % q
        return page(q + "_百度搜索", "<div class=\"nors\">%s</div>" % miss)
    out = []
    if q.startswith("site:") and not lm:
        out.append("<div class=\"op_site_domain\">该网站共有 <b style=\"color:#333\">%s</b> 个网页被百度收录</div>"
                   % format(len(hits), ","))
    out.append("<div class=\"nums\">百度为您找到相关结果约%s个</div>" % format(len(hits), ","))
    for h, p in hits[pn:pn + rn]:
        show = h + p["path"]
        if "rn" in qs:
            show = "<span class=\"c-showurl\" style=\"text-decoration:none;\">%s&nbsp;%s&nbsp;</span>" % (show, day(p["days_ago"]))
        else:
            show = "<span class=\"g\">%s %s </span>" % (show, day(p["days_ago"]))
        snap = " - <a href=\"http://cache.baidu.com/c?u=http://%s%s\" class=\"m\">百度快照</a>" % (h, p["path"]) \
            if p.get("snapshot", True) else ""
        out.append("<div class=\"result\"><h3 class=\"t\"><a href=\"http://%s%s\" target=\"_blank\" >%s</a></h3>"
                   "<div class=\"f13\">%s%s</div></div>" % (h, p["path"], title(sites, h, p), show, snap))
    return page(q + "_百度搜索", "\n".join(out))


def so(sites, path, qs):
    q = arg(qs, "q").strip()
    pn = int(arg(qs, "pn", "1"))
    hits = search(sites, "so", q)
    if not hits:
        return page(q + "_360搜索", "<div class=\"no-result\">未找到和“%s”相关的结果</div>" % q)
    out = ["<div class=\"nums\">找到相关结果约%s个</div><ul class=\"result\">" % format(len(hits), ",")]
    for h, p in hits[(pn - 1) * 10:pn * 10]:
        out.append("<li class=\"res-list\"><h3 class=\"res-title\"><a href=\"http://%s%s\" target=\"_blank\">%s</a></h3>"
                   "<p class=\"res-linkinfo\"><cite>%s%s</cite> %s</p></li>" % (h, p["path"], title(sites, h, p), h, p["path"], day(p["days_ago"])))
    return page(q + "_360搜索", "\n".join(out) + "</ul>")


def sogou(sites, path, qs):
    q = arg(qs, "query").strip()
    hits = search(sites, "sogou", q)
    if not hits:
        return page(q + " - 搜狗搜索", "<div class=\"no-result\">抱歉，未找到与“%s”相关的网页</div>" % q)
    n = format(len(hits), ",")
    out = []
    if q.startswith("site:"):
        out.append("<div class=\"site-box\">该站点约有<em>%s</em>条结果被搜狗收录</div>" % n)
    out.append("<p class=\"num-tips\">搜狗已为您找到约<resnum id=\"scd_num\">%s</resnum>条结果</p>" % n)
    for h, p in hits[:10]:
        out.append("<div class=\"vrwrap\"><h3><a href=\"http://%s%s\" target=\"_blank\">%s</a></h3><cite>%s%s %s</cite></div>"
                   % (h, p["path"], title(sites, h, p), h, p["path"], day(p["days_ago"])))
    return page(q + " - 搜狗搜索", "\n".join(out))


def soso(sites, path, qs):
    q = arg(qs, "w").strip()
    hits = search(sites, "soso", q)
    if not hits:
        return page(q + " - 搜搜", "<div class=\"no-result\">抱歉，没有找到与“%s”相关的网页。</div>" % q)
    out = ["<div id=\"sInfo\">搜索到约%s条相关结果</div>" % format(len(hits), ",")]
    for h, p in hits[:10]:
        out.append("<li><h3><a href=\"http://%s%s\" target=\"_blank\">%s</a></h3><cite>%s%s</cite></li>"
                   % (h, p["path"], title(sites, h, p), h, p["path"]))
    return page(q + " - 搜搜", "\n".join(out))


def aizhan_pr(sites, path, qs):
    pr = sites.get(arg(qs, "domain"), {}).get("pr", 0)
    return 200, HTML, ("<img src=\"http://static.aizhan.com/images/pr/pr%d.gif\" align=\"absmiddle\" title=\"PR%d\" />"
                       % (pr, pr)).encode("utf-8")


def aizhan_br(sites, path, qs):
    x = arg(qs, "url")
    return 200, HTML, ("<a href=\"http://baidu.aizhan.com/%s/\" target=\"_blank\">%d</a>"
                       % (x, sites.get(x, {}).get("aizhan_br", 0))).encode("utf-8")


def aizhan_links(sites, path, qs):
    d = arg(qs, "url")
    back = [h for h in sorted(sites) if not links_to("http://" + h, d)
            and any(links_to(l[0], d) for l in sites[h].get("links", []))]
    rows = "".join("<li><a href=\"http://%s/\" target=\"_blank\">%s</a></li>" % (h, h) for h in back)
    return page(d + "_反链查询", "<div class=\"info\">%s的查询结果：共 <strong class=\"red\" id=\"infoCount\">%d</strong> 条</div>"
                "<ul>%s</ul>" % (d, len(back), rows))


def aizhan_keywords(sites, path, qs):
    key = unquote(path).strip("/")
    kws = []
    for h in sorted(sites, key=lambda h: rank_order(sites, h)):
        kws += [k for k in sites[h].get("keywords", []) if key and key in k and k not in kws]
    rows = []
    for k in kws:
        holders = [h for h, s in sites.items() if any(k in x for x in s.get("keywords", []))]
        sl = sum(1 for h in holders for p in sites[h].get("pages", []) if "baidu" in p.get("engines", ENGINES))
        rows.append("<tr><td class=\"blue t_l\"><a href=\"http://www.baidu.com/s?wd=%s\" target=\"_blank\" rel=\"nofollow\">%s</a></td>"
                    "<td align=\"right\">%d</td><td align=\"right\">%d</td></tr>"
                    % (k, k.replace(key, "<font color=\"#FF0000\">%s</font>" % key), len(holders), sl))
    return page(key + "_相关关键词", "<table><tr><th>关键词</th><th>指数</th><th>收录</th></tr>%s</table>" % "".join(rows))


def alexa(sites, path, qs):
    x = arg(qs, "domain")
    n = sites.get(x, {}).get("alexa", 0)
    text = "全球综合排名第 <b><font color=\"#FFFF00\">%s</font></b> 位" % format(n, ",") if n else "没有全球综合排名"
    return page(x + "_Alexa排名", "<div class=\"rank\">%s %s</div>" % (x, text))


def chinaz_age(sites, path, qs):
    x = arg(qs, "host")
    reg = sites.get(x, {}).get("registered")
    if reg:
        years = (datetime.date.today() - datetime.date.fromisoformat(reg)).days // 365
        text = "%s（%d年）" % (reg, years)
    else:
        text = "点击查询"
    return page(x + "_SEO综合查询", "<div class=\"w97-0 brn ml5 col-hint02\"><a href=\"http://icp.chinaz.com/%s\">%s</a></div>"
                % (x, text))


def chinaz_br(sites, path, qs):
    x = arg(qs, "host")
    n = sites.get(x, {}).get("chinaz_br", 0)
    text = "百度权重：<font id=\"br\" color=\"blue\">%d</font>" % n if n else "暂无数据"
    return page(x + "_站长权重", "<div class=\"br\">%s</div>" % text)


def owner(sites, host, path):
    s = sites[host]
    p = next((p for p in s.get("pages", []) if p["path"] == path), None)
    if p is None and path != "/":
        return 404, HTML, b"<html><body>404 Not Found</body></html>"
    links = "\n".join("<a href=\"%s\"%s>%s</a>" % (l[0], " target=\"_blank\"" if l[0].startswith("http://") else "", l[1])
                      for l in ([] if path == "/" else [["/", "首页"]]) + page_links(sites, host, p or {"path": "/"}))
    if path != "/":
        return page(title(sites, host, p), "<h1>%s</h1><p>%s</p>\n%s" % (title(sites, host, p), day(p["days_ago"]), links))
    return 200, HTML, ("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>%s</title>\n"
                       "<meta name=\"keywords\" content=\"%s\" />\n</head><body><h1>%s</h1>\n%s\n</body></html>"
                       % (s.get("title", host), ",".join(s.get("keywords", [])), s.get("title", host), links)).encode("utf-8")


ROUTES = {
    ("www.baidu.com", "/s"): baidu,
    ("www.so.com", "/s"): so,
    ("www.sogou.com", "/web"): sogou,
    ("www.soso.com", "/q"): soso,
    ("www.aizhan.com", "/ajaxAction/getpr.php"): aizhan_pr,
    ("www.aizhan.com", "/getbr.php"): aizhan_br,
    ("link.aizhan.com", "/"): aizhan_links,
    ("ci.aizhan.com", None): aizhan_keywords,
    ("alexa.chinaz.com", "/"): alexa,
    ("seo.chinaz.com", "/"): chinaz_age,
    ("rank.chinaz.com", "/"): chinaz_br,
}


def handle(method, url, headers, body):
    u = urlsplit(url)
    host, path = (u.hostname or "").lower(), u.path or "/"
    sites = load()
    fn = ROUTES.get((host, path)) or ROUTES.get((host, None))
    if fn:
        return fn(sites, path, parse_qs(u.query, keep_blank_values=True))
    if host in sites:
        return owner(sites, host, path)
    if any(h == host for h, _ in ROUTES):
        return 404, HTML, b"<html><body>404 Not Found</body></html>"
    return 502, "text/plain", b"unknown host"
