using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.Filters;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Verification.QAChecker.Processors
{
	/// <summary>
	/// Produces the processors for one QA scan pass. The list order is the run order, so exclusions
	/// and segment checks come first and the optional checks follow.
	/// </summary>
	internal class ProcessorBuilder
	{
		/// <summary>
		/// Builds a QA processor list based on the current QA settings.
		/// </summary>
		/// <param name="repetitions">Dictionary with repetitions in which scan results get stored.</param>
		public List<IQAProcessor> GetEnabledProcessors(Dictionary<string, QARepetition> repetitions, string targetIsoAbbreviation,
			ISettingsBundle settingsBundle)
		{
			// get all settings that are needed for the processors of a QA scan pass in the order that's appropriate for the pass
			ExclusionsSettings exclusionsSettings = new ExclusionsSettings();
			// The exclusion, segment and inconsistency settings are read before any processor is
			// created, because the exclusions processor needs all three.
			exclusionsSettings.PopulateFromSettingsBundle(settingsBundle);
			SegmentVerificationSettings segmentVerificationSettings = new SegmentVerificationSettings();
			segmentVerificationSettings.PopulateFromSettingsBundle(settingsBundle);
			InconsistenciesSettings inconsistenciesSettings = new InconsistenciesSettings();
			inconsistenciesSettings.PopulateFromSettingsBundle(settingsBundle);

			// create the list and start adding processes as we need them
			List<IQAProcessor> processors = new List<IQAProcessor>();

			// exclusions_source process always runs as the first, as it needs
			// to analyze the entire file to detect repetitions.
			processors.Add(new ProcessorExclusions(repetitions, exclusionsSettings, segmentVerificationSettings, inconsistenciesSettings));

			// segment_categories process always runs second as a pass on the whole document
			processors.Add(new ProcessorSegment(segmentVerificationSettings, exclusionsSettings));

			// inconsistencies
			// repeated_words
			// uneditedSegments
			// all require collection of the data needed to do the necescary control on a second pass later on
			if (inconsistenciesSettings.CheckInconsistencies || inconsistenciesSettings.CheckRepeatedWords || inconsistenciesSettings.UneditedSegments)
			{
				// Only one processor is added for all three options. The shared repetitions
				// dictionary is passed so that data gathered here can be checked on a later pass.
				processors.Add(new ProcessorInconsistencies(repetitions, inconsistenciesSettings));
			}

			PunctuationSettings punctuationSettings = new PunctuationSettings();
			punctuationSettings.PopulateFromSettingsBundle(settingsBundle);
			// Any single punctuation option is enough to add the processor. A new punctuation
			// option must be added to this condition, or enabling it alone will run nothing.
			if (punctuationSettings.CheckPunctuationDifferences || punctuationSettings.CheckSpanishPunctuation || punctuationSettings.CheckPunctuationSpace
				|| punctuationSettings.CheckMultipleSpaces || punctuationSettings.CheckMultipleDots
								|| punctuationSettings.ExtraEndSpace || punctuationSettings.CheckInitialCaps || punctuationSettings.CheckGlobalCaps
							|| punctuationSettings.CheckBrackets)
			{
				// The target language code is passed only to the punctuation processor, since some
				// of its rules depend on the language, such as the Spanish punctuation option.
				processors.Add(new ProcessorPunctuation(targetIsoAbbreviation, punctuationSettings));
			}

			WordListSettings wordListSettings = new WordListSettings();
			wordListSettings.PopulateFromSettingsBundle(settingsBundle);
			if (wordListSettings.CheckWordList)
			{
				processors.Add(new ProcessorWordList(wordListSettings));
			}

			TrademarkSettings trademarkSettings = new TrademarkSettings();
			trademarkSettings.PopulateFromSettingsBundle(settingsBundle);
			if (trademarkSettings.CheckTrademarks)
			{
				processors.Add(new ProcessorTrademarks(trademarkSettings));
			}

			RegExSettings regExSettings = new RegExSettings();
			regExSettings.PopulateFromSettingsBundle(settingsBundle);
			if (regExSettings.CheckRegEx)
			{
				processors.Add(new ProcessorRegEx(regExSettings));
			}

			NumbersSettings numbersSettings = new NumbersSettings();
			numbersSettings.PopulateFromSettingsBundle(settingsBundle);
			// Numbers, times, dates and measurements share one processor, so it is added when any
			// of them is enabled.
			if (numbersSettings.CheckNumbers || numbersSettings.CheckTimes || numbersSettings.CheckDates || numbersSettings.CheckMeasurements)
			{
				processors.Add(new ProcessorNumbers(numbersSettings));
			}

			LengthVerificationSettings lengthVerificationSettings = new LengthVerificationSettings();
			lengthVerificationSettings.PopulateFromSettingsBundle(settingsBundle);
			if (lengthVerificationSettings.CheckLengthLimitation)
			{
				processors.Add(new ProcessorLength(lengthVerificationSettings));
			}

			// The list is never empty, because the exclusions and segment processors are always
			// added even when every optional check is off.
			return processors;
		}
	}
}
