/*
 * Stands in for a REST server in tests: an HttpListener on a loopback port serves requests on one
 * background thread, records each as a Request, and writes back whatever Answer the Reply function
 * returns. Tests may swap Reply between calls to change later answers, and read Requests or Last
 * afterwards. Dispose closes the listener, which makes the pending GetContext throw and ends the
 * serving thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// A small web service on 127.0.0.1 and a free port: records every request it is sent and answers
    /// with what <see cref="Reply"/> makes of it (by default 200 and an empty JSON object).
    /// </summary>
    public sealed class FakeServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        /// <summary>
        /// A null reply means every request gets the Answer defaults: 200 with "{}" as
        /// application/json.
        /// </summary>
        public FakeServer(Func<Request, Answer> reply = null)
        {
            Reply = reply ?? (r => new Answer());
            // Binding a TcpListener to port 0 makes the system pick a free port, which is read and
            // then released for the HttpListener prefix; the port has to stay free in between.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>
        /// Every request gets the same body, status and header pairs; for example new
        /// FakeServer("42") answers 200 with body 42.
        /// </summary>
        public FakeServer(string body, int status = 200, params string[] headers)
            : this(r => new Answer { Body = body, Status = status, Headers = headers })
        {
        }

        public string Url { get; }

        public Func<Request, Answer> Reply { get; set; }

        public List<Request> Requests { get; } = new List<Request>();

        /// <summary>
        /// Enumerable.Last throws InvalidOperationException when no request has been recorded yet.
        /// </summary>
        public Request Last => Requests.Last();

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives; it throws once Dispose has closed
                    // the listener, and the thread then returns.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.RawUrl,
                    Headers = context.Request.Headers,
                    ContentType = context.Request.ContentType,
                    Body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd(),
                };
                lock (Requests)
                {
                    Requests.Add(request);
                }

                try
                {
                    var answer = Reply(request);
                    var bytes = Encoding.UTF8.GetBytes(answer.Body ?? string.Empty);
                    context.Response.StatusCode = answer.Status;
                    context.Response.ContentType = answer.ContentType;
                    // Headers is read in name/value pairs: with {"TR_ID","t-1"}, i=0 adds TR_ID:
                    // t-1, and a trailing unpaired name is skipped by the i + 1 check.
                    for (var i = 0; i + 1 < answer.Headers.Length; i += 2)
                    {
                        context.Response.Headers.Add(answer.Headers[i], answer.Headers[i + 1]);
                    }
                    // ContentLength64 is set before writing so the body goes out with a fixed
                    // length; a null body is sent as zero bytes.
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // the client went away before the answer was written
                }
            }
        }

        public sealed class Request
        {
            public string Method { get; set; }
            public string Path { get; set; }
            public System.Collections.Specialized.NameValueCollection Headers { get; set; }
            public string ContentType { get; set; }
            public string Body { get; set; }

            public override string ToString() => Method + " " + Path;
        }

        public sealed class Answer
        {
            public int Status { get; set; } = 200;
            public string Body { get; set; } = "{}";
            public string ContentType { get; set; } = "application/json";
            /// <summary>Names and values, one after the other.</summary>
            public string[] Headers { get; set; } = new string[0];
        }
    }
}
