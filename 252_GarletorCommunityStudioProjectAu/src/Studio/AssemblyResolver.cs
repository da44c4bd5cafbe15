using System;
using System.IO;
using System.Reflection;
using Garletor.Versioning;

namespace Studio.AssemblyResolver
{
	/// <summary>
	/// Lets the service load the studio's assemblies (the project API and all it uses) from the studio's installation
	/// folder, where they are found when the service's own folder lacks them.
	/// </summary>
	public static class AssemblyResolver
	{
		private static readonly object Lock = new object();
		private static string _installPath;

		/// <summary>
		/// Adds the look-up once; later calls change nothing.
		/// </summary>
		public static void Resolve()
		{
			lock (Lock)
			{
				if (_installPath != null)
				{
					return;
				}
				_installPath = new StudioVersionService().GetStudioVersion().InstallPath;
				AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			}
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			var path = Path.Combine(_installPath, new AssemblyName(args.Name).Name + ".dll");
			return File.Exists(path) ? Assembly.LoadFrom(path) : null;
		}
	}
}
