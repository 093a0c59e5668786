// Stand-in for the maker's cloud open API (a server that cannot be had here). Usage:
//   mono CloudApi.exe <port> <data.json> [<folder of the printer component files>]
// Listens on http://127.0.0.1:<port>/ and answers every form POST (name=<api>, data=<json>)
// with the envelope {code, msg, data}, computed from the JSON data file (see CloudServer.cs).
using System;
using System.Threading;

namespace CloudApi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: CloudApi.exe <port> <data.json> [<component folder>]");
                return 2;
            }
            var server = new CloudServer(int.Parse(args[0]), args[1]);
            if (args.Length > 2) server.FilesDir = args[2];
            server.Start();
            Console.WriteLine("cloud stand-in listening on {0}", server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
