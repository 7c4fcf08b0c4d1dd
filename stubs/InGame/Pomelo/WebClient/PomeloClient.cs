// Pomelo's web client (outside code, a working replacement): the Pomelo protocol over a WebSocket,
// one package a binary message.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;

namespace Pomelo.WebClient
{
    public class PomeloClient : PomeloProtocol
    {
        ClientWebSocket socket;

        public event Action<NetWorkState> NetWorkStateChangedEvent;

        protected override void SetState(int state)
        {
            if (NetWorkStateChangedEvent != null) NetWorkStateChangedEvent((NetWorkState)state);
        }

        protected override void Open(string host, int port)
        {
            socket = new ClientWebSocket();
            if (!socket.ConnectAsync(new Uri("ws://" + host + ":" + port + "/"), CancellationToken.None).Wait(8000)) throw new TimeoutException();
        }

        protected override void Send(byte[] package)
        {
            socket.SendAsync(new ArraySegment<byte>(package), WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
        }

        protected override byte[] Receive()
        {
            MemoryStream m = new MemoryStream();
            byte[] buffer = new byte[8192];
            WebSocketReceiveResult r;
            do
            {
                r = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                if (r.MessageType == WebSocketMessageType.Close) return null;
                m.Write(buffer, 0, r.Count);
            } while (!r.EndOfMessage);
            return m.ToArray();
        }

        protected override void Close()
        {
            socket.Abort();
            socket.Dispose();
        }
    }
}
