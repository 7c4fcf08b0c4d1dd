// The protocol half of Pomelo's client library (outside code, a working replacement written from
// the callers in LuaFramework and the enums beside it): packages (a type byte, a 3-byte big-endian
// length, the body), the handshake and its ack, heartbeats, requests with ids, notifies, pushes by
// route and kicks, with JSON bodies. The two clients (TCP socket, WebSocket) give it a transport.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Pomelo.DotNetClient;
using SimpleJson;

namespace Pomelo
{
    /// <summary>
    /// Bodies here are always JSON and routes always plain strings: the route dictionary and
    /// protobuf schemas a Pomelo server may send in its handshake are never read, unlike Pomelo's
    /// client, which uses them to compress routes and encode bodies.
    /// </summary>
    public abstract class PomeloProtocol : IDisposable
    {
        // Package and message types are the library's enums; these are the NetWorkState values, the same in both clients.
        protected const int CONNECTING = 1, CONNECTED = 2, DISCONNECTED = 3, TIMEOUT = 4, ERROR = 5;

        readonly Dictionary<uint, Action<JsonObject>> callbacks = new Dictionary<uint, Action<JsonObject>>();
        readonly Dictionary<string, List<Action<JsonObject>>> events = new Dictionary<string, List<Action<JsonObject>>>();
        readonly object sync = new object();
        Action<JsonObject> handshakeCallback;
        uint reqId = 1;
        Timer heartbeatTimer;
        int heartbeatSeconds;
        DateTime lastReceived;
        volatile bool closed;

        protected abstract void Open(string host, int port);
        protected abstract void Send(byte[] package);
        /// <summary>Reads one whole package; null when the connection has ended.</summary>
        protected abstract byte[] Receive();
        protected abstract void Close();
        protected abstract void SetState(int state);

        public void initClient(string host, int port, Action callback)
        {
            SetState(CONNECTING);
            try
            {
                Open(host, port);
            }
            catch (TimeoutException)
            {
                SetState(TIMEOUT);
                return;
            }
            catch (Exception)
            {
                SetState(ERROR);
                return;
            }
            if (closed)
            {
                Close();
                return;
            }
            SetState(CONNECTED);
            new Thread(ReadLoop) { IsBackground = true }.Start();
            if (callback != null) callback();
        }

        public bool connect(JsonObject user, Action<JsonObject> handshakeCallback)
        {
            this.handshakeCallback = handshakeCallback;
            JsonObject sys = new JsonObject();
            sys["type"] = "unity-socket";
            sys["version"] = "0.3.0";
            JsonObject msg = new JsonObject();
            msg["sys"] = sys;
            msg["user"] = user ?? new JsonObject();
            return SendPackage(PackageType.PKG_HANDSHAKE, Encoding.UTF8.GetBytes(msg.ToString()));
        }

        public void request(string route, Action<JsonObject> action)
        {
            request(route, new JsonObject(), action);
        }

        public void request(string route, JsonObject msg, Action<JsonObject> action)
        {
            uint id;
            lock (sync)
            {
                id = reqId++;
                callbacks[id] = action;
            }
            SendPackage(PackageType.PKG_DATA, Message(MessageType.MSG_REQUEST, id, route, msg));
        }

        public void notify(string route, JsonObject msg)
        {
            SendPackage(PackageType.PKG_DATA, Message(MessageType.MSG_NOTIFY, 0, route, msg));
        }

        public void on(string eventName, Action<JsonObject> action)
        {
            lock (sync)
            {
                if (!events.ContainsKey(eventName)) events[eventName] = new List<Action<JsonObject>>();
                events[eventName].Add(action);
            }
        }

        public void disconnect()
        {
            End(DISCONNECTED);
        }

        public void Dispose()
        {
            End(DISCONNECTED);
        }

        void End(int state)
        {
            if (closed) return;
            closed = true;
            if (heartbeatTimer != null) heartbeatTimer.Dispose();
            try { Close(); } catch (Exception) { }
            SetState(state);
        }

        bool SendPackage(PackageType type, byte[] body)
        {
            byte[] p = new byte[4 + body.Length];
            p[0] = (byte)type;
            p[1] = (byte)(body.Length >> 16);
            p[2] = (byte)(body.Length >> 8);
            p[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, p, 4, body.Length);
            try
            {
                lock (this) Send(p);
                return true;
            }
            catch (Exception)
            {
                End(ERROR);
                return false;
            }
        }

