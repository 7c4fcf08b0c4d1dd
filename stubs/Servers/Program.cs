// The servers as a program, on 127.0.0.1 until stopped (Ctrl+C or kill):
// `dotnet run --project stubs/Servers -- file <folder> <port>` serves a folder;
// `dotnet run --project stubs/Servers -- pomelo <tcpPort> <webPort>` runs the Pomelo server.
using System;
using System.Threading;

namespace Servers
{
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length >= 3 && args[0] == "file")
        {
            using (Servers.FileServer server = new Servers.FileServer(args[1], int.Parse(args[2])))
            {
                Console.WriteLine("file server on " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
        if (args.Length >= 3 && args[0] == "pomelo")
        {
            using (Servers.PomeloServer server = new Servers.PomeloServer(int.Parse(args[1]), int.Parse(args[2])))
            {
                Console.WriteLine("pomelo server on 127.0.0.1, tcp " + server.TcpPort + ", web " + server.WebPort);
                Thread.Sleep(Timeout.Infinite);
            }
        }
        Console.Error.WriteLine("usage: file <folder> <port> | pomelo <tcpPort> <webPort>");
        return 1;
    }
}
}
