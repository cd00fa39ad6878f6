#!/usr/bin/env python3
"""Stand-in for the Google calendar service, its sign-in and the update site.

One small HTTP server on 127.0.0.1 that holds users, calendars and events in a JSON data file.
The program reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so it answers the
requests for the hosts that the code names:
  POST /accounts/ClientLogin                    sign-in: "Auth=token", or 403 "Error=BadAuthentication"
  GET  /calendar/feeds/default/allcalendars/full the signed-in user's calendars, each with its feed
  GET  /calendar/feeds/ID/private/full           events of a calendar within start-min and start-max
  POST /calendar/feeds/ID/private/full           quick add: the posted sentence becomes an event
  GET  .../updateInfo.json                       the update info of the data file
Tokens live in memory only, so a restart of the server expires them (feeds then answer 401).

Usage: calendar_server.py [DATA_FILE] [PORT]
"""
import json
import os
import re
import sys
import threading
import uuid
import xml.etree.ElementTree as ElementTree
from datetime import datetime, time, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape, quoteattr

ATOM = "http://www.w3.org/2005/Atom"
GD = "http://schemas.google.com/g/2005"
FEEDS = "http://www.google.com/calendar/feeds/"
DATA_FILE = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "calendar-data.json")
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8123

tokens = {}
lock = threading.Lock()


def load():
    with open(DATA_FILE, encoding="utf-8") as f:
        return json.load(f)


def save(data):
    with open(DATA_FILE, "w", encoding="utf-8") as f:
        json.dump(data, f, indent=2)


def parse_time(text):
    """An ISO time; one without an offset is this machine's local time."""
    time = datetime.fromisoformat(text)
    return time if time.tzinfo else time.astimezone()


def quick_add(sentence, now):
    """Reads a time ("7pm", "7:30am", "19:30") and a day ("today", "tomorrow") from the sentence;
    the rest is the title. Without a day it is today, without a time the next whole hour."""
    rest = sentence
    day = now.date()
    match = re.search(r"\b(today|tomorrow)\b", rest, re.I)
    if match:
        day += timedelta(days=1 if match.group(1).lower() == "tomorrow" else 0)
        rest = rest[:match.start()] + rest[match.end():]
    match = re.search(r"\b(\d{1,2})(?::(\d{2}))?\s*(am|pm)\b", rest, re.I) or re.search(r"\b(\d{1,2}):(\d{2})\b", rest)
    if match:
        hour, minute = int(match.group(1)) % 24, int(match.group(2) or 0)
        if match.lastindex == 3:
            hour = hour % 12 + (12 if match.group(3).lower() == "pm" else 0)
        rest = rest[:match.start()] + rest[match.end():]
    else:
        hour, minute = (now.hour + 1) % 24, 0
    start = datetime.combine(day, time(hour, minute)).astimezone()
    title = re.sub(r"\s+(at|on)\s*$", "", " ".join(rest.split()), flags=re.I) or "New event"
    return {"id": uuid.uuid4().hex, "title": title, "start": start.isoformat(timespec="seconds"),
            "end": (start + timedelta(hours=1)).isoformat(timespec="seconds")}


def feed(entries):
    return '<?xml version="1.0" encoding="utf-8"?><feed xmlns="%s" xmlns:gd="%s">%s</feed>' % (ATOM, GD, "".join(entries))


def event_entry(calendar_id, event):
    return '<entry><id>%s%s/private/full/%s</id><title>%s</title><gd:when startTime=%s endTime=%s/></entry>' % (
        FEEDS, calendar_id, event["id"], escape(event["title"]),
        quoteattr(parse_time(event["start"]).isoformat()), quoteattr(parse_time(event["end"]).isoformat()))


def calendar_entry(calendar):
    return '<entry><id>%sdefault/allcalendars/full/%s</id><title>%s</title><link rel="alternate" href=%s/></entry>' % (
        FEEDS, calendar["id"], escape(calendar["title"]), quoteattr(FEEDS + calendar["id"] + "/private/full"))


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, content_type="application/atom+xml"):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def signed_in_user(self, data):
        header = self.headers.get("Authorization", "")
        email = tokens.get(header[len("GoogleLogin auth="):]) if header.startswith("GoogleLogin auth=") else None
        return next((user for user in data["users"] if user["email"] == email), None)

    def calendar(self, user, path):
        match = re.fullmatch(r"/calendar/feeds/([^/]+)/private/full", path)
        return next((c for c in user["calendars"] if match and c["id"] == match.group(1)), None)

    def do_GET(self):
        url = urlsplit(self.path)
        with lock:
            data = load()
            if url.path.endswith("/updateInfo.json"):
                return self.answer(200, json.dumps(data["updateInfo"]), "application/json")
            user = self.signed_in_user(data)
            if user is None:
                return self.answer(401, "Token invalid", "text/plain")
            if url.path == "/calendar/feeds/default/allcalendars/full":
                return self.answer(200, feed(calendar_entry(c) for c in user["calendars"]))
            calendar = self.calendar(user, url.path)
            if calendar is None:
                return self.answer(404, "Not found", "text/plain")
            query = parse_qs(url.query)
            start_min = parse_time(query["start-min"][0]) if "start-min" in query else None
            start_max = parse_time(query["start-max"][0]) if "start-max" in query else None
            events = [e for e in calendar["events"]
                      if (start_min is None or parse_time(e["end"]) > start_min)
                      and (start_max is None or parse_time(e["start"]) < start_max)]
            return self.answer(200, feed(event_entry(calendar["id"], e) for e in events))

    def do_POST(self):
        url = urlsplit(self.path)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        with lock:
            data = load()
            if url.path == "/accounts/ClientLogin":
                form = parse_qs(body)
                email, password = form.get("Email", [""])[0], form.get("Passwd", [""])[0]
                if not any(u["email"] == email and u["password"] == password for u in data["users"]):
                    return self.answer(403, "Error=BadAuthentication\n", "text/plain")
                token = uuid.uuid4().hex
                tokens[token] = email
                return self.answer(200, "SID=%s\nLSID=%s\nAuth=%s\n" % (token, token, token), "text/plain")
            user = self.signed_in_user(data)
            if user is None:
                return self.answer(401, "Token invalid", "text/plain")
            calendar = self.calendar(user, url.path)
            if calendar is None:
                return self.answer(404, "Not found", "text/plain")
            entry = ElementTree.fromstring(body)
            event = quick_add(entry.findtext("{%s}content" % ATOM) or "", datetime.now().astimezone())
            calendar["events"].append(event)
            save(data)
            return self.answer(201, feed([event_entry(calendar["id"], event)]))


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
    print("Calendar service stand-in on 127.0.0.1:%d with %s" % (PORT, DATA_FILE), flush=True)
    server.serve_forever()
