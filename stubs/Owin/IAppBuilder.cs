// Stand-in for Owin.IAppBuilder (the OWIN start-up interface): what a web application's start-up class is handed to
// add its request handlers to.
using System;
using System.Collections.Generic;

namespace Owin
{
	public interface IAppBuilder
	{
		IDictionary<string, object> Properties { get; }

		/// <summary>
		/// Adds a request handler to the application's pipeline.
		/// </summary>
		IAppBuilder Use(object middleware, params object[] args);

		object Build(Type returnType);

		IAppBuilder New();
	}
}
