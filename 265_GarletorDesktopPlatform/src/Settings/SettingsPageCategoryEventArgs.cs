/*
 * Carries one settings page category reference as event data; it is set once in the constructor
 * and exposed read-only.
 */
using System;

namespace Garletor.Desktop.Platform.Settings
{
	public class SettingsPageCategoryEventArgs : EventArgs
	{
		public SettingsPageCategoryEventArgs(ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			// The reference is stored as given, and null is not rejected.
			SettingsPageCategoryReference = settingsPageCategoryReference;
		}

		/// <summary>
		/// Gets the settings page category element.
		/// </summary>
		public ISettingsPageCategoryReference SettingsPageCategoryReference { get; }
	}
}
