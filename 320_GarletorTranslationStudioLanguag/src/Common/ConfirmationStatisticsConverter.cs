/*
 * Turns project confirmation statistics into the BcmStatistics model. The total counts are copied,
 * and each document statistics entry becomes one Details item. Enum and string values are mapped
 * case by case, and anything not listed falls to an Unknown value. Null statistics, counts or
 * bands become empty or null counterparts instead of failing.
 */
using Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public static class ConfirmationStatisticsConverter
	{
		public static BcmStatistics ConvertFrom(IConfirmationStatistics confirmationStats,
			IEnumerable<IDocumentStatisticsData> documentStatisticsData)
		{
			// A null statistics object yields a bare BcmStatistics, and the document data is not
			// read at all in that case.
			if (confirmationStats == null)
			{
				return new BcmStatistics();
			}

			return new BcmStatistics
			{
				Total = ConvertToCountData(confirmationStats.Total),
				Details = ConvertToDetails(documentStatisticsData)
			};
		}

		private static IEnumerable<Details> ConvertToDetails(
			IEnumerable<IDocumentStatisticsData> documentStatisticsData)
		{
			var details = new List<Details>();
			// The Details entries keep the order of the input sequence, one entry per item.
			foreach (IDocumentStatisticsData data in documentStatisticsData)
			{
				var detailsPart = new Details()
				{
					ConfirmationLevel = ConvertToConfirmationLevel(data.ConfirmationLevel),
					TranslationOrigin = ConvertToTranslationOrigin(data.TranslationOrigin),
					Locked = data.Locked,
					Value = ConvertToCountData(data.Value),
					FuzzyMatchBand = ConvertToFuzzyMatchBand(data.AnalysisBand)
				};
				details.Add(detailsPart);
			}

			return details;
		}

		private static FuzzyMatchInterval ConvertToFuzzyMatchBand(IAnalysisBand analysisBand)
		{
			// With no analysis band there is no fuzzy interval, so the Details entry carries null.
			if (analysisBand == null)
			{
				return null;
			}

			return new FuzzyMatchInterval
			{
				MinimumMatchValue = analysisBand.MinimumMatchValue,
				MaximumMatchValue = analysisBand.MaximumMatchValue
			};
		}

		private static CountData ConvertToCountData(ICountData countData)
		{
			// Missing counts become a fresh CountData, so Total and Value are never null.
			if (countData == null)
			{
				return new CountData();
			}

			return new CountData()
			{
				Words = countData.Words,
				Segments = countData.Segments,
				Characters = countData.Characters
			};
		}

		private static TranslationOrigin ConvertToTranslationOrigin(string origin)
		{
			// Matching is exact and case-sensitive: "machineTranslation" maps to MT, while
			// "MachineTranslation" or null falls to Unknown.
			switch (origin)
			{
				case "interactive":
					return TranslationOrigin.Interactive;
				case "document-match":
					return TranslationOrigin.DocMatch;
				case "machineTranslation":
					return TranslationOrigin.MT;
				case "tmContextMatch":
					return TranslationOrigin.TmContextMatch;
				case "tmExactMatch":
					return TranslationOrigin.TmExactMatch;
				case "tmFuzzyMatch":
					return TranslationOrigin.TmFuzzyMatch;
				case "automatedTranslation":
					return TranslationOrigin.AutoTranslation;
				case "adaptiveMachineTranslation":
					return TranslationOrigin.AdaptiveMt;
				case "neuralMachineTranslation":
					return TranslationOrigin.NeuralMt;
				default:
					return TranslationOrigin.Unknown;
			}
		}

		private static ConfirmationLevel ConvertToConfirmationLevel(Core.Globalization.ConfirmationLevel level)
		{
			// Unspecified is reported as NotTranslated, the sign-off levels map to the SignedOff
			// names, and any other value becomes Unknown.
			switch (level)
			{
				case Core.Globalization.ConfirmationLevel.Unspecified:
					return ConfirmationLevel.NotTranslated;
				case Core.Globalization.ConfirmationLevel.Draft:
					return ConfirmationLevel.Draft;
				case Core.Globalization.ConfirmationLevel.Translated:
					return ConfirmationLevel.Translated;
				case Core.Globalization.ConfirmationLevel.RejectedTranslation:
					return ConfirmationLevel.RejectedTranslation;
				case Core.Globalization.ConfirmationLevel.ApprovedTranslation:
					return ConfirmationLevel.ApprovedTranslation;
				case Core.Globalization.ConfirmationLevel.RejectedSignOff:
					return ConfirmationLevel.RejectedSignedOff;
				case Core.Globalization.ConfirmationLevel.ApprovedSignOff:
					return ConfirmationLevel.ApprovedSignedOff;
				default:
					return ConfirmationLevel.Unknown;
			}
		}
    }
}
