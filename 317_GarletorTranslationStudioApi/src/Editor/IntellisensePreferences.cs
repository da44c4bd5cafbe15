using System;
using System.Runtime.CompilerServices;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// The intellisense preferences of the user, kept in the user's settings in a group named after their id. Every
	/// instance over the same user settings shares one <see cref="PreferenceChanged"/> event, so a change made through a
	/// part's preferences reaches those who listen to the preferences as a whole (and not those of another program's
	/// settings in the same process).
	/// </summary>
	public class IntellisensePreferences : IIntellisensePreferences
	{
		public const string PreferencesId = "IntellisenseUserPreferences";

		private static readonly ConditionalWeakTable<object, Listeners> PreferenceChangedBySettings = new ConditionalWeakTable<object, Listeners>();
		private static readonly object NoSettings = new object();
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
			if (PreferenceChangedBySettings.TryGetValue(_settingsService ?? NoSettings, out var listeners))
			{
				listeners.Handler?.Invoke(this, e);
			}
		}

		public event EventHandler<IntellisensePreferenceChangeEventArgs> PreferenceChanged
		{
			add { PreferenceChangedBySettings.GetOrCreateValue(_settingsService ?? NoSettings).Handler += value; }
			remove { PreferenceChangedBySettings.GetOrCreateValue(_settingsService ?? NoSettings).Handler -= value; }
		}

		private class Listeners
		{
			public EventHandler<IntellisensePreferenceChangeEventArgs> Handler;
		}
	}
}
