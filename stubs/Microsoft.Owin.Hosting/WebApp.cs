// Stand-in for Microsoft.Owin.Hosting.WebApp (the OWIN self-host starter): builds a web application with its start-up
// class and serves it at a URL until disposed.
using System;
using System.Reflection;
using Owin;

namespace Microsoft.Owin.Hosting
{
	public static class WebApp
	{
		/// <summary>
		/// Makes a <typeparamref name="TStartup"/>, hands its Configuration method the application builder, and serves the
		/// application at <paramref name="url"/>.
		/// </summary>
		public static IDisposable Start<TStartup>(string url)
		{
			var startup = Activator.CreateInstance(typeof(TStartup));
			var configuration = typeof(TStartup).GetMethod("Configuration", BindingFlags.Public | BindingFlags.Instance, null,
				new[] { typeof(IAppBuilder) }, null);
			if (configuration == null)
			{
				throw new MissingMethodException(typeof(TStartup).FullName, "Configuration");
			}
			return Start(url, app => configuration.Invoke(startup, new object[] { app }));
		}

		public static IDisposable Start(string url, Action<IAppBuilder> startup)
		{
			var app = new AppBuilder();
			startup(app);
			var server = new ListenerServer(url, app.Handler);
			server.Start();
			return server;
		}
	}
}
