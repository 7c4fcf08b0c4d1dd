// Stand-in for the game's Pomelo server (a game's server: a plain stand-in). On 127.0.0.1 it
// speaks Pomelo's protocol over TCP and over a WebSocket: it answers the handshake (heartbeat 3 s)
// and heartbeats, answers each request with {"route": <route>, "request": <the request's body>},
// pushes {"from": <route>} on the route a request names in "push", kicks the client when a
// request says "kick", and keeps every notify it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Servers
{
    public class PomeloServer : IDisposable
    {
        readonly TcpListener tcp;
        readonly HttpListener web = new HttpListener();
        /// <summary>Every notify and request received: route and JSON body.</summary>
        public readonly List<KeyValuePair<string, string>> Received = new List<KeyValuePair<string, string>>();
        public int TcpPort { get; private set; }
        public int WebPort { get; private set; }

        /// <summary>Listens on the given ports (0: a free one).</summary>
        public PomeloServer(int tcpPort = 0, int webPort = 0)
        {
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            WebPort = webPort != 0 ? webPort : FileServer.FreePort();
            web.Prefixes.Add("http://127.0.0.1:" + WebPort + "/");
            web.Start();
            new Thread(AcceptTcp) { IsBackground = true }.Start();
            new Thread(AcceptWeb) { IsBackground = true }.Start();
        }

        void AcceptTcp()
        {
            while (true)
            {
                TcpClient c;
                try { c = tcp.AcceptTcpClient(); } catch (Exception) { return; }
                NetworkStream s = c.GetStream();
                new Thread(() => Serve(() => ReadTcp(s), p => { lock (s) s.Write(p, 0, p.Length); }, c.Close)) { IsBackground = true }.Start();
            }
        }

        static byte[] ReadTcp(Stream s)
        {
            byte[] head = ReadExactly(s, 4);
            if (head == null) return null;
            byte[] body = ReadExactly(s, (head[1] << 16) | (head[2] << 8) | head[3]);
            if (body == null) return null;
            byte[] p = new byte[4 + body.Length];
            head.CopyTo(p, 0);
            body.CopyTo(p, 4);
            return p;
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            byte[] b = new byte[count];
            for (int at = 0; at < count;)
            {
                int n = s.Read(b, at, count - at);
                if (n <= 0) return null;
                at += n;
            }
            return b;
        }

        void AcceptWeb()
        {
            while (web.IsListening)
            {
                HttpListenerContext context;
                try { context = web.GetContext(); } catch (Exception) { return; }
                new Thread(() =>
                {
                    WebSocket ws = context.AcceptWebSocketAsync(null).Result.WebSocket;
                    Serve(() => ReadWeb(ws), p => { lock (ws) ws.SendAsync(new ArraySegment<byte>(p), WebSocketMessageType.Binary, true, CancellationToken.None).Wait(); }, () => ws.Abort());
                }) { IsBackground = true }.Start();
            }
        }

        static byte[] ReadWeb(WebSocket ws)
        {
            MemoryStream m = new MemoryStream();
            byte[] buffer = new byte[8192];
            WebSocketReceiveResult r;
            do
            {
                r = ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                if (r.MessageType == WebSocketMessageType.Close) return null;
                m.Write(buffer, 0, r.Count);
            } while (!r.EndOfMessage);
            return m.ToArray();
        }

        static byte[] Package(int type, byte[] body)
        {
            byte[] p = new byte[4 + body.Length];
            p[0] = (byte)type;
            p[1] = (byte)(body.Length >> 16);
            p[2] = (byte)(body.Length >> 8);
            p[3] = (byte)body.Length;
            body.CopyTo(p, 4);
            return p;
        }

        void Serve(Func<byte[]> read, Action<byte[]> send, Action close)
        {
            try
            {
                byte[] p;
                while ((p = read()) != null)
                {
                    int type = p[0];
                    if (type == 1) send(Package(1, Encoding.UTF8.GetBytes("{\"code\":200,\"sys\":{\"heartbeat\":3},\"user\":{}}")));
                    else if (type == 3) send(Package(3, new byte[0]));
                    else if (type == 4 && !OnMessage(p, send)) break;
                }
            }
            catch (Exception) { }
            close();
        }

        /// <summary>Answers one message; false when the client was kicked.</summary>
        bool OnMessage(byte[] p, Action<byte[]> send)
        {
            int at = 4;
            int kind = (p[at++] >> 1) & 0x7;
            uint id = 0;
            if (kind == 0)
            {
                int shift = 0;
                byte b;
                do { b = p[at++]; id |= (uint)(b & 0x7f) << shift; shift += 7; } while ((b & 0x80) != 0);
            }
            int len = p[at++];
            string route = Encoding.UTF8.GetString(p, at, len);
            at += len;
            string json = Encoding.UTF8.GetString(p, at, p.Length - at);
            lock (Received) Received.Add(new KeyValuePair<string, string>(route, json));
            if (kind != 0) return true;
            JsonNode request = JsonNode.Parse(json);
            if (request["kick"] != null) { send(Package(5, Encoding.UTF8.GetBytes("{\"reason\":\"kick\"}"))); return false; }
            List<byte> m = new List<byte> { 2 << 1 };
            for (uint v = id; ; ) { byte b = (byte)(v & 0x7f); v >>= 7; m.Add(v > 0 ? (byte)(b | 0x80) : b); if (v == 0) break; }
            JsonObject reply = new JsonObject { ["route"] = route, ["request"] = JsonNode.Parse(json) };
            m.AddRange(Encoding.UTF8.GetBytes(reply.ToJsonString()));
            send(Package(4, m.ToArray()));
            string push = request["push"] != null ? (string)request["push"] : null;
            if (push != null)
            {
                List<byte> pm = new List<byte> { 3 << 1 };
                byte[] r = Encoding.UTF8.GetBytes(push);
                pm.Add((byte)r.Length);
                pm.AddRange(r);
                pm.AddRange(Encoding.UTF8.GetBytes(new JsonObject { ["from"] = route }.ToJsonString()));
                send(Package(4, pm.ToArray()));
            }
            return true;
        }

        public void Dispose()
        {
            tcp.Stop();
            web.Stop();
            web.Close();
        }
    }
}
