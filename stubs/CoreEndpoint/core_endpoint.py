#!/usr/bin/env python3
"""Stand-in for a trading partner's CAQH CORE real-time/batch web service (CORE rule 2.2.0).

Listens on 127.0.0.1:<port> and answers
  - MIME multipart/form-data POSTs (the CORE MIME envelope) with a CORE multipart reply, and
  - SOAP 1.1 POSTs of the realTimeTransaction operation with the SOAP 1.1 response envelope.
Every reply is built from the request: a 270 gets a 271 (276 -> 277, 278 -> 278) made from its
ISA/GS/ST/BHT with sender and receiver swapped; a batch is kept under its PayloadID so that its
999 acknowledgement and its results can be retrieved later.
Start: python3 stubs/CoreEndpoint/core_endpoint.py 8090   (GET / answers "ready")
       python3 stubs/CoreEndpoint/core_endpoint.py 8443 cert.pem key.pem   (https, which SOAP 1.1 needs)
"""
import re
import ssl
import sys
import uuid
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

# request payload type -> (response payload type, response transaction set, GS01, BHT02, implementation guide)
REAL_TIME = {
    "X12_270_Request_005010X279A1": ("X12_271_Response_005010X279A1", "271", "HB", "11", "005010X279A1"),
    "X12_276_Request_005010X212": ("X12_277_Response_005010X212", "277", "HN", "08", "005010X212"),
    "X12_278_Request_005010X217E1_2": ("X12_278_Response_005010X217E1_2", "278", "HI", "11", "005010X217"),
}
RESULTS = {"X12_005010_Request_Batch_Results_271": "X12_270_Request_005010X279A1",
           "X12_005010_Request_Batch_Results_277": "X12_276_Request_005010X212"}
CONFIRM = "X12_Response_ConfirmReceiptReceived"
batches = {}  # PayloadID -> (payload type, payload) of a batch submission
# the SOAP 1.1 service reference's element names of the CORE envelope fields
SOAP_NAMES = {"payloadType": "PayloadType", "processingMode": "ProcessingMode", "payloadID": "PayloadID",
              "timeStamp": "TimeStamp", "senderID": "SenderID", "receiverID": "ReceiverID",
              "coreRuleVersion": "CORERuleVersion"}


class CoreError(Exception):
    """A CORE error code and message for the reply."""


def now():
    return datetime.now(timezone.utc)


def split_x12(text):
    """Segments (lists of elements) and the separators of an X12 interchange."""
    text = (text or "").lstrip()
    if not text.startswith("ISA") or len(text) < 106:
        raise ValueError("The payload is no X12 interchange")
    elem, comp, term = text[3], text[104], text[105]
    segments = [s.strip("\r\n").split(elem) for s in text.split(term) if s.strip()]
    return segments, elem, comp, term


def envelope(segments, st01, gs01, guide, body, elem, term):
    """An interchange answering the given one: ISA/GS parties swapped, one transaction set."""
    isa = next(s for s in segments if s[0] == "ISA")
    gs = next(s for s in segments if s[0] == "GS")
    st = next(s for s in segments if s[0] == "ST")
    t = now()
    isa = isa[:5] + [isa[7], isa[8], isa[5], isa[6], t.strftime("%y%m%d"), t.strftime("%H%M")] + isa[11:]
    gs = ["GS", gs01, gs[3], gs[2], t.strftime("%Y%m%d"), t.strftime("%H%M"), gs[6], "X", guide]
    sets = [["ST", st01, st[2], guide]] + body
    sets.append(["SE", str(len(sets) + 1), st[2]])
    out = [isa, gs] + sets + [["GE", "1", gs[6]], ["IEA", "1", isa[13]]]
    return "".join(elem.join(s) + term for s in out)


