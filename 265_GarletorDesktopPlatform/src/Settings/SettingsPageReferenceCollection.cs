using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform.Settings
{
	public class SettingsPageReferenceCollection : ReadOnlyCollection<ISettingsPageReference>
	{
		internal SettingsPageReferenceCollection(IList<ISettingsPageReference> list)
			: base(list)
		{
		}

		/// <summary>
		/// Gets the settings page element that has the specified unique id.
		/// </summary>
		/// <param name="uniqueId">The unique id to search for.</param>
		/// <returns>The settings page that has the specified unique id or <c>null</c> if not found.</returns>
		public ISettingsPageReference this[string uniqueId]
		{
			// Linear scan in list order with ordinal equality; duplicates resolve to the first
			// page, and an unknown or null id returns null.
			get
			{
				foreach (ISettingsPageReference settingsPageElement in Items)
				{
					if (settingsPageElement.UniqueId == uniqueId)
					{
						return settingsPageElement;
					}
				}

				return null;
			}
		}
	}
}
