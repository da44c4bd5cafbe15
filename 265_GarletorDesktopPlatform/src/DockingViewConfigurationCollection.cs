using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// A collection of <see cref="IDockingViewConfigurationReference"/> instances.
	/// </summary>
	public class DockingViewConfigurationCollection : ReadOnlyCollection<IDockingViewConfigurationReference>
	{
		#region Constructors
		/// <summary>
		/// Internal constructor.
		/// Do NOT allow construction of this class from external assemblies.
		/// </summary>
		internal DockingViewConfigurationCollection(IList<IDockingViewConfigurationReference> list) : base(list) {}

		#endregion

		#region Public interface

		/// <summary>
		/// Returns a specific <see cref="IDockingViewConfigurationReference"/> based on it's id or null if it wasn't present.
		/// </summary>
		/// <returns>The view configuration reference or null if it wasn't found.</returns>
		public IDockingViewConfigurationReference this[string id]
		{
			get
			{
				// Linear scan with ordinal string equality; with duplicate ids the first one in
				// list order is returned.
				foreach (IDockingViewConfigurationReference item in Items)
				{
					if (item.Id == id)
					{ return item;}
				}
				// A missing or null id gives null rather than throwing, unlike the integer
				// indexer.
				return null;
			}
		}
		#endregion
	}
}
