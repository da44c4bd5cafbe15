using System.Collections.Generic;
using System.Globalization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
	/// <summary>
	/// The date and time recognizers of a language pair's translation resources for its target language: the language
	/// resources each translation memory of the cascade keeps for that language, or the language's default bundle for a
	/// memory that keeps none.
	/// </summary>
	internal class DateTimeRecognizersService
	{
		private readonly LanguageResourceBundle _defaultBundle;
		private readonly CultureInfo _targetLanguage;
		private readonly IReadOnlyCollection<IProjectCascadeEntry> _projectCascadeEntries;

		public DateTimeRecognizersService(LanguageResourceBundle defaultBundle, CultureInfo targetLanguage, IReadOnlyCollection<IProjectCascadeEntry> projectCascadeEntries)
		{
			_defaultBundle = defaultBundle;
			_targetLanguage = targetLanguage;
			_projectCascadeEntries = projectCascadeEntries;
		}

		public List<LanguageResourceBundle> GetTmRecognizers()
		{
			var bundles = new List<LanguageResourceBundle>();
			foreach (var entry in _projectCascadeEntries)
			{
				if (entry.TranslationProviderLanguageDirection.TranslationProvider is ISupportPlaceables supportPlaceables)
				{
					bundles.Add(supportPlaceables.LanguageResourceBundles[_targetLanguage] ?? _defaultBundle);
				}
			}
			return bundles;
		}
	}
}
