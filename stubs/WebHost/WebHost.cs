/*
 * Stands in for xsp4 (the IIS of this build): Debian's mono-xsp4 4.2 does not start on Mono 6.8
 * (its Server class needs Mono.Security's TLS classes that Mono 6 removed). Serves one ASP.NET
 * application folder on an address and port through Mono's System.Web: HttpListener takes the
 * request, an ApplicationHost domain for the folder runs it through HttpRuntime (ASMX, .svc, MVC).
 * Usage: mono WebHost.exe --root DIR [--address 127.0.0.1] [--port 9000]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    [Serializable]
    public class Reply
    {
        public int Status = 200;
        public string Description = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public Reply Process(string verb, string path, string query, string[][] headers, byte[] body,
            string remote, string local, int port)
        {
            var output = new MemoryStream();
            var request = new WorkerRequest(verb, path, query, headers, body, remote, local, port, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            request.Reply.Body = output.ToArray();
            if (request.NoReply && request.Reply.Body.Length == 0)
            {
                Console.Error.WriteLine("{0}: the service wrote no reply", path);
                request.Reply.Status = 500;
                request.Reply.Description = "Internal Server Error";
            }
            return request.Reply;
        }
    }

    public class WorkerRequest : SimpleWorkerRequest
    {
        readonly string _verb, _path, _query, _remote, _local, _file, _pathInfo;
        readonly string[][] _headers;
        readonly byte[] _body;
        readonly int _port;
        readonly Stream _output;
        public readonly Reply Reply = new Reply();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        // Mono's WCF ends the request with ASP.NET's empty default answer when writing its reply throws
        // (the fault for an unreadable query value, on its own thread, which the legacy unhandled
        // exception policy in WebHost.exe.config keeps from ending the host); IIS answers it with 500
        public bool NoReply;

        public WorkerRequest(string verb, string path, string query, string[][] headers, byte[] body,
            string remote, string local, int port, Stream output)
            : base(path.TrimStart('/'), query, TextWriter.Null)
        {
            _verb = verb; _path = path; _query = query ?? string.Empty; _headers = headers; _body = body;
            _remote = remote; _local = local; _port = port; _output = output;
            // the file part ends at the first segment that names a file in the folder; the rest is path info
            _file = path; _pathInfo = string.Empty;
            var segments = path.Split('/');
            var physical = HttpRuntime.AppDomainAppPath;
            for (int i = 1; i < segments.Length; i++)
            {
                physical = Path.Combine(physical, segments[i]);
                if (File.Exists(physical))
                {
                    _file = string.Join("/", segments, 0, i + 1);
                    _pathInfo = path.Substring(_file.Length);
                    break;
                }
            }
        }

        public override string GetHttpVerbName() { return _verb; }
        public override string GetUriPath() { return _path; }
        public override string GetFilePath() { return _file; }
        public override string GetPathInfo() { return _pathInfo; }
        public override string GetQueryString() { return _query; }
        public override string GetRawUrl() { return _query.Length > 0 ? _path + "?" + _query : _path; }
        public override string GetRemoteAddress() { return _remote; }
        public override string GetLocalAddress() { return _local; }
        public override int GetLocalPort() { return _port; }
        /// <summary>
        /// SERVER_NAME is the listening address here, not the host name the request was sent to as
        /// under IIS.
        /// </summary>
        public override string GetServerName() { return _local; }

        public override string GetKnownRequestHeader(int index)
        {
            return GetUnknownRequestHeader(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            foreach (var h in _headers)
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase))
                    return h[1];
            return null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var unknown = new List<string[]>();
            foreach (var h in _headers)
                if (GetKnownRequestHeaderIndex(h[0]) < 0)
                    unknown.Add(h);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            var context = HttpContext.Current;
            NoReply = context != null && context.Handler != null && context.Handler.GetType().Name == "SvcHttpHandler"
                && context.Response.ContentType == "text/html";
            Reply.Status = statusCode;
            Reply.Description = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Reply.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Reply.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length) { _output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                _output.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Nothing goes out on a flush. The body is kept in memory and sent only after the request
        /// ends, where IIS sends flushed output to the client at once.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = ".", address = "127.0.0.1";
            int port = 9000;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--root") root = args[i + 1];
                else if (args[i] == "--address") address = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
            }
            root = Path.GetFullPath(root);

            // ApplicationHost loads the host type in the folder's domain, which finds it in bin/
            var self = typeof(Host).Assembly.Location;
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            var copy = Path.Combine(root, "bin", Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
                File.Copy(self, copy, true);
            _root = root;
            var host = NewHost();

            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, port));
            listener.Start();
            Console.WriteLine("Listening on {0}:{1}, root {2}", address, port, root);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, context, address, port));
            }
        }

        static string _root;
        static Host _host;

        // the application domain unloads when web.config or bin/ change; a new one is made then
        static Host NewHost()
        {
            return _host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", _root);
        }

        static void Serve(Host host, HttpListenerContext context, string address, int port)
        {
            try
            {
                var request = context.Request;
                var headers = new List<string[]>();
                foreach (string name in request.Headers.AllKeys)
                    headers.Add(new[] { name, request.Headers[name] });
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                var query = request.Url.Query.TrimStart('?');
                Reply reply;
                try
                {
                    reply = _host.Process(request.HttpMethod, request.Url.AbsolutePath, query, headers.ToArray(),
                        body.ToArray(), request.RemoteEndPoint.Address.ToString(), address, port);
                }
                catch (AppDomainUnloadedException)
                {
                    lock (typeof(Program))
                        NewHost();
                    reply = _host.Process(request.HttpMethod, request.Url.AbsolutePath, query, headers.ToArray(),
                        body.ToArray(), request.RemoteEndPoint.Address.ToString(), address, port);
                }

                var response = context.Response;
                response.StatusCode = reply.Status;
                response.StatusDescription = reply.Description ?? string.Empty;
                foreach (var h in reply.Headers)
                {
                    if (string.Equals(h[0], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.Equals(h[0], "Content-Type", StringComparison.OrdinalIgnoreCase)) response.ContentType = h[1];
                    else response.Headers.Add(h[0], h[1]);
                }
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { context.Response.StatusCode = 500; context.Response.Close(); } catch { }
            }
        }
    }
}