        /// <summary>A flag byte (type and route compression), the id as a base-128 varint for requests, the route and the JSON body.</summary>
        static byte[] Message(MessageType type, uint id, string route, JsonObject msg)
        {
            List<byte> m = new List<byte>();
            // The route-compression bit is never set; Pomelo's client sends a two-byte route code
            // instead of the string when the handshake dictionary holds the route.
            m.Add((byte)((int)type << 1));
            if (type == MessageType.MSG_REQUEST)
            {
                do
                {
                    byte b = (byte)(id & 0x7f);
                    id >>= 7;
                    m.Add(id > 0 ? (byte)(b | 0x80) : b);
                } while (id > 0);
            }
            byte[] r = Encoding.UTF8.GetBytes(route);
            m.Add((byte)r.Length);
            m.AddRange(r);
            m.AddRange(Encoding.UTF8.GetBytes((msg ?? new JsonObject()).ToString()));
            return m.ToArray();
        }

        void ReadLoop()
        {
            while (!closed)
            {
                byte[] p;
                try { p = Receive(); }
                catch (Exception) { p = null; }
                if (p == null) { End(DISCONNECTED); return; }
                lastReceived = DateTime.UtcNow;
                PackageType type = (PackageType)p[0];
                byte[] body = new byte[p.Length - 4];
                Buffer.BlockCopy(p, 4, body, 0, body.Length);
                try
                {
                    if (type == PackageType.PKG_HANDSHAKE) OnHandshake(body);
                    else if (type == PackageType.PKG_DATA) OnData(body);
                    else if (type == PackageType.PKG_KICK) { End(DISCONNECTED); return; }
                }
                catch (Exception)
                {
                    End(ERROR);
                    return;
                }
            }
        }

        void OnHandshake(byte[] body)
        {
            JsonObject data = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(Encoding.UTF8.GetString(body));
            if (!data.ContainsKey("code") || Convert.ToInt32(data["code"]) != 200) { End(ERROR); return; }
            SendPackage(PackageType.PKG_HANDSHAKE_ACK, new byte[0]);
            JsonObject sys = data.ContainsKey("sys") ? data["sys"] as JsonObject : null;
            if (sys != null && sys.ContainsKey("heartbeat"))
            {
                heartbeatSeconds = Convert.ToInt32(sys["heartbeat"]);
                heartbeatTimer = new Timer(_ => Beat(), null, heartbeatSeconds * 1000, heartbeatSeconds * 1000);
            }
            if (handshakeCallback != null) handshakeCallback(data);
        }

        /// <summary>Sends a heartbeat; a server silent for two beats has timed out.</summary>
        void Beat()
        {
            if ((DateTime.UtcNow - lastReceived).TotalSeconds > 2 * heartbeatSeconds) { End(TIMEOUT); return; }
            SendPackage(PackageType.PKG_HEARTBEAT, new byte[0]);
        }

        void OnData(byte[] m)
        {
            MessageType type = (MessageType)((m[0] >> 1) & 0x7);
            int at = 1;
            uint id = 0;
            if (type == MessageType.MSG_RESPONSE)
            {
                int shift = 0;
                byte b;
                do { b = m[at++]; id |= (uint)(b & 0x7f) << shift; shift += 7; } while ((b & 0x80) != 0);
            }
            string route = null;
            // A push route is always read as a one-byte length and a string, even when the flag's
            // lowest bit marks a two-byte compressed code, which Pomelo's client looks up in the
            // handshake dictionary.
            if (type == MessageType.MSG_PUSH)
            {
                int len = m[at++];
                route = Encoding.UTF8.GetString(m, at, len);
                at += len;
            }
            // The body is parsed as JSON even for routes that Pomelo's client would decode with
            // the handshake's protobuf schemas.
            JsonObject body = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(Encoding.UTF8.GetString(m, at, m.Length - at));
            if (type == MessageType.MSG_RESPONSE)
            {
                Action<JsonObject> cb;
                lock (sync)
                {
                    if (!callbacks.TryGetValue(id, out cb)) return;
                    callbacks.Remove(id);
                }
                if (cb != null) cb(body);
            }
            else if (type == MessageType.MSG_PUSH)
            {
                List<Action<JsonObject>> handlers;
                lock (sync)
                {
                    if (!events.TryGetValue(route, out handlers)) return;
                    handlers = new List<Action<JsonObject>>(handlers);
                }
                foreach (Action<JsonObject> h in handlers) h(body);
            }
        }
    }
}
