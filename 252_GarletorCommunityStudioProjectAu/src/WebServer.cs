/*
 * Hosts the OWIN application configured by Startup at localhost port 9832 until stopped.
 */
using System;
using Microsoft.Owin.Hosting;

namespace Garletor.Community.Studio.Project.Automation.Service
{
	public class WebServer
	{
		private IDisposable _webApp;

		public void Start()
		{
			_webApp = WebApp.Start<Startup>("http://localhost:9832");
		}

		public void Stop()
		{
			// Start must have been called first, since _webApp is only assigned there.
			_webApp.Dispose();
		}

	}
}
