// The servers as a program: `dotnet run --project stubs/Servers -- file <folder> <port>` serves a
// folder on 127.0.0.1 until Enter is pressed.
using System;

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
                Console.ReadLine();
            }
            return 0;
        }
        Console.Error.WriteLine("usage: file <folder> <port>");
        return 1;
    }
}
}