def response_x12(request_type, payload):
    """The response transaction built from a request transaction (271 from 270, ...)."""
    _, st01, gs01, bht02, guide = REAL_TIME[request_type]
    segments, elem, comp, term = split_x12(payload)
    body = []
    inside = False
    for s in segments:
        if s[0] == "BHT":
            inside = True
            body.append(["BHT", s[1], bht02, s[3], now().strftime("%Y%m%d"), now().strftime("%H%M")])
        elif s[0] == "SE":
            inside = False
        elif inside and s[0] == "TRN" and s[1] == "1":
            body.append(["TRN", "2"] + s[2:])
        elif inside and s[0] == "EQ":
            # each service type asked for is answered as active coverage
            for code in s[1].split(comp):
                body.append(["EB", "1", "", code])
        elif inside:
            body.append(s)
    return envelope(segments, st01, gs01, guide, body, elem, term)


def ack_999(payload):
    """The 999 accepting each transaction set of a batch."""
    segments, elem, comp, term = split_x12(payload)
    gs = next(s for s in segments if s[0] == "GS")
    sets = [s for s in segments if s[0] == "ST"]
    body = [["AK1", gs[1], gs[6], gs[8]]]
    for st in sets:
        body += [["AK2", st[1], st[2], st[3] if len(st) > 3 else gs[8]], ["IK5", "A"]]
    body.append(["AK9", "A", str(len(sets)), str(len(sets)), str(len(sets))])
    return envelope(segments, "999", "FA", "005010X231A1", body, elem, term)


def answer(fields, payload):
    """CORE reply fields and payload for the request's envelope fields and payload."""
    ptype, mode, pid = fields.get("PayloadType", ""), fields.get("ProcessingMode", ""), fields.get("PayloadID", "")
    reply = {"PayloadType": "", "ProcessingMode": mode, "PayloadID": pid,
             "TimeStamp": now().strftime("%Y-%m-%dT%H:%M:%SZ"),
             "SenderID": fields.get("ReceiverID", ""), "ReceiverID": fields.get("SenderID", ""),
             "CORERuleVersion": fields.get("CORERuleVersion", ""), "ErrorCode": "Success",
             "ErrorMessage": "Envelope was processed successfully."}
    out = None
    try:
        if not pid:
            raise CoreError("PayloadIDRequired", "PayloadID is missing.")
        if mode == "RealTime" and ptype in REAL_TIME:
            reply["PayloadType"], out = REAL_TIME[ptype][0], response_x12(ptype, payload)
        elif mode == "Batch" and payload and (ptype in REAL_TIME or ptype.startswith("X12_999_Submission")):
            split_x12(payload)
            batches[pid] = (ptype, payload)
            reply["PayloadType"] = CONFIRM
        elif mode == "Batch" and (ptype.startswith("X12_999_Retrieval") or ptype in RESULTS):
            if pid not in batches:
                raise CoreError("PayloadIDIllegal", "No batch was submitted with PayloadID " + pid + ".")
            sent_type, sent = batches[pid]
            if ptype in RESULTS:
                reply["PayloadType"], out = REAL_TIME[RESULTS[ptype]][0], response_x12(RESULTS[ptype], sent)
            else:
                reply["PayloadType"], out = "X12_999_Response_005010X231A1", ack_999(sent)
        else:
            raise CoreError("PayloadTypeIllegal", "PayloadType " + ptype + " is not accepted in " + mode + " mode.")
    except CoreError as e:
        reply.update(PayloadType="COREEnvelopeError", ErrorCode=e.args[0], ErrorMessage=e.args[1])
    except (ValueError, StopIteration, IndexError) as e:
        reply.update(PayloadType="COREEnvelopeError", ErrorCode="PayloadIllegal", ErrorMessage=str(e) or "Bad X12")
    return reply, out


