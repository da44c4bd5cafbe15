using System;
using System.Collections;

namespace Garletor.MultiTerm.Convert.Plugins {

	/// <summary>
	/// Holds a collection of plugins.
	/// </summary>
	public class PluginCollection : IEnumerable {

		private ArrayList items;

		/// <summary>
		/// Constructs the plugins collection
		/// </summary>
		internal PluginCollection() {
			items = new ArrayList();
		}

		/// <summary>
		/// Add a plugin to the collection.
		/// </summary>
		/// <param name="plugin">The plugin instance to add.</param>
		internal void Add(IPlugin plugin) {
			items.Add(plugin);
		}

		/// <summary>
		/// Returns a collection enumerator.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator() {
			return items.GetEnumerator();  
		}
		/// <summary>
		/// Returns the number of plugins in the collection.
		/// </summary>
		public int Count {			
			get { return items.Count; }
		}

		/// <summary>
		/// Returns a plugin in the collection acording to index.
		/// </summary>
		public IPlugin this[int index] {			
			// An index outside 0 to Count-1 throws instead of returning null.
			get { return (IPlugin) items[index]; }
		}
		/// <summary>
		/// Returns a plugin in the collection acording to name.
		/// </summary>
		public IPlugin this[string name] {			
			get {
				for (int i = 0; i < items.Count; i++) {
					IPlugin kernel = (IPlugin) items[i];
					// The scan stops at the first match, so with duplicate names only the earliest
					// loaded plugin is returned. The string comparison is case-sensitive. The
					// result is null when nothing matches.
					if (kernel.Name == name) return kernel;  
				}
				return null;
			}
		}
		/// <summary>
		/// Returns a plugin in the collection acording to the plugin UniqueId
		/// </summary>
		public IPlugin this[Guid uniqueId] {			
			get {
				for (int i = 0; i < items.Count; i++) {
					IPlugin kernel = (IPlugin) items[i];
					// If two plugins share an id, the first one added wins. The result is null
					// when no plugin has this id.
					if (kernel.UniqueId == uniqueId) return kernel;  
				}
				return null;
			}
		}
	} // PluginCollection
	
}
