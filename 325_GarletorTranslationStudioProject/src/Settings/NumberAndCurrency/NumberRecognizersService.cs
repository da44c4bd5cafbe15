/*
 * Collects, for one target culture, the number separator combinations offered by the translation
 * providers in a project cascade. The constructor stores the cascade entries and culture, and
 * GetNumberRecognizers walks the entries in order and yields one separator list for each provider
 * that supports placeables and has separators for that culture.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System.Collections.Generic;
using System.Globalization;
using Garletor.ProjectApi;
using Garletor.Core.LanguageProcessing.Tokenization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency
{
	internal class NumberRecognizersService
	{

		private readonly CultureInfo _targetLanguage;
		private readonly IReadOnlyCollection<IProjectCascadeEntry> _projectCascadeEntries;

		public NumberRecognizersService(IReadOnlyCollection<IProjectCascadeEntry> projectCascadeEntries, CultureInfo targetLanguage)
		{
			_targetLanguage = targetLanguage;
            _projectCascadeEntries = projectCascadeEntries;
		}

		public IEnumerable<List<SeparatorCombination>> GetNumberRecognizers()
		{
			List<List<SeparatorCombination>> separatorCombinations = new List<List<SeparatorCombination>>();
			foreach (IProjectCascadeEntry projectCascadeEntriy in _projectCascadeEntries)
			{
                // Providers that do not implement ISupportPlaceables give a null cast result and
                // are skipped without error.
                ISupportPlaceables supportPlaceables = projectCascadeEntriy.TranslationProviderLanguageDirection.TranslationProvider as ISupportPlaceables;
					if (supportPlaceables != null)
					{
						var placeableLanguageResourceBundle = supportPlaceables.LanguageResourceBundles[_targetLanguage];
                        // A null bundle or a null separator list is skipped, so an entry adds
                        // nothing rather than a null item.
                        if (placeableLanguageResourceBundle?.NumbersSeparators != null)
						{
							separatorCombinations.Add(placeableLanguageResourceBundle.NumbersSeparators);
						}
				}
			}

			// The result is empty when no cascade entry qualifies, for example when the cascade
			// has no entries at all.
			return separatorCombinations;
		}
    }
}
