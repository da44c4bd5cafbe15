/*
 * Moves the QA checker's settings between two groups in one ISettingsBundle. The older group lives
 * under "QASettings" as a single QASettings object. The newer format is split into nine section
 * objects (word list, trademarks, segment verification, regex, punctuation, numbers, length,
 * inconsistencies, exclusions), and each section loads itself from the bundle and saves itself
 * back. Each public entry point first checks that its source group exists, runs one converter per
 * section in a fixed order, and then removes the source group. Forward converters build each
 * section object from SP3 values and save it; backward converters populate a section object from
 * the bundle and write its values onto the SP3 object's settings.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Verification.QAChecker.RegEx;
using Garletor.Verification.QAChecker.Settings.Studio2009SP3;

namespace Garletor.Verification.QAChecker.Settings.Conversion
{
    /// <summary>
    /// Converter for the QA checker settings. This is aimed to support the need for converting between the QA checker 2009 SP3 and the QA settings 2011 format
    /// and vice versa.
    /// </summary>
    public static class QASettingsConverter
    {
        /// <summary>
        /// Convenient access to setting values from the QA settings SP3 object.
        /// </summary>
        private const string SettingsGroupName2009SP3 = "QASettings";

        /// <summary>
        /// Convenient access to setting values in the new format 
        /// </summary>
        private const string SettingsGroupName2011 = "QAVerificationSettings";

        /// <summary>
        /// Converts the settings currently available within the settings bundle in the old 2009 format to the new 2011 format.
        /// </summary>
        /// <param name="settingsBundle">Contains the SP3 settings group of the QA checker.</param>
        public static void Convert2009Sp3To2011(ISettingsBundle settingsBundle)
        {
            // The early return makes a second call after a completed run a no-op, because a
            // successful run removes the SP3 group. A bundle that never had the old group is left
            // untouched.
            if (!settingsBundle.ContainsSettingsGroup(SettingsGroupName2009SP3))
            {
                //No conversion needed !
                return;
            }
            // The same QASettings instance is handed to all nine section converters below, and
            // each one reads only the fields of its own section from it.
            var sp3Settings = settingsBundle.GetSettingsGroup<QASettings>(SettingsGroupName2009SP3);
            // Each forward call builds a fresh section object, fills it from the SP3 values and
            // saves it through SaveToSettingsBundle. The new-format group name is never passed in,
            // so each section object decides where it is stored.
            ConvertExclusions(settingsBundle, sp3Settings);
            ConvertInconsistencies(settingsBundle, sp3Settings);
            ConvertLengthSettings(settingsBundle, sp3Settings);
            ConvertNumbersSettings(settingsBundle, sp3Settings);
            ConvertPunctuationSettings(settingsBundle, sp3Settings);
            ConvertRegExSettings(settingsBundle, sp3Settings);
            ConvertVerificationSettings(settingsBundle, sp3Settings);
            ConvertTrademarkSettings(settingsBundle, sp3Settings);
            // The SP3 group is removed only after this last call returns. If any converter above
            // throws, the removal is not reached and the SP3 group stays in the bundle, so a later
            // call starts the whole conversion again from the first section.
            ConvertWordListSettings(settingsBundle, sp3Settings);

            //Remove the qa 2009 sp3 qa settings from the bundle if there are all converted 
            settingsBundle.RemoveSettingsGroup(SettingsGroupName2009SP3);
        }

        /// <summary>
        /// Converts the settings currently available within the settings bundle in the new 2011 format to the old 2009 SP3 format.
        /// </summary>
        /// <param name="settingsBundle">Contains the new format of QA settings.</param>
        public static void Convert2011To2009Sp3(ISettingsBundle settingsBundle)
        {
            // This mirrors the check in the forward method: without the new-format group there is
            // nothing to convert back, and the bundle is left unchanged.
            if (!settingsBundle.ContainsSettingsGroup(SettingsGroupName2011))
            {
                //No conversion needed !
                return;
            }
            // The SP3 group is fetched here even though the presence check was on the new-format
            // group. The converters below write into this object's settings through their Value
            // properties, and no separate save call follows in this method.
            var sp3Settings = settingsBundle.GetSettingsGroup<QASettings>(SettingsGroupName2009SP3);
            // Each ConvertSP3 call is the inverse of the matching forward converter. It populates
            // a fresh section object from the bundle and copies its properties onto sp3Settings,
            // in the same section order as the forward method.
            ConvertSP3Exclusions(settingsBundle, sp3Settings);
            ConvertSP3Inconsistencies(settingsBundle, sp3Settings);
            ConvertSP3LengthSettings(settingsBundle, sp3Settings);
            ConvertSP3NumbersSettings(settingsBundle, sp3Settings);
            ConvertSP3PunctuationSettings(settingsBundle, sp3Settings);
            ConvertSP3RegExSettings(settingsBundle, sp3Settings);
            ConvertSP3VerificationSettings(settingsBundle, sp3Settings);
            ConvertSP3TrademarkSettings(settingsBundle, sp3Settings);
            // As in the forward direction, the new-format group is removed only after this last
            // section. An exception in any converter above skips that removal.
            ConvertSP3WordListSettings(settingsBundle, sp3Settings);

            //Remove the new format settings after the conversion
            settingsBundle.RemoveSettingsGroup(SettingsGroupName2011);
        }

        /// <summary>
        /// Converts the wordlist settings section from the SP3 QA Checker settings to new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertWordListSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // Each cast turns an SP3 setting into the plain bool or int that the new section
            // expects. Severities are ints on both sides.
            var wordListSettings = new WordListSettings
            {
                CheckWordList = (bool) sp3Settings.CheckWordList,
                CheckWordListSeverity = (int) sp3Settings.SeverityCheckWordList,
                WordListIgnoreCase = (bool) sp3Settings.WordListIgnoreCase,
                WordListWholeWord = (bool) sp3Settings.WordListWholeWord
            };
            // Clearing before adding makes the list hold exactly the SP3 pairs, whatever the
            // freshly built object started with. An empty SP3 list gives an empty list.
            wordListSettings.WrongWordPairs.Clear();
            foreach (var wordPair in sp3Settings.WrongWordPairs.Value)
            {
                // Pairs are copied field by field into the new-format WrongWordDef, keeping their
                // order. Duplicate pairs are carried over unchanged, because nothing here checks
                // for them.
                var wrongWordDef = new WrongWordDef(wordPair.WrongWord, wordPair.CorrectWord);
                wordListSettings.WrongWordPairs.Add(wrongWordDef);
            }
            // Saving is the step that puts the section into the bundle. Building the object alone
            // changes nothing there.
            wordListSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the trademark settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertTrademarkSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // Only the flag and the severity go in the initializer. The symbol list is a
            // collection and is filled separately below.
            var trademarkSettings = new TrademarkSettings
            {
                CheckTrademarks = (bool) sp3Settings.CheckTrademarks,
                CheckTradeMarksSeverity = (int) sp3Settings.SeverityCheckTradeMarks
            };
            // The list is cleared and then filled so that the trademark symbols are exactly the
            // SP3 strings, in their stored order.
            trademarkSettings.TrademarksSymbols.Clear();
            trademarkSettings.TrademarksSymbols.AddRange((sp3Settings.TrademarksSymbols.Value));
            trademarkSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the verification settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertVerificationSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // This is a flat one-to-one copy. SP3 names carry Severity as a prefix while new names
            // end in Severity: SeverityCheckTargetLonger feeds CheckTargetLongerSeverity.
            // ForbiddenCharsValue is the one string carried across.
            var segmentVerificationSettings = new SegmentVerificationSettings
            {
                CheckForbiddenChar = (bool) sp3Settings.CheckForbiddenChar,
                CheckIdenticalSegments = (bool) sp3Settings.CheckIdenticalSegments,
                CheckIdenticalSegmentsSeverity = (int) sp3Settings.SeverityCheckIdenticalSegments,
                CheckTargetLonger = (bool) sp3Settings.CheckTargetLonger,
                CheckTargetLongerSeverity = (int) sp3Settings.SeverityCheckTargetLonger,
                CheckTargetShorter = (bool) sp3Settings.CheckTargetShorter,
                CheckTargetShorterSeverity = (int) sp3Settings.SeverityCheckTargetShorter,
                CheckUntranslatedSegments = (bool) sp3Settings.CheckUntranslatedSegments,
                CheckUntranslatedSeverity = (int) sp3Settings.SeverityCheckUntranslated,
                DiffUnitWord = (bool) sp3Settings.DiffUnitWord,
                ForbiddenCharsSeverity = (int) sp3Settings.SeverityForbiddenChars,
                ForbiddenCharsValue = (string) sp3Settings.ForbiddenCharsValue,
                IdenticalSegmentsIgnoreCase = (bool) sp3Settings.IdenticalSegmentsIgnoreCase,
                IdenticalSegmentsIgnoreTags = (bool) sp3Settings.IdenticalSegmentsIgnoreTags,
                LongerByValue = (int) sp3Settings.LongerByValue,
                MinimalWordCountValue = (int) sp3Settings.MinimalWordCountValue,
                ShorterByValue = (int) sp3Settings.ShorterByValue
            };
            // No collection is set in this method, so nothing needs clearing before the save.
            segmentVerificationSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the regex settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertRegExSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // Only the flag and the severity are copied directly. Rules need per-item conversion
            // because the two formats use different condition enums.
            var regExSettings = new RegExSettings
            {
                CheckRegEx = (bool) sp3Settings.CheckRegEx,
                RegExSeverity = (int) sp3Settings.SeverityRegEx
            };
            // The list is cleared so that the rule list mirrors the SP3 rules one for one, in the
            // same order.
            regExSettings.RegExRules.Clear();
            foreach (var regExRule in sp3Settings.RegExRules.Value)
            {
                // TargetAndSource is the fallback condition for any rule whose condition cannot be
                // mapped by the parse below.
                var ruleCondition = RegExConditionTypes.TargetAndSource;
                try
                {
                    // The condition is mapped by name: its ToString text is parsed into
                    // RegExConditionTypes, and a name present in both enums gives the member of
                    // the same name. A name missing from the target enum makes Enum.Parse throw;
                    // the empty catch swallows it and TargetAndSource stays. A value with no name
                    // formats as its number, which Enum.Parse accepts, so that number passes
                    // through unchanged.
                    ruleCondition = (RegExConditionTypes) Enum.Parse(typeof(RegExConditionTypes),
                        regExRule.RuleCondition.ToString());
                }
                catch
                {
                }
                // The description, both patterns and the ignore-case flag are copied unchanged.
                // Only the condition went through mapping.
                var newRegEx = new RegExRule(regExRule.Description, regExRule.RegExSource, regExRule.RegExTarget,
                    ruleCondition, regExRule.IgnoreCase);
                regExSettings.RegExRules.Add(newRegEx);
            }
            // The section is saved only after every rule has been converted. An exception from any
            // rule means the regex section is not saved at all.
            regExSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the punctuation settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertPunctuationSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // This is a one-to-one copy of flags and severities whose names differ slightly
            // between sides. For example, SeverityChecExtraEndSpace feeds
            // CheckExtraEndSpaceSeverity and SeverityCheckSpanishPunc feeds
            // CheckSpanishPuncSeverity. Keep these pairs matched with
            // ConvertSP3PunctuationSettings when adding a setting.
            var punctuationSettings = new PunctuationSettings
            {
                CheckBrackets = (bool) sp3Settings.CheckBrackets,
                CheckBracketsSeverity = (int) sp3Settings.SeverityCheckBrackets,
                CheckExtraEndSpaceSeverity = (int) sp3Settings.SeverityChecExtraEndSpace,
                CheckGlobalCaps = (bool) sp3Settings.CheckGlobalCaps,
                CheckGlobalCapsSeverity = (int) sp3Settings.SeverityCheckGlobalCaps,
                CheckInitialCaps = (bool) sp3Settings.CheckInitialCaps,
                CheckInitialCapsSeverity = (int) sp3Settings.SeverityCheckInitialCaps,
                CheckMultipleDots = (bool) sp3Settings.CheckMultipleDots,
                CheckMultipleDotSeverity = (int) sp3Settings.SeverityCheckMultipleDot,
                CheckMultipleSpaces = (bool) sp3Settings.CheckMultipleSpaces,
                CheckMultipleSpaceSeverity = (int) sp3Settings.SeverityCheckMultipleSpace,
                CheckPunctuationDifferences = (bool) sp3Settings.CheckPunctuationDifferences,
                CheckPunctuationDiffSeverity = (int) sp3Settings.SeverityCheckPunctuationDiff,
                CheckPunctuationSpace = (bool) sp3Settings.CheckPunctuationSpace,
                CheckPunctuationSpaceSeverity = (int) sp3Settings.SeverityCheckPunctuationSpace,
                CheckSpanishPuncSeverity = (int) sp3Settings.SeverityCheckSpanishPunc,
                CheckSpanishPunctuation = (bool) sp3Settings.CheckSpanishPunctuation,
                ExtraEndSpace = (bool) sp3Settings.ExtraEndSpace,
                Ignore3Dots = (bool) sp3Settings.Ignore3Dots,
                PunctuationSpaceCharsValue = (string) sp3Settings.PunctuationSpaceCharsValue,
                PunctuationSpacesFrench = (bool) sp3Settings.PunctuationSpacesFrench
            };
            // The punctuation section has no list fields, so saving the filled object completes
            // its conversion.
            punctuationSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the numbers settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertNumbersSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // Three checks (dates, numbers, times), each carried as an on/off flag plus a severity
            // int.
            var numbersSettings = new NumbersSettings
            {
                CheckDates = (bool) sp3Settings.CheckDates,
                CheckDatesSeverity = (int) sp3Settings.SeverityCheckDates,
                CheckNumbers = (bool) sp3Settings.CheckNumbers,
                CheckNumbersSeverity = (int) sp3Settings.SeverityCheckNumbers,
                CheckTimes = (bool) sp3Settings.CheckTimes,
                CheckTimesSeverity = (int) sp3Settings.SeverityCheckTimes
            };
            // Saving here writes the numbers section independently of the sections converted
            // before it.
            numbersSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the length verification settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertLengthSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // The char count is set in the initializer and the other fields by assignment
            // afterwards. The effect is the same, because each target is a separate property.
            var lengthSettings = new LengthVerificationSettings
            {
                AbsoluteCharCountValue = (int) sp3Settings.AbsoluteCharCountValue
            };
            // The list is cleared and then refilled so that the absolute-length element list
            // equals the SP3 list exactly.
            lengthSettings.AbsoluteLengthElements.Clear();
            lengthSettings.AbsoluteLengthElements.AddRange((sp3Settings.AbsoluteLengthElements.Value));
            lengthSettings.CheckAbsoluteLength = (bool) sp3Settings.CheckAbsoluteLength;
            lengthSettings.CheckAllContexts = (bool) sp3Settings.CheckAllContexts;
            lengthSettings.CheckFilterLengthLimit = (bool) sp3Settings.CheckFilterLengthLimit;
            lengthSettings.CheckLengthLimitation = (bool) sp3Settings.CheckLengthLimitation;
            // SeverityLengthLimitation is the only severity in this section, and it feeds
            // LengthLimitationSeverity.
            lengthSettings.LengthLimitationSeverity = (int) sp3Settings.SeverityLengthLimitation;
            lengthSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the inconsistencies settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertInconsistencies(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // UneditedConfirmedLevel is read as a decimal, not an int. The SP3 setting
            // RepeatedWordsNumbers feeds RepeatedWordsIgnoreNumbers, so match by this pair rather
            // than by name.
            var inconsistenciesSettings = new InconsistenciesSettings
            {
                CheckInconsistencies = (bool) sp3Settings.CheckInconsistencies,
                CheckInconsistenciesSeverity = (int) sp3Settings.SeverityCheckInconsistencies,
                CheckRepeatedWords = (bool) sp3Settings.CheckRepeatedWords,
                CheckRepeatedWordSeverity = (int) sp3Settings.SeverityCheckRepeatedWord,
                InconsistenciesIgnoreCase = (bool) sp3Settings.InconsistenciesIgnoreCase,
                InconsistenciesIgnoreTags = (bool) sp3Settings.InconsistenciesIgnoreTags,
                RepeatedWordsIgnoreCase = (bool) sp3Settings.RepeatedWordsIgnoreCase,
                RepeatedWordsIgnoreNumbers = (bool) sp3Settings.RepeatedWordsNumbers,
                UneditedConfirmed = (bool) sp3Settings.UneditedConfirmed,
                UneditedConfirmedLevel = (decimal) sp3Settings.UneditedConfirmedLevel,
                UneditedConfirmedSeverity = (int) sp3Settings.SeverityUneditedConfirmed,
                UneditedNotConfirmed = (bool) sp3Settings.UneditedNotConfirmed,
                UneditedSegments = (bool) sp3Settings.UneditedSegments,
                UneditedSegmentsSelectedFuzzyOnly = (bool) sp3Settings.UneditedSegmentsSelectedFuzzyOnly
            };
            // Like every forward converter, this writes its section into the bundle before control
            // returns to the entry point.
            inconsistenciesSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// Converts the exclusions settings section from the SP3 QA checker settings to the new format.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle</param>
        /// <param name="sp3Settings">The SP3 QA settings.</param>
        private static void ConvertExclusions(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            // Exclusions mix scalar settings with two string lists. The context flag goes in the
            // initializer and everything else is assigned below.
            var exclusionSettings = new ExclusionsSettings
            {
                ElementContextExclusion = (bool) sp3Settings.ElementContextExclusion
            };
            // The list is cleared and refilled so that the element context exclusion list matches
            // the SP3 strings exactly, in order.
            exclusionSettings.ElementContextExclusionValue.Clear();
            exclusionSettings.ElementContextExclusionValue.AddRange(
                (sp3Settings.ElementContextExclusionValue.Value));
            exclusionSettings.ExcludeConfirmed = (bool) sp3Settings.ExcludeConfirmed;
            exclusionSettings.ExcludeExactMatches = (bool) sp3Settings.ExcludeExactMatches;
            exclusionSettings.ExcludeFuzzyMatches = (bool) sp3Settings.ExcludeFuzzyMatches;
            // Apart from the severity near the end, ExcludeFuzzyMatchValue is the only int among
            // these exclusion fields.
            exclusionSettings.ExcludeFuzzyMatchValue = (int) sp3Settings.ExcludeFuzzyMatchValue;
            exclusionSettings.ExcludeIdentical = (bool) sp3Settings.ExcludeIdentical;
            exclusionSettings.ExcludeLocked = (bool) sp3Settings.ExcludeLocked;
            exclusionSettings.ExcludeNewTrans = (bool) sp3Settings.ExcludeNewTrans;
            exclusionSettings.ExcludePerfectMatchSegments = (bool) sp3Settings.ExcludePerfectMatchSegments;
            exclusionSettings.ExcludeRepetition = (bool) sp3Settings.ExcludeRepetition;
            exclusionSettings.ExclusionStringIdentical = (bool) sp3Settings.ExclusionStringIdentical;
            exclusionSettings.ExclusionStringIgnoreCase = (bool) sp3Settings.ExclusionStringIgnoreCase;
            exclusionSettings.ExclusionStringRegEx = (bool) sp3Settings.ExclusionStringRegEx;
            exclusionSettings.ExclusionStringUntranslated = (bool) sp3Settings.ExclusionStringUntranslated;
            // The exclusion strings follow the same clear-then-fill pattern, so the new list holds
            // only the SP3 entries.
            exclusionSettings.ExclusionStringValue.Clear();
            exclusionSettings.ExclusionStringValue.AddRange((sp3Settings.ExclusionStringValue.Value));
            exclusionSettings.ReportAllNonExcluded = (bool) sp3Settings.ReportAllNonExcluded;
            // Here SeverityReportAllNonExcluded pairs with ReportAllNonExcludedSeverity.
            exclusionSettings.ReportAllNonExcludedSeverity = (int) sp3Settings.SeverityReportAllNonExcluded;
            exclusionSettings.SaveToSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// This reverses ConvertWordListSettings: it reads the word-list section from the bundle
        /// and writes it onto the SP3 settings. It builds the fully qualified SP3-side
        /// WrongWordDef, a different type from the new-format one despite the shared name.
        /// </summary>
        private static void ConvertSP3WordListSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new WordListSettings();
            // Populating the fresh object is what loads the current new-format values. Without
            // this call, the properties would keep whatever the constructor set.
            settings.PopulateFromSettingsBundle(settingsBundle);

            // Values go in through each SP3 setting's Value property, the counterpart of the casts
            // used when reading in the forward direction.
            sp3Settings.CheckWordList.Value = settings.CheckWordList;
            sp3Settings.SeverityCheckWordList.Value = settings.CheckWordListSeverity;
            sp3Settings.WordListIgnoreCase.Value = settings.WordListIgnoreCase;
            sp3Settings.WordListWholeWord.Value = settings.WordListWholeWord;
            // A new list is built and assigned as a whole instead of editing the existing SP3
            // list, so the SP3 setting ends up with exactly the section's pairs, in order.
            var wrongWordDefList =
                new System.Collections.Generic.List<Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.WrongWordDef>();
            foreach (var wrongWordPair in settings.WrongWordPairs)
            {
                wrongWordDefList.Add(new Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.WrongWordDef(
                    wrongWordPair.WrongWord, wrongWordPair.CorrectWord));
            }
            // The whole list is assigned in one step, after every pair has been copied.
            sp3Settings.WrongWordPairs.Value = wrongWordDefList;
        }

        /// <summary>
        /// This reverses ConvertTrademarkSettings: the flag, the severity and the symbol list go
        /// back onto the SP3 settings.
        /// </summary>
        private static void ConvertSP3TrademarkSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new TrademarkSettings();
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.CheckTrademarks.Value = settings.CheckTrademarks;
            sp3Settings.SeverityCheckTradeMarks.Value = settings.CheckTradeMarksSeverity;
            // Copying into a new List<string> gives the SP3 setting its own list, separate from
            // the section object's collection.
            var trademarkSymbolsList = new System.Collections.Generic.List<string>();
            trademarkSymbolsList.AddRange(settings.TrademarksSymbols);
            sp3Settings.TrademarksSymbols.Value = trademarkSymbolsList;
        }

        /// <summary>
        /// This reverses ConvertVerificationSettings with the same field pairs, Severity moving
        /// from suffix back to prefix.
        /// </summary>
        private static void ConvertSP3VerificationSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new SegmentVerificationSettings();
            // This loads the segment verification values from the bundle before they are copied
            // field by field below.
            settings.PopulateFromSettingsBundle(settingsBundle);

            sp3Settings.CheckForbiddenChar.Value = settings.CheckForbiddenChar;
            sp3Settings.CheckIdenticalSegments.Value = settings.CheckIdenticalSegments;
            sp3Settings.SeverityCheckIdenticalSegments.Value = settings.CheckIdenticalSegmentsSeverity;
            sp3Settings.CheckTargetLonger.Value = settings.CheckTargetLonger;
            sp3Settings.SeverityCheckTargetLonger.Value = settings.CheckTargetLongerSeverity;
            sp3Settings.CheckTargetShorter.Value = settings.CheckTargetShorter;
            sp3Settings.SeverityCheckTargetShorter.Value = settings.CheckTargetShorterSeverity;
            sp3Settings.CheckUntranslatedSegments.Value = settings.CheckUntranslatedSegments;
            sp3Settings.SeverityCheckUntranslated.Value = settings.CheckUntranslatedSeverity;
            sp3Settings.DiffUnitWord.Value = settings.DiffUnitWord;
            sp3Settings.SeverityForbiddenChars.Value = settings.ForbiddenCharsSeverity;
            sp3Settings.ForbiddenCharsValue.Value = settings.ForbiddenCharsValue;
            sp3Settings.IdenticalSegmentsIgnoreCase.Value = settings.IdenticalSegmentsIgnoreCase;
            sp3Settings.IdenticalSegmentsIgnoreTags.Value = settings.IdenticalSegmentsIgnoreTags;
            sp3Settings.LongerByValue.Value = settings.LongerByValue;
            sp3Settings.MinimalWordCountValue.Value = settings.MinimalWordCountValue;
            sp3Settings.ShorterByValue.Value = settings.ShorterByValue;
        }

        /// <summary>
        /// This reverses ConvertRegExSettings. Rules become the fully qualified SP3-side RegExRule
        /// type, whose condition enum is nested as RegExRule.ConditionTypes.
        /// </summary>
        private static void ConvertSP3RegExSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new RegExSettings();
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.CheckRegEx.Value = settings.CheckRegEx;
            sp3Settings.SeverityRegEx.Value = settings.RegExSeverity;
            var regExRules = new System.Collections.Generic.List<Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.RegExRule>();
            foreach (var regExRule in settings.RegExRules)
            {
                // TargetAndSource of the nested SP3 enum is the fallback for conditions that
                // cannot be mapped.
                var ruleCondition =
                    Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.RegExRule.ConditionTypes.TargetAndSource;
                try
                {
                    // This uses the same name-based mapping as the forward direction, now into
                    // RegExRule.ConditionTypes. An unmatched name throws inside Enum.Parse, is
                    // swallowed, and leaves TargetAndSource; an unnamed value passes through as
                    // its number.
                    ruleCondition =
                        (Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.RegExRule.ConditionTypes) Enum.Parse(
                            typeof(Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.RegExRule.ConditionTypes),
                            regExRule.RuleCondition.ToString());
                }
                catch
                {
                }
                // The description, patterns and ignore-case flag are copied unchanged into the
                // SP3-side rule.
                var newRegEx = new Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.RegExRule(regExRule.Description,
                    regExRule.RegExSource, regExRule.RegExTarget, ruleCondition, regExRule.IgnoreCase);
                regExRules.Add(newRegEx);
            }
            // The rule list is assigned only after all rules are built, so this loop never leaves
            // the SP3 setting holding part of the new rules.
            sp3Settings.RegExRules.Value = regExRules;
        }

        /// <summary>
        /// This reverses ConvertPunctuationSettings with the same field pairs, including
        /// SeverityChecExtraEndSpace and SeverityCheckSpanishPunc.
        /// </summary>
        private static void ConvertSP3PunctuationSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new PunctuationSettings();
            // This loads the punctuation section from the bundle; every field below comes from it.
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.CheckBrackets.Value = settings.CheckBrackets;
            sp3Settings.SeverityCheckBrackets.Value = settings.CheckBracketsSeverity;
            sp3Settings.SeverityChecExtraEndSpace.Value = settings.CheckExtraEndSpaceSeverity;
            sp3Settings.CheckGlobalCaps.Value = settings.CheckGlobalCaps;
            sp3Settings.SeverityCheckGlobalCaps.Value = settings.CheckGlobalCapsSeverity;
            sp3Settings.CheckInitialCaps.Value = settings.CheckInitialCaps;
            sp3Settings.SeverityCheckInitialCaps.Value = settings.CheckInitialCapsSeverity;
            sp3Settings.CheckMultipleDots.Value = settings.CheckMultipleDots;
            sp3Settings.SeverityCheckMultipleDot.Value = settings.CheckMultipleDotSeverity;
            sp3Settings.CheckMultipleSpaces.Value = settings.CheckMultipleSpaces;
            sp3Settings.SeverityCheckMultipleSpace.Value = settings.CheckMultipleSpaceSeverity;
            sp3Settings.CheckPunctuationDifferences.Value = settings.CheckPunctuationDifferences;
            sp3Settings.SeverityCheckPunctuationDiff.Value = settings.CheckPunctuationDiffSeverity;
            sp3Settings.CheckPunctuationSpace.Value = settings.CheckPunctuationSpace;
            sp3Settings.SeverityCheckPunctuationSpace.Value = settings.CheckPunctuationSpaceSeverity;
            sp3Settings.SeverityCheckSpanishPunc.Value = settings.CheckSpanishPuncSeverity;
            sp3Settings.CheckSpanishPunctuation.Value = settings.CheckSpanishPunctuation;
            sp3Settings.ExtraEndSpace.Value = settings.ExtraEndSpace;
            sp3Settings.Ignore3Dots.Value = settings.Ignore3Dots;
            sp3Settings.PunctuationSpaceCharsValue.Value = settings.PunctuationSpaceCharsValue;
            sp3Settings.PunctuationSpacesFrench.Value = settings.PunctuationSpacesFrench;
        }

        /// <summary>
        /// This reverses ConvertNumbersSettings, copying the three flag and severity pairs back.
        /// </summary>
        private static void ConvertSP3NumbersSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new NumbersSettings();
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.CheckDates.Value = settings.CheckDates;
            sp3Settings.SeverityCheckDates.Value = settings.CheckDatesSeverity;
            sp3Settings.CheckNumbers.Value = settings.CheckNumbers;
            sp3Settings.SeverityCheckNumbers.Value = settings.CheckNumbersSeverity;
            sp3Settings.CheckTimes.Value = settings.CheckTimes;
            sp3Settings.SeverityCheckTimes.Value = settings.CheckTimesSeverity;
        }

        /// <summary>
        /// This reverses ConvertLengthSettings: the char count, the element list, the flags and the
        /// one severity go back onto the SP3 settings.
        /// </summary>
        private static void ConvertSP3LengthSettings(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new LengthVerificationSettings();
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.AbsoluteCharCountValue.Value = settings.AbsoluteCharCountValue;
            // Building a new list gives the SP3 setting its own copy of the absolute-length
            // elements rather than the section's collection.
            var absoluteLength = new System.Collections.Generic.List<string>();
            absoluteLength.AddRange(settings.AbsoluteLengthElements);
            sp3Settings.AbsoluteLengthElements.Value = absoluteLength;
            sp3Settings.CheckAbsoluteLength.Value = settings.CheckAbsoluteLength;
            sp3Settings.CheckAllContexts.Value = settings.CheckAllContexts;
            sp3Settings.CheckFilterLengthLimit.Value = settings.CheckFilterLengthLimit;
            sp3Settings.CheckLengthLimitation.Value = settings.CheckLengthLimitation;
            sp3Settings.SeverityLengthLimitation.Value = settings.LengthLimitationSeverity;
        }

        /// <summary>
        /// This reverses ConvertInconsistencies. RepeatedWordsIgnoreNumbers goes back into
        /// RepeatedWordsNumbers, and the decimal level goes into UneditedConfirmedLevel.
        /// </summary>
        private static void ConvertSP3Inconsistencies(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new InconsistenciesSettings();
            // This loads the inconsistencies section from the bundle before its values are copied
            // back.
            settings.PopulateFromSettingsBundle(settingsBundle);
            sp3Settings.CheckInconsistencies.Value = settings.CheckInconsistencies;
            sp3Settings.SeverityCheckInconsistencies.Value = settings.CheckInconsistenciesSeverity;
            sp3Settings.CheckRepeatedWords.Value = settings.CheckRepeatedWords;
            sp3Settings.SeverityCheckRepeatedWord.Value = settings.CheckRepeatedWordSeverity;
            sp3Settings.InconsistenciesIgnoreCase.Value = settings.InconsistenciesIgnoreCase;
            sp3Settings.InconsistenciesIgnoreTags.Value = settings.InconsistenciesIgnoreTags;
            sp3Settings.RepeatedWordsIgnoreCase.Value = settings.RepeatedWordsIgnoreCase;
            sp3Settings.RepeatedWordsNumbers.Value = settings.RepeatedWordsIgnoreNumbers;
            sp3Settings.UneditedConfirmed.Value = settings.UneditedConfirmed;
            sp3Settings.UneditedConfirmedLevel.Value = settings.UneditedConfirmedLevel;
            sp3Settings.SeverityUneditedConfirmed.Value = settings.UneditedConfirmedSeverity;
            sp3Settings.UneditedNotConfirmed.Value = settings.UneditedNotConfirmed;
            sp3Settings.UneditedSegments.Value = settings.UneditedSegments;
            sp3Settings.UneditedSegmentsSelectedFuzzyOnly.Value = settings.UneditedSegmentsSelectedFuzzyOnly;
        }

        /// <summary>
        /// This reverses ConvertExclusions. Both string lists are copied into new lists, and all
        /// other fields are copied value by value.
        /// </summary>
        private static void ConvertSP3Exclusions(ISettingsBundle settingsBundle, QASettings sp3Settings)
        {
            var settings = new ExclusionsSettings();
            settings.PopulateFromSettingsBundle(settingsBundle);

            sp3Settings.ElementContextExclusion.Value = settings.ElementContextExclusion;
            // Copying into a fresh list means the SP3 setting holds exactly the section's element
            // context strings, in order.
            var elementContextStrXPath = new System.Collections.Generic.List<string>();
            elementContextStrXPath.AddRange((settings.ElementContextExclusionValue));
            sp3Settings.ElementContextExclusionValue.Value = elementContextStrXPath;
            sp3Settings.ExcludeConfirmed.Value = settings.ExcludeConfirmed;
            sp3Settings.ExcludeExactMatches.Value = settings.ExcludeExactMatches;
            sp3Settings.ExcludeFuzzyMatches.Value = settings.ExcludeFuzzyMatches;
            // The fuzzy match threshold goes back as the same int it was read as in the forward
            // direction.
            sp3Settings.ExcludeFuzzyMatchValue.Value = settings.ExcludeFuzzyMatchValue;
            sp3Settings.ExcludeIdentical.Value = settings.ExcludeIdentical;
            sp3Settings.ExcludeLocked.Value = settings.ExcludeLocked;
            sp3Settings.ExcludeNewTrans.Value = settings.ExcludeNewTrans;
            sp3Settings.ExcludePerfectMatchSegments.Value = settings.ExcludePerfectMatchSegments;
            sp3Settings.ExcludeRepetition.Value = settings.ExcludeRepetition;
            sp3Settings.ExclusionStringIdentical.Value = settings.ExclusionStringIdentical;
            sp3Settings.ExclusionStringIgnoreCase.Value = settings.ExclusionStringIgnoreCase;
            sp3Settings.ExclusionStringRegEx.Value = settings.ExclusionStringRegEx;
            sp3Settings.ExclusionStringUntranslated.Value = settings.ExclusionStringUntranslated;
            // The exclusion strings get the same treatment: a fresh list, filled and then assigned
            // in one step.
            var exclStringValue = new System.Collections.Generic.List<string>();
            exclStringValue.AddRange((settings.ExclusionStringValue));
            sp3Settings.ExclusionStringValue.Value = exclStringValue;
            sp3Settings.ReportAllNonExcluded.Value = settings.ReportAllNonExcluded;
            // The severity pairs ReportAllNonExcludedSeverity with SeverityReportAllNonExcluded,
            // mirroring the forward method.
            sp3Settings.SeverityReportAllNonExcluded.Value = settings.ReportAllNonExcludedSeverity;
        }
    }
}
