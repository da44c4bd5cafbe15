using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace Garletor.MultiTerm.Convert.Plugins {
	/// <summary>
	/// Manages a set of IPlugins
	/// </summary>
	public class PluginManager {

		private ArrayList plugins;
		private readonly string pluginsExtension;

		/// <summary>
		/// Constructor for the class.
		/// </summary>
		public PluginManager() {           
			pluginsExtension = "*.dll"; //Default settings
		}

		/// <summary>
		/// Dispoe the loaded plugins.
		/// </summary>
		public void Dispose() {
			// Calling this before any access does nothing, because plugins are only created on
			// first access.
			if (plugins != null) {
				for (int i = 0; i < plugins.Count; i++) {
					IPlugin pluginToDispose = (IPlugin) plugins[i];
					pluginToDispose.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns a collection of plugins acording to interface name.
		/// </summary>
		public PluginCollection this[string interfaceName] {
			get {
				// Plugins load lazily on first access, so PluginsFolder and FilterInterfaceNames
				// must be set before then. Later changes to them do not reload the list.
				if (plugins == null) InitPlugins();

				PluginCollection col = new PluginCollection();
				for (int index = 0; index < plugins.Count; index ++) {
					//Add to collection if it implements the interface
					if (plugins[index].GetType().GetInterface(interfaceName) != null) {
						col.Add((IPlugin) plugins[index]);
					}
				}
				return col;
			}
		}

		/// <summary>
		/// Returns or Sets the interface names a plugin must implement.
		/// </summary>
		public string[] FilterInterfaceNames {
			get; set;
		}

		/// <summary>
		/// Returns or Sets the path where plugins are located.
		/// </summary>
		public string PluginsFolder { 
			get; set;
		}

		/// <summary>
		/// Inits the plugins list.
		/// </summary>
		private void InitPlugins() {
			//Get the plugins dlls
			string[] pluginFiles = Directory.GetFiles(this.PluginsFolder, this.pluginsExtension);

			this.plugins = new ArrayList();

			for (int index = 0; index < pluginFiles.Length; index++) {
				Assembly assembly = null;
				try {
					//Load the dll assembly
					assembly = Assembly.LoadFrom(pluginFiles[index]);
					//load plugin info
					ReadPluginInfo(assembly);

				} catch (Exception) { //error loading plugin...
					// A file that fails to load or inspect is skipped. Instances created from that
					// assembly before the failure stay in the list.
					continue;
				}
			}
		}

		/// <summary>
		/// Reads all plugin info from assembly.
		/// </summary>
		/// <param name="assembly"></param>
		private void ReadPluginInfo(Assembly assembly) {
			Type[] pluginTypes = assembly.GetTypes();

			for (int index = 0; index < pluginTypes.Length; index ++) {
				//Filter only required plugins (ex. must imlpement the interface IPlugin)
				if (CheckFilter(pluginTypes[index]) 
					&& (pluginTypes[index].IsInterface == false)
					&& (pluginTypes[index].IsAbstract == false)) {
					//Create an instance of the IPlugin
					this.plugins.Add(assembly.CreateInstance(pluginTypes[index].FullName));
				}
			}
		}

		/// <summary>
		/// Check the filter for the current type.
		/// </summary>
		private bool CheckFilter(Type type) {
			// An empty filter accepts every concrete type. If the filter is null, the exception is
			// swallowed by InitPlugins, so no plugins are loaded.
			for (int i = 0; i < this.FilterInterfaceNames.Length; i++) {
				if (type.GetInterface(this.FilterInterfaceNames[i]) == null)
					return false;
			}
			return true;
		}

	}//EC PluginManager
}