def parse_multipart(body, content_type):
    match = re.search(r'boundary="?([^";]+)"?', content_type)
    fields, payload = {}, None
    for part in body.split(b"--" + match.group(1).encode())[1:]:
        if part.startswith(b"--"):
            break
        head, _, data = part.partition(b"\r\n\r\n")
        name = re.search(rb'\bname="?([^";\r\n]+)"?', head, re.I)
        if name:
            value = data[:-2] if data.endswith(b"\r\n") else data
            if name.group(1).decode() == "Payload":
                payload = value.decode("utf-8")
            else:
                fields[name.group(1).decode()] = value.decode("utf-8")
    return fields, payload


def build_multipart(reply, payload):
    boundary = "CORE-" + uuid.uuid4().hex
    parts = [b'--%s\r\nContent-Disposition: form-data; name="%s"\r\n\r\n%s\r\n' % (
        boundary.encode(), k.encode(), v.encode()) for k, v in reply.items()]
    if payload is not None:
        parts.append(b'--%s\r\nContent-Disposition: form-data; name="Payload"; filename="payload"\r\n'
                     b'Content-Type: text/plain\r\n\r\n%s\r\n' % (boundary.encode(), payload.encode()))
    parts.append(b"--%s--\r\n" % boundary.encode())
    return b"".join(parts), "multipart/form-data; boundary=" + boundary


def soap11(body):
    """realTimeTransaction request envelope -> (status, response or fault envelope)."""
    soap = '<soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/"><soapenv:Body>%s' \
           '</soapenv:Body></soapenv:Envelope>'
    try:
        req = next(e for e in ElementTree.fromstring(body).iter() if e.tag.split("}")[-1] == "realTimeTransaction")
        fields = {c.tag.split("}")[-1]: c.text or "" for c in req[0]}
    except (ElementTree.ParseError, StopIteration, IndexError):
        fault = '<soapenv:Fault><faultcode>soapenv:Client</faultcode><faultstring>No realTimeTransaction ' \
                'request in the body</faultstring></soapenv:Fault>'
        return 500, soap % fault
    reply, out = answer({SOAP_NAMES.get(k, k): v for k, v in fields.items()}, fields.get("payload"))
    inner = "".join("<%s>%s</%s>" % (k, escape(reply[v]), k) for k, v in SOAP_NAMES.items())
    inner += "<payload>%s</payload><errorCode>%s</errorCode><errorMessage>%s</errorMessage>" % (
        escape(out or ""), escape(reply["ErrorCode"]), escape(reply["ErrorMessage"]))
    return 200, soap % ('<ns:realTimeTransactionResponse xmlns:ns="http://www.caqh.org/SOAP/WSDL/">'
                        '<ns:realTimeTransactionReturn>%s</ns:realTimeTransactionReturn></ns:realTimeTransactionResponse>' % inner)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def send(self, status, content, content_type):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(content)))
        self.end_headers()
        self.wfile.write(content)

    def do_GET(self):
        self.send(200, b"ready\n", "text/plain")

    def do_POST(self):
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            body = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0], 16)
                body += self.rfile.read(size)
                self.rfile.readline()
                if size == 0:
                    break
        else:
            body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        content_type = self.headers.get("Content-Type", "")
        if content_type.startswith("multipart/form-data"):
            fields, payload = parse_multipart(body, content_type)
            if not fields.get("Username") or not fields.get("Password"):
                reply, out = {"PayloadType": "COREEnvelopeError", "PayloadID": fields.get("PayloadID", ""),
                              "ErrorCode": "UnAuthorized", "ErrorMessage": "Username and Password are required."}, None
            else:
                reply, out = answer(fields, payload)
            self.send(200, *build_multipart(reply, out))
        elif content_type.startswith("text/xml"):
            status, text = soap11(body)
            self.send(status, text.encode("utf-8"), "text/xml; charset=utf-8")
        else:
            self.send(415, b"Only CORE MIME (multipart/form-data) and SOAP 1.1 (text/xml) are answered\n", "text/plain")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    if len(sys.argv) > 3:
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(sys.argv[2], sys.argv[3])
        server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()
