// Stands in for Microsoft SQL Server: listens on 127.0.0.1 for TDS clients (System.Data.SqlClient, FreeTDS)
// and keeps each database (initial catalog) in a SQLite file in the data folder.
// Usage: mono SqlServerStandIn.exe --port 14330 --data /tmp/sqldata [--sa-password secret]
// With --sa-password only the login sa with that password is let in; without it, any login.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 14330;
            string data = "sqldata";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--sa-password") TdsSession.SaPassword = args[++i];
            }
            data = Path.GetFullPath(data);
            Directory.CreateDirectory(data);
            SqlFunctions.Register();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", port, data);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client, data);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
