/*
 * Listens on a loopback port on a background thread and records each request before asking the
 * handler for the reply. The constructor picks a free port, starts the listener and then the
 * serving thread, and Dispose closes the listener, which ends that thread's loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// A small HTTP server on 127.0.0.1 for the machine translation connectors' tests: it answers
	/// each request with what the test's handler returns (status and body) and keeps the requests.
	/// </summary>
	public sealed class TestHttpServer : IDisposable
	{
		public sealed class Call
		{
			public string Method;
			public string Path;
			public string Authorization;
			public string ContentType;
			public byte[] Body;
		}

		private readonly HttpListener _listener = new HttpListener();
		private readonly Func<Call, (int status, string body)> _handler;
		private readonly Thread _thread;

		public TestHttpServer(Func<Call, (int status, string body)> handler)
		{
			_handler = handler;
			// A TcpListener bound to port 0 gets a free port from the system. It is stopped right
			// away so that HttpListener can take the same port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port;
			_listener.Prefixes.Add(BaseUrl + "/");
			_listener.Start();
			_thread = new Thread(Serve) { IsBackground = true };
			_thread.Start();
		}

		public string BaseUrl { get; }

		public List<Call> Calls { get; } = new List<Call>();

		private void Serve()
		{
			// GetContext throws once Dispose has closed the listener, and returning then ends the
			// thread.
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				MemoryStream body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				Call call = new Call
				{
					Method = context.Request.HttpMethod,
					Path = context.Request.Url.PathAndQuery,
					Authorization = context.Request.Headers["Authorization"],
					ContentType = context.Request.ContentType,
					Body = body.ToArray()
				};
				// Tests read Calls from their own thread while this thread adds to it, hence the
				// lock.
				lock (Calls)
					Calls.Add(call);
				(int status, string text) = _handler(call);
				// A null body from the handler is sent as empty, and every response is labelled
				// application/xml whatever the handler returns.
				byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/xml";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			_listener.Close();
		}
	}
}
