using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a set of intellisense preferences.
	/// </summary>
	public interface IIntellisensePreferences
	{
		/// <summary>
		/// Gets the id of the preferences.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the preference with the specified name, or the default value if it is not set.
		/// </summary>
		T GetPreference<T>(string name, T defaultValue);

		/// <summary>
		/// Sets the preference with the specified name.
		/// </summary>
		void SetPreference<T>(string name, T value);

		/// <summary>
		/// Raises the <see cref="PreferenceChanged"/> event.
		/// </summary>
		void OnPreferenceChanged(IntellisensePreferenceChangeEventArgs e);

		/// <summary>
		/// Occurs when a preference changes.
		/// </summary>
		event EventHandler<IntellisensePreferenceChangeEventArgs> PreferenceChanged;
	}
}
