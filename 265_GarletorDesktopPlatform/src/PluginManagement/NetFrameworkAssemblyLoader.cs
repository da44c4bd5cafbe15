using System;
using System.Linq;
using System.Reflection;
using MideLix.API;

namespace Garletor.Desktop.Platform.PluginManagement
{
	/// <summary>
	/// Loads a package's entry assembly and creates its plug-in: the one public class that
	/// implements MideLix.API.IPlugin, made with its parameterless constructor.
	/// </summary>
	internal class NetFrameworkAssemblyLoader : IAssemblyLoader
	{
		/// <summary>
		/// Throws InvalidOperationException when the assembly holds no plug-in class or more than one.
		/// </summary>
		public IPlugin InstantiatePlugin(string assemblyPath)
		{
			var assembly = Assembly.LoadFrom(assemblyPath);
			var pluginTypes = assembly.GetExportedTypes()
				.Where(t => typeof(IPlugin).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
				.ToList();
			if (pluginTypes.Count != 1)
			{
				throw new InvalidOperationException($"{assemblyPath} must hold exactly one public class implementing {typeof(IPlugin).FullName}; it holds {pluginTypes.Count}.");
			}

			return (IPlugin)Activator.CreateInstance(pluginTypes[0]);
		}
	}
}
