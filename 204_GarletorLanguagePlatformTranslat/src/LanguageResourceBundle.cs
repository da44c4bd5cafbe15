using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.Core.Tokenization;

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

		/// <summary>The short date patterns of the bundle's own (.NET custom format strings); null where it keeps none
		/// (the language's own apply).</summary>
		public List<string> ShortDateFormats { get; set; }

		/// <summary>The long date patterns of the bundle's own; null where it keeps none.</summary>
		public List<string> LongDateFormats { get; set; }

		/// <summary>The short time patterns of the bundle's own; null where it keeps none.</summary>
		public List<string> ShortTimeFormats { get; set; }

		/// <summary>The long time patterns of the bundle's own; null where it keeps none.</summary>
		public List<string> LongTimeFormats { get; set; }

		/// <summary>The number separators of the bundle's own; null where it keeps none (the language's own apply).</summary>
		public List<SeparatorCombination> NumbersSeparators { get; set; }

		/// <summary>The measurement unit labels of the bundle's own, each with its unit; null where it keeps none.</summary>
		public Dictionary<string, CustomUnitDefinition> MeasurementUnits { get; set; }

		/// <summary>The currency formats of the bundle's own; null where it keeps none (the language's own apply).</summary>
		public List<CurrencyFormat> CurrencyFormats { get; set; }

		/// <summary>The sentence break rules of the bundle's own; null where it keeps none.</summary>
		public SegmentationRules SegmentationRules { get; set; }

		/// <summary>
		/// The resources a bundle keeps as lists: each one's type and name.
		/// </summary>
		internal static readonly (LanguageResourceType Type, string Name)[] Lists =
		{
			(LanguageResourceType.Abbreviations, nameof(Abbreviations)),
			(LanguageResourceType.OrdinalFollowers, nameof(OrdinalFollowers)),
			(LanguageResourceType.Variables, nameof(Variables)),
			(LanguageResourceType.ShortDateFormats, nameof(ShortDateFormats)),
			(LanguageResourceType.LongDateFormats, nameof(LongDateFormats)),
			(LanguageResourceType.ShortTimeFormatsFST, nameof(ShortTimeFormats)),
			(LanguageResourceType.LongTimeFormatsFST, nameof(LongTimeFormats))
		};

		/// <summary>
		/// The list of the resource type given (one of <see cref="Lists"/>).
		/// </summary>
		internal List<string> this[LanguageResourceType type]
		{
			get
			{
				switch (type)
				{
					case LanguageResourceType.Abbreviations: return Abbreviations;
					case LanguageResourceType.OrdinalFollowers: return OrdinalFollowers;
					case LanguageResourceType.Variables: return Variables;
					case LanguageResourceType.ShortDateFormats: return ShortDateFormats;
					case LanguageResourceType.LongDateFormats: return LongDateFormats;
					case LanguageResourceType.ShortTimeFormatsFST: return ShortTimeFormats;
					default: return LongTimeFormats;
				}
			}
			set
			{
				switch (type)
				{
					case LanguageResourceType.Abbreviations: Abbreviations = value; break;
					case LanguageResourceType.OrdinalFollowers: OrdinalFollowers = value; break;
					case LanguageResourceType.Variables: Variables = value; break;
					case LanguageResourceType.ShortDateFormats: ShortDateFormats = value; break;
					case LanguageResourceType.LongDateFormats: LongDateFormats = value; break;
					case LanguageResourceType.ShortTimeFormatsFST: ShortTimeFormats = value; break;
					default: LongTimeFormats = value; break;
				}
			}
		}

		/// <summary>
		/// Whether the bundle holds resources of its own for its language (its lists, formats or rules); a settings window drops a
		/// bundle that holds none as empty.
		/// </summary>
		public bool IsCustomized()
		{
			return NumbersSeparators != null || MeasurementUnits != null || CurrencyFormats != null || SegmentationRules != null || Lists.Any(list => this[list.Type] != null);
		}

		/// <summary>A bundle of the same language and resources, for another memory to take.</summary>
		public LanguageResourceBundle Clone()
		{
			var clone = new LanguageResourceBundle(Language)
			{
				NumbersSeparators = NumbersSeparators?.Select(separators => (SeparatorCombination)separators.Clone()).ToList(),
				MeasurementUnits = MeasurementUnits?.ToDictionary(unit => unit.Key, unit => (CustomUnitDefinition)unit.Value?.Clone()),
				CurrencyFormats = CurrencyFormats?.Select(format => (CurrencyFormat)format.Clone()).ToList(),
				SegmentationRules = SegmentationRules?.Clone()
			};
			foreach (var list in Lists)
			{
				clone[list.Type] = Copy(this[list.Type]);
			}
			return clone;
		}

		private static List<string> Copy(List<string> words)
		{
			return words == null ? null : new List<string>(words);
		}
	}
}
