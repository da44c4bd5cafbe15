/*
 * Pairs a language-pair id with its source and target abbreviations and a LanguagePair built from
 * the two cultures; all values are set once in the constructor, since the setters are private.
 */
using Garletor.LanguagePlatform.Core;
using System.Globalization;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
	public class LanguagePairInfo
	{
		public LanguagePairInfo(string languagePairId,
								string sourceAbbreviation,
								string targetAbbreviation,
								CultureInfo sourceCulture,
								CultureInfo targetCulture)
		{
			LanguagePairId = languagePairId;
			SourceAbbreviation = sourceAbbreviation;
			TargetAbbreviation = targetAbbreviation;
			LanguagePair = new LanguagePair(sourceCulture, targetCulture);
		}

		public string LanguagePairId { get; private set; }

		public string SourceAbbreviation { get; private set; }

		public string TargetAbbreviation { get; private set; }

		public LanguagePair LanguagePair { get; private set; }
	}
}
