// Part of the stand-in for the OWIN self-host starter: listens at the application's URL with HttpListener and passes
// each request to the application's HTTP message handler.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Owin.Hosting
{
	internal sealed class ListenerServer : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly HttpMessageInvoker _invoker;
		private readonly CancellationTokenSource _stopping = new CancellationTokenSource();

		public ListenerServer(string url, HttpMessageHandler handler)
		{
			if (handler == null)
			{
				throw new InvalidOperationException("The start-up class added no request handler.");
			}
			_invoker = new HttpMessageInvoker(handler, false);
			_listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
		}

		public void Start()
		{
			_listener.Start();
			Task.Run(AcceptLoop);
		}

		private async Task AcceptLoop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync().ConfigureAwait(false);
				}
				catch (Exception) when (!_listener.IsListening || _stopping.IsCancellationRequested)
				{
					return;
				}
				_ = Task.Run(() => Serve(context));
			}
		}

		private async Task Serve(HttpListenerContext context)
		{
			try
			{
				using (var request = ToRequestMessage(context.Request))
				using (var response = await _invoker.SendAsync(request, _stopping.Token).ConfigureAwait(false))
				{
					await WriteResponse(response, context.Response).ConfigureAwait(false);
				}
			}
			catch (Exception)
			{
				try
				{
					context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
				}
				catch (InvalidOperationException)
				{
					// Headers were already sent.
				}
			}
			finally
			{
				context.Response.Close();
			}
		}

		private static HttpRequestMessage ToRequestMessage(HttpListenerRequest source)
		{
			var request = new HttpRequestMessage(new HttpMethod(source.HttpMethod), source.Url);
			if (source.HasEntityBody)
			{
				request.Content = new StreamContent(source.InputStream);
			}
			foreach (string name in source.Headers.AllKeys)
			{
				var values = source.Headers.GetValues(name);
				if (!request.Headers.TryAddWithoutValidation(name, values))
				{
					if (request.Content == null)
					{
						request.Content = new ByteArrayContent(new byte[0]);
					}
					request.Content.Headers.TryAddWithoutValidation(name, values);
				}
			}
			return request;
		}

		private static async Task WriteResponse(HttpResponseMessage source, HttpListenerResponse target)
		{
			target.StatusCode = (int)source.StatusCode;
			if (source.ReasonPhrase != null)
			{
				target.StatusDescription = source.ReasonPhrase;
			}
			foreach (var header in source.Headers.Where(h => !string.Equals(h.Key, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase)))
			{
				target.Headers[header.Key] = string.Join(", ", header.Value);
			}
			if (source.Content == null)
			{
				return;
			}
			foreach (var header in source.Content.Headers)
			{
				if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
				{
					target.ContentType = string.Join(", ", header.Value);
					continue;
				}
				target.Headers[header.Key] = string.Join(", ", header.Value);
			}
			var body = await source.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			target.ContentLength64 = body.Length;
			await target.OutputStream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
		}

		public void Dispose()
		{
			_stopping.Cancel();
			_listener.Close();
			_invoker.Dispose();
		}
	}
}
