using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Garletor.ProjectAutomation.FileBased;
using Studio.AssemblyResolver;

namespace Garletor.Community.Studio.Project.Automation.Service
{
	/// <summary>
	/// The service's start, as its host runs it beside the studio: the studio's assemblies through the assembly resolver,
	/// the project API's platform in its API mode (the project automation's own start, whose container the licence check
	/// and the tasks come from), then the web server at http://localhost:9832 until the process is stopped (Ctrl+C).
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			AssemblyResolver.Resolve();
			StartPlatform();
			var server = new WebServer();
			server.Start();
			var stopped = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stopped.Set();
			};
			Console.WriteLine("The analysis service listens at http://localhost:9832; Ctrl+C stops it.");
			stopped.WaitOne();
			server.Stop();
		}

		/// <summary>
		/// A method of its own, so the project automation's assembly is loaded after the resolver is in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void StartPlatform()
		{
			typeof(FileBasedProject).Assembly.GetType("Garletor.ProjectAutomation.FileBased.Internal.AutomationProjects", true)
				.GetProperty("Provider", BindingFlags.Static | BindingFlags.Public).GetValue(null);
		}
	}
}
