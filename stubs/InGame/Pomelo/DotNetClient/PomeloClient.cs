// Pomelo's .NET client (outside code, a working replacement): the Pomelo protocol over a TCP socket.
using System;
using System.Net;
using System.Net.Sockets;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Reads here block the protocol's background read thread until a whole package arrives or the
    /// peer closes, where Pomelo's transporter receives through asynchronous BeginReceive
    /// callbacks.
    /// </summary>
    public class PomeloClient : PomeloProtocol
    {
        Socket socket;

        public event Action<NetWorkState> NetWorkStateChangedEvent;

        protected override void SetState(int state)
        {
            if (NetWorkStateChangedEvent != null) NetWorkStateChangedEvent((NetWorkState)state);
        }

        protected override void Open(string host, int port)
        {
            IPAddress address;
            if (!IPAddress.TryParse(host, out address)) address = Dns.GetHostAddresses(host)[0];
            socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            if (!socket.ConnectAsync(new IPEndPoint(address, port)).Wait(8000)) throw new TimeoutException();
        }

        protected override void Send(byte[] package)
        {
            socket.Send(package);
        }

        protected override byte[] Receive()
        {
            byte[] head = Read(4);
            if (head == null) return null;
            byte[] body = Read((head[1] << 16) | (head[2] << 8) | head[3]);
            if (body == null) return null;
            byte[] p = new byte[4 + body.Length];
            head.CopyTo(p, 0);
            body.CopyTo(p, 4);
            return p;
        }

        byte[] Read(int count)
        {
            byte[] b = new byte[count];
            for (int at = 0; at < count;)
            {
                int n = socket.Receive(b, at, count - at, SocketFlags.None);
                if (n <= 0) return null;
                at += n;
            }
            return b;
        }

        protected override void Close()
        {
            socket.Close();
        }
    }
}
