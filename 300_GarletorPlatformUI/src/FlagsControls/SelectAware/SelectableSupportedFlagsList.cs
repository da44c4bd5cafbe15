/*
 * Builds the pickable flags once, at construction: the recently used languages in category 0, then
 * every language by display name in category 1. A language can therefore appear twice, once in
 * each category. Every entry is a new SelectableFlag that starts unselected, enabled and with
 * sequence -1.
 */
namespace Garletor.Platform.UI.FlagsControls.SelectAware
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Garletor.Core.Globalization;
	using Garletor.Desktop.Common;

	/// <summary>
	/// The languages the user can pick from, as flags in two categories: first the recently used languages, then all
	/// languages by name.
	/// </summary>
	public class SelectableSupportedFlagsList : ISelectableSupportedFlagsList
	{
		private readonly List<ISelectableFlag> _flags;

		public SelectableSupportedFlagsList(RecentlyUsedLanguages recentlyUsedLanguages)
		{
			var recentlyUsed = new FlagCategory(StringResources.RecentlyUsedLanguagesCategory, 0);
			var all = new FlagCategory(StringResources.AllLanguagesCategory, 1);
			FlagCategories = new List<FlagCategory> { recentlyUsed, all };

			// The cast makes both sequences ISelectableFlag so Concat can join them.
			_flags = recentlyUsedLanguages.Select(language => (ISelectableFlag)new SelectableFlag(language, recentlyUsed))
				.Concat(Language.GetAllLanguages()
					.OrderBy(language => language.DisplayName)
					.Select(language => new SelectableFlag(language, all)))
				.ToList();
		}

		public List<FlagCategory> FlagCategories { get; }

		public IEnumerator<ISelectableFlag> GetEnumerator()
		{
			return _flags.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
