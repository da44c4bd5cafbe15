/*
 * Builds the language item list for the project languages picker from the supported flags list and
 * the user's recently used languages. Recent language codes are read from user settings and passed
 * into the flag list, and one group is made per flag category. Regular entries that duplicate a
 * recent language are dropped so it appears once. Each remaining flag becomes a LanguageItem tied
 * to its category's group, and the public method sorts the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Common;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service
{
	public class LanguageItemsProvider : ILanguageItemsProvider
	{
		private readonly IUserSettingsService _userSettingsService;

		public LanguageItemsProvider(IUserSettingsService userSettingsService)
		{
			_userSettingsService = userSettingsService;
		}

		/// <summary>
		/// The sort uses ordinal, case-sensitive order by item Name across all groups together, so
		/// "Z" sorts before "a".
		/// </summary>
		public List<LanguageItem> GetAllLanguagesSorted()
		{
			var unSortedLanguagesCollection = GetAllLanguageGroups();
			unSortedLanguagesCollection.Sort((lhs, rhs) => string.Compare(lhs.Name, rhs.Name, StringComparison.Ordinal));

			return unSortedLanguagesCollection;
		}

		private List<LanguageItem> GetAllLanguageGroups()
		{
			// Settings are read on each call, so a change to recently used languages shows up the
			// next time the list is built.
			var settings = new RecentlyUsedLanguagesSettings(_userSettingsService);
			var recentlyUsedLanguages = RecentlyUsedLanguages.FromString(settings.RecentlyUsedLanguagesCodes);
			var flagControlList = new SelectableSupportedFlagsList(recentlyUsedLanguages);
			var groups = flagControlList.FlagCategories.Select(c => new LanguageItemGroup(c)).ToList();

			//Recently used category must always be first when coming from the SupportedFlags.xml
			var recentCategory = flagControlList.FlagCategories[0];

			//This is because "Recently used" tag is not the same as others
			var recentlyUsedLanguageControlList = new List<ISelectableFlag>(flagControlList);

			// Works on the copy made above, so flagControlList itself keeps every entry.
			RemoveDuplicateFlagEntries(recentlyUsedLanguageControlList, recentlyUsedLanguages, recentCategory);

			// First throws InvalidOperationException if a flag's category name matches no group.
			return recentlyUsedLanguageControlList
				.Select(selectableFlag => new LanguageItem(selectableFlag, groups
					.First(g => g.HasCategory(selectableFlag.Category))))
				.ToList();
		}

		private void RemoveDuplicateFlagEntries(ICollection<ISelectableFlag> flags, IEnumerable<Core.Globalization.Language> languages, FlagCategory category)
		{
			foreach (var language in languages)
			{
				// Only the first matching flag outside the recent category is removed. For
				// example, a recently used "fr" drops one regular "fr" entry and keeps the one
				// under the recent category.
				var similarFlag = flags.FirstOrDefault(a => string.Equals(a.IsoCode, language.IsoAbbreviation, StringComparison.InvariantCultureIgnoreCase) && a.Category.Criteria != category.Criteria);
				if (similarFlag != null)
					flags.Remove(similarFlag);
			}
		}
	}
}
