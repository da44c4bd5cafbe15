/*
 * Runs an HttpListener on a free loopback port. A background thread takes one request at a time,
 * records it under a lock, and writes back the status and body the test's handler returns, with a
 * fixed content type. Tests create it in a using block, point clients at Url, and inspect Requests
 * afterwards. Dispose closes the listener, which ends the serving loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace ServerConnection.Tests
{
    /// <summary>
    /// A server on 127.0.0.1 that answers each request with what the test's handler returns and keeps
    /// the requests (method, path, headers, body and form fields).
    /// </summary>
    internal sealed class FakeServer : IDisposable
    {
        internal sealed class Request
        {
            public string Method;
            public string Path;
            public NameValueCollection Headers;
            /// <summary>
            /// Every body is parsed as URL-encoded fields, so only form posts give meaningful
            /// entries here.
            /// </summary>
            public NameValueCollection Form;
            public string Body;

            public override string ToString() => Method + " " + Path;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<Request, (int status, string body)> _handler;
        private readonly string _contentType;

        public FakeServer(Func<Request, (int status, string body)> handler, string contentType = "application/json")
        {
            _handler = handler;
            _contentType = contentType;
            // A TcpListener on port 0 lets the system pick a free port; the port is read, then
            // released for the HttpListener to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public List<Request> Requests { get; } = new List<Request>();

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives; once the listener is closed it
                    // throws, and the loop returns.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.PathAndQuery,
                    Headers = context.Request.Headers,
                    Form = HttpUtility.ParseQueryString(body),
                    Body = body
                };
                // Requests are added on the serving thread, under a lock on the list.
                lock (Requests)
                {
                    Requests.Add(request);
                }
                (int status, string text) = _handler(request);
                // A null body from the handler is sent as an empty one.
                byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                context.Response.StatusCode = status;
                context.Response.ContentType = _contentType;
                // The length is set before writing, so it goes out with the headers; Close then
                // completes the response.
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public static string Token(string accessToken, int expiresIn, string refreshToken)
        {
            // Builds a JSON token reply. For example, Token("a1", 3600, "r1") gives
            // {"access_token":"a1","expires_in":3600,"refresh_token":"r1"}.
            return "{\"access_token\":\"" + accessToken + "\",\"expires_in\":" + expiresIn + ",\"refresh_token\":\"" + refreshToken + "\"}";
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
