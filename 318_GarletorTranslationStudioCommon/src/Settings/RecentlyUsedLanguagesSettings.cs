using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.Common.Settings
{
	/// <summary>
	/// The languages the user chose last, kept in the user settings as their codes, newest first.
	/// </summary>
	public class RecentlyUsedLanguagesSettings
	{
		private const string SettingsGroupId = "RecentlyUsedLanguagesSettings";
		private const string RecentlyUsedLanguagesCodesSettingId = "RecentlyUsedLanguagesCodes";
		private const int MaximumLanguages = 10;

		private readonly IUserSettingsService _userSettingsService;

		public RecentlyUsedLanguagesSettings()
			: this(GlobalServices.UserSettingsService)
		{
		}

		public RecentlyUsedLanguagesSettings(IUserSettingsService userSettingsService)
		{
			_userSettingsService = userSettingsService;
		}

		public string RecentlyUsedLanguagesCodes
		{
			get => Setting.Value ?? string.Empty;
			private set => Setting.Value = value;
		}

		/// <summary>
		/// Puts the languages first, in their order, without repeating any, and keeps the ten newest.
		/// </summary>
		public void AddLanguages(IEnumerable<Language> languages)
		{
			var added = languages.Select(language => language.IsoAbbreviation).ToList();
			var kept = RecentlyUsedLanguages.FromString(RecentlyUsedLanguagesCodes)
				.Select(language => language.IsoAbbreviation)
				.Where(code => !added.Contains(code, StringComparer.OrdinalIgnoreCase));
			RecentlyUsedLanguagesCodes = RecentlyUsedLanguages.FromString(string.Join(";", added.Concat(kept).Take(MaximumLanguages))).ToString();
		}

		private Garletor.Core.Settings.Setting<string> Setting =>
			_userSettingsService.UserSettings.GetSettingsGroup(SettingsGroupId).GetSetting<string>(RecentlyUsedLanguagesCodesSettingId);
	}
}
