namespace Garletor.Platform.UI.FlagsControls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Garletor.Core.Globalization;

	/// <summary>
	/// The languages the user chose last, newest first, as the settings keep them: their codes separated by
	/// semicolons.
	/// </summary>
	public class RecentlyUsedLanguages : IEnumerable<Language>
	{
		private const char Separator = ';';

		private readonly List<Language> _languages;

		public RecentlyUsedLanguages(string languageCodes)
		{
			_languages = (languageCodes ?? string.Empty)
				.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries)
				.Select(code => new Language(code.Trim()))
				.Where(language => language.IsValid)
				.GroupBy(language => language.IsoAbbreviation, StringComparer.OrdinalIgnoreCase)
				.Select(group => group.First())
				.ToList();
		}

		public static RecentlyUsedLanguages FromString(string languageCodes)
		{
			return new RecentlyUsedLanguages(languageCodes);
		}

		/// <summary>
		/// The codes the settings keep, in the same order.
		/// </summary>
		public override string ToString()
		{
			return string.Join(Separator.ToString(), _languages.Select(language => language.IsoAbbreviation));
		}

		public IEnumerator<Language> GetEnumerator()
		{
			return _languages.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
