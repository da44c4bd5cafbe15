using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// The intellisense preferences of the user, kept in the user's settings in a group named after their id. Every
	/// instance shares one <see cref="PreferenceChanged"/> event, so a change made through a part's preferences
	/// reaches those who listen to the preferences as a whole.
	/// </summary>
	public class IntellisensePreferences : IIntellisensePreferences
	{
		public const string PreferencesId = "IntellisenseUserPreferences";

		private static EventHandler<IntellisensePreferenceChangeEventArgs> _preferenceChanged;
		private readonly IUserSettingsService _settingsService;

		public IntellisensePreferences(IUserSettingsService settingsService)
		{
			_settingsService = settingsService;
		}

		public virtual string Id => PreferencesId;

		public T GetPreference<T>(string name, T defaultValue)
		{
			return _settingsService.UserSettings.GetSettingsGroup(Id).GetSetting(name, defaultValue).Value;
		}

		public void SetPreference<T>(string name, T value)
		{
			_settingsService.UserSettings.GetSettingsGroup(Id).GetSetting(name, value).Value = value;
		}

		public void OnPreferenceChanged(IntellisensePreferenceChangeEventArgs e)
		{
			_preferenceChanged?.Invoke(this, e);
		}

		public event EventHandler<IntellisensePreferenceChangeEventArgs> PreferenceChanged
		{
			add { _preferenceChanged += value; }
			remove { _preferenceChanged -= value; }
		}
	}
}
