// Part of the stand-in for the OWIN self-host starter: collects what the start-up class adds. The stand-in serves
// HTTP message handlers (as ASP.NET Web API adds); the last one added handles the requests.
using System;
using System.Collections.Generic;
using System.Net.Http;
using Owin;

namespace Microsoft.Owin.Hosting
{
	internal sealed class AppBuilder : IAppBuilder
	{
		public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

		public HttpMessageHandler Handler { get; private set; }

		public IAppBuilder Use(object middleware, params object[] args)
		{
			if (middleware is HttpMessageHandler handler)
			{
				Handler = handler;
				return this;
			}
			throw new NotSupportedException("The self-host serves HTTP message handlers only; " + middleware + " is none.");
		}

		public object Build(Type returnType)
		{
			return Handler;
		}

		public IAppBuilder New()
		{
			return new AppBuilder();
		}
	}
}
