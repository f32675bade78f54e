/*
 * Starts the NAV web services stand-in (NavServer.cs): NavStandIn.exe --port <port> --data <file.xml>
 * serves the pages and companies of the data file until the process is stopped.
 */
using System;
using System.Threading;
using System.Xml.Linq;

namespace NavStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = int.Parse(args[Array.IndexOf(args, "--port") + 1]);
            var server = new NavServer(port);
            server.Load(XElement.Load(args[Array.IndexOf(args, "--data") + 1]));
            server.Start();
            Console.WriteLine("NAV web services on http://127.0.0.1:{0}/DynamicsNAV/WS", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
