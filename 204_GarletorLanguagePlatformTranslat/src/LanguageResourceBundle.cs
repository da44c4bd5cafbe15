using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The language resources (abbreviations, variables, ordinal followers, segmentation rules, …) that a
	/// translation memory keeps for one language.
	/// </summary>
	public class LanguageResourceBundle
	{
		public LanguageResourceBundle(CultureCode language)
		{
			Language = language;
		}

		public CultureCode Language { get; }

		/// <summary>The code of the bundle's language (its culture name).</summary>
		public string LanguageCode => Language.Name;

		/// <summary>The abbreviations of the bundle's own (one entry each); null where it keeps none.</summary>
		public List<string> Abbreviations { get; set; }

		/// <summary>The ordinal followers of the bundle's own; null where it keeps none.</summary>
		public List<string> OrdinalFollowers { get; set; }

		/// <summary>The variables of the bundle's own; null where it keeps none.</summary>
		public List<string> Variables { get; set; }

		/// <summary>
		/// Whether the bundle holds resources of its own for its language (the word lists); a settings window drops
		/// a bundle that holds none as empty.
		/// </summary>
		public bool IsCustomized()
		{
			return Abbreviations != null || OrdinalFollowers != null || Variables != null;
		}

		/// <summary>A bundle of the same language and resources, for another memory to take.</summary>
		public LanguageResourceBundle Clone()
		{
			return new LanguageResourceBundle(Language)
			{
				Abbreviations = Copy(Abbreviations),
				OrdinalFollowers = Copy(OrdinalFollowers),
				Variables = Copy(Variables)
			};
		}

		private static List<string> Copy(List<string> words)
		{
			return words == null ? null : new List<string>(words);
		}
	}
}
