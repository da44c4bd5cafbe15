namespace Garletor.Platform.UI.FlagsControls
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Garletor.Core.Globalization;
	using Garletor.Desktop.Common;

	/// <summary>
	/// The languages a language picker offers, as flags in two categories: first the recently used languages, then all
	/// languages by name.
	/// </summary>
	public class SupportedFlagsList : IEnumerable<IFlag>
	{
		private readonly List<IFlag> _flags;

		/// <summary>
		/// All languages by name, with no recently used ones (a picker that keeps none).
		/// </summary>
		public SupportedFlagsList()
			: this(new RecentlyUsedLanguages(string.Empty))
		{
		}

		public SupportedFlagsList(RecentlyUsedLanguages recentlyUsedLanguages)
		{
			var recentlyUsed = new FlagCategory(StringResources.RecentlyUsedLanguagesCategory, 0);
			var all = new FlagCategory(StringResources.AllLanguagesCategory, 1);
			FlagCategories = new List<FlagCategory> { recentlyUsed, all };

			_flags = recentlyUsedLanguages.Select(language => (IFlag)new Garletor.Desktop.Common.Flag(language, recentlyUsed))
				.Concat(Language.GetAllLanguages()
					.OrderBy(language => language.DisplayName)
					.Select(language => new Garletor.Desktop.Common.Flag(language, all)))
				.ToList();
		}

		public List<FlagCategory> FlagCategories { get; }

		public IEnumerator<IFlag> GetEnumerator()
		{
			return _flags.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
