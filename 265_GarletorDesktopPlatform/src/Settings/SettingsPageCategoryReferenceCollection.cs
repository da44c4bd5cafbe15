using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform.Settings
{
	public class SettingsPageCategoryReferenceCollection : ReadOnlyCollection<ISettingsPageCategoryReference>
	{
		internal SettingsPageCategoryReferenceCollection(IList<ISettingsPageCategoryReference> list)
			: base(list)
		{
		}

		/// <summary>
		/// Gets the settings page category element that has the specified unique id.
		/// </summary>
		/// <param name="uniqueId">The unique id to search for.</param>
		/// <returns>The settings page that has the specified unique id or <c>null</c> if not found.</returns>
		public ISettingsPageCategoryReference this[string uniqueId]
		{
			// Linear scan in list order with ordinal string equality; the first match wins when
			// ids repeat, and a missing id yields null rather than throwing.
			get
			{
				foreach (ISettingsPageCategoryReference settingsPageCategoryElement in Items)
				{
					if (settingsPageCategoryElement.UniqueId == uniqueId)
					{
						return settingsPageCategoryElement;
					}
				}

				return null;
			}
		}
	}
}
