/*
 * Holds the QA checker's configuration as a group of typed settings that can be written to XML as
 * an element named QASettings. Each option pairs a private string id constant with a read-only
 * property. The property passes that id to the inherited GetSetting<T> and returns the Setting<T>
 * wrapper, so callers read and change values through that wrapper rather than through fields of
 * this class. The GetDefaultValue override maps the same ids to the defaults this group supplies,
 * and sends any id it does not recognize to the base implementation.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Verifiers.QAChecker;
using Garletor.Verification.QAChecker.Model;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Verification.QAChecker.Settings.Studio2009SP3
{
    /// <summary>
    /// With XmlSerializer, the root element is named QASettings and has no XML namespace.
    /// IsNullable set to false means a null instance is not written as an element carrying xsi:nil.
    /// </summary>
    [XmlRoot("QASettings", Namespace = "", IsNullable = false)]
    public class QASettings : SettingsGroup
    {
        #region Constructors

        /// <summary>
        /// Adds nothing beyond the base constructor. XmlSerializer needs a public parameterless
        /// constructor to create the object when it reads XML, so keep this one even if others are
        /// added.
        /// </summary>
        public QASettings()
        {
        }

        #endregion

        #region Settings
        /// <summary>
        /// Each _Setting constant is the key handed to GetSetting and matched again in
        /// GetDefaultValue. A property and its default stay linked only while both use the same
        /// constant, so change the string here and not at either use.
        /// </summary>
        private const string CheckUntranslatedSegments_Setting = "CheckUntranslatedSegments";

        /// <summary>
        /// Defaults to true. By contrast, the identical-segment, length-comparison and
        /// forbidden-character switches that follow all default to false.
        /// </summary>
        public Setting<bool> CheckUntranslatedSegments
        {
            get { return GetSetting<bool>(CheckUntranslatedSegments_Setting); }
        }

        /// <summary>
        /// Defaults to false. Its two modifier flags below, IgnoreTags and IgnoreCase, also default
        /// to false and are stored independently, so each can be set whatever this switch holds.
        /// </summary>
        private const string CheckIdenticalSegments_Setting = "CheckIdenticalSegments";

        public Setting<bool> CheckIdenticalSegments
        {
            get { return GetSetting<bool>(CheckIdenticalSegments_Setting); }
        }

        private const string IdenticalSegmentsIgnoreTags_Setting = "IdenticalSegmentsIgnoreTags";

        public Setting<bool> IdenticalSegmentsIgnoreTags
        {
            get { return GetSetting<bool>(IdenticalSegmentsIgnoreTags_Setting); }
        }

        private const string IdenticalSegmentsIgnoreCase_Setting = "IdenticalSegmentsIgnoreCase";

        public Setting<bool> IdenticalSegmentsIgnoreCase
        {
            get { return GetSetting<bool>(IdenticalSegmentsIgnoreCase_Setting); }
        }

        /// <summary>
        /// A bool switch paired with the ShorterByValue number below. Both are separate settings,
        /// so the number keeps its value while the switch is off.
        /// </summary>
        private const string CheckTargetShorter_Setting = "CheckTargetShorter";

        public Setting<bool> CheckTargetShorter
        {
            get { return GetSetting<bool>(CheckTargetShorter_Setting); }
        }

        /// <summary>
        /// Stored as an int with a default of 50. This class puts no range on it, so zero, negative
        /// or very large values pass through unchanged to whatever reads the setting.
        /// </summary>
        private const string ShorterByValue_Setting = "ShorterByValue";

        public Setting<int> ShorterByValue
        {
            get { return GetSetting<int>(ShorterByValue_Setting); }
        }

        /// <summary>
        /// Defaults to false. It mirrors CheckTargetShorter, and its severity default further down
        /// differs: Information here versus Error for the shorter check.
        /// </summary>
        private const string CheckTargetLonger_Setting = "CheckTargetLonger";

        public Setting<bool> CheckTargetLonger
        {
            get { return GetSetting<bool>(CheckTargetLonger_Setting); }
        }

        /// <summary>
        /// Also an int defaulting to 50, the same starting value as ShorterByValue. The two are
        /// separate ids, so changing one leaves the other at its own value.
        /// </summary>
        private const string LongerByValue_Setting = "LongerByValue";

        public Setting<int> LongerByValue
        {
            get { return GetSetting<int>(LongerByValue_Setting); }
        }

        /// <summary>
        /// Defaults to 2. It is an int with no bound enforced in this class.
        /// </summary>
        private const string MinimalWordCountValue_Setting = "MinimalWordCountValue";

        public Setting<int> MinimalWordCountValue
        {
            get { return GetSetting<int>(MinimalWordCountValue_Setting); }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private const string DiffUnitWord_Setting = "DiffUnitWord";

        public Setting<bool> DiffUnitWord
        {
            get { return GetSetting<bool>(DiffUnitWord_Setting); }
        }

        private const string CheckForbiddenChar_Setting = "CheckForbiddenChar";

        public Setting<bool> CheckForbiddenChar
        {
            get { return GetSetting<bool>(CheckForbiddenChar_Setting); }
        }

        /// <summary>
        /// Defaults to an empty string, not null. A caller reading the default gets a string it can
        /// iterate over without a null check.
        /// </summary>
        private const string ForbiddenCharsValue_Setting = "ForbiddenCharsValue";

        public Setting<string> ForbiddenCharsValue
        {
            get { return GetSetting<string>(ForbiddenCharsValue_Setting); }
        }

        /// <summary>
        /// ExcludePerfectMatchSegments is one of only two exclusion switches that default to true;
        /// ExcludeLocked is the other. Every other Exclude switch in this group defaults to false.
        /// </summary>
        private const string ExcludePerfectMatchSegments_Setting = "ExcludePerfectMatchSegments";

        public Setting<bool> ExcludePerfectMatchSegments
        {
            get { return GetSetting<bool>(ExcludePerfectMatchSegments_Setting); }
        }

        private const string ExcludeExactMatches_Setting = "ExcludeExactMatches";

        public Setting<bool> ExcludeExactMatches
        {
            get { return GetSetting<bool>(ExcludeExactMatches_Setting); }
        }

        private const string ExcludeFuzzyMatches_Setting = "ExcludeFuzzyMatches";

        public Setting<bool> ExcludeFuzzyMatches
        {
            get { return GetSetting<bool>(ExcludeFuzzyMatches_Setting); }
        }

        /// <summary>
        /// An int that defaults to 99, while its switch ExcludeFuzzyMatches defaults to false. The
        /// number therefore has a value even before the switch is turned on.
        /// </summary>
        private const string ExcludeFuzzyMatchValue_Setting = "ExcludeFuzzyMatchValue";

        public Setting<int> ExcludeFuzzyMatchValue
        {
            get { return GetSetting<int>(ExcludeFuzzyMatchValue_Setting); }
        }

        private const string ExcludeNewTrans_Setting = "ExcludeNewTrans";

        public Setting<bool> ExcludeNewTrans
        {
            get { return GetSetting<bool>(ExcludeNewTrans_Setting); }
        }

        private const string ExcludeRepetition_Setting = "ExcludeRepetition";

        public Setting<bool> ExcludeRepetition
        {
            get { return GetSetting<bool>(ExcludeRepetition_Setting); }
        }

        private const string ExcludeConfirmed_Setting = "ExcludeConfirmed";

        public Setting<bool> ExcludeConfirmed
        {
            get { return GetSetting<bool>(ExcludeConfirmed_Setting); }
        }

        /// <summary>
        /// Defaults to true, together with ExcludePerfectMatchSegments.
        /// </summary>
        private const string ExcludeLocked_Setting = "ExcludeLocked";

        public Setting<bool> ExcludeLocked
        {
            get { return GetSetting<bool>(ExcludeLocked_Setting); }
        }

        private const string ExcludeIdentical_Setting = "ExcludeIdentical";

        public Setting<bool> ExcludeIdentical
        {
            get { return GetSetting<bool>(ExcludeIdentical_Setting); }
        }

        /// <summary>
        /// A bool switch paired with the list of element names in ElementContextExclusionValue.
        /// Both default to off or empty.
        /// </summary>
        private const string ElementContextExclusion_Setting = "ElementContextExclusion";

        public Setting<bool> ElementContextExclusion
        {
            get { return GetSetting<bool>(ElementContextExclusion_Setting); }
        }

        /// <summary>
        /// Holds a List&lt;string&gt;. GetDefaultValue builds a new empty list on every call, so
        /// two default reads never hand out the same list instance.
        /// </summary>
        private const string ElementContextExclusionValue_Setting = "ElementContextExclusionValue";

        public Setting<List<string>> ElementContextExclusionValue
        {
            get { return GetSetting<List<string>>(ElementContextExclusionValue_Setting); }
        }

        /// <summary>
        /// A list of exclusion strings. The four bool settings after it (Untranslated, Identical,
        /// IgnoreCase, RegEx) all default to false and are stored separately from the list.
        /// </summary>
        private const string ExclusionStringValue_Setting = "ExclusionStringValue";

        public Setting<List<string>> ExclusionStringValue
        {
            get { return GetSetting<List<string>>(ExclusionStringValue_Setting); }
        }

        private const string ExclusionStringUntranslated_Setting = "ExclusionStringUntranslated";

        public Setting<bool> ExclusionStringUntranslated
        {
            get { return GetSetting<bool>(ExclusionStringUntranslated_Setting); }
        }

        private const string ExclusionStringIdentical_Setting = "ExclusionStringIdentical";

        public Setting<bool> ExclusionStringIdentical
        {
            get { return GetSetting<bool>(ExclusionStringIdentical_Setting); }
        }

        private const string ExclusionStringIgnoreCase_Setting = "ExclusionStringIgnoreCase";

        public Setting<bool> ExclusionStringIgnoreCase
        {
            get { return GetSetting<bool>(ExclusionStringIgnoreCase_Setting); }
        }

        private const string ExclusionStringRegEx_Setting = "ExclusionStringRegEx";

        public Setting<bool> ExclusionStringRegEx
        {
            get { return GetSetting<bool>(ExclusionStringRegEx_Setting); }
        }

        /// <summary>
        /// Defaults to false. Its severity, SeverityReportAllNonExcluded, defaults to Information.
        /// </summary>
        private const string ReportAllNonExcluded_Setting = "ReportAllNonExcluded";

        public Setting<bool> ReportAllNonExcluded
        {
            get { return GetSetting<bool>(ReportAllNonExcluded_Setting); }
        }

        private const string CheckPunctuationDifferences_Setting = "CheckPunctuationDifferences";

        public Setting<bool> CheckPunctuationDifferences
        {
            get { return GetSetting<bool>(CheckPunctuationDifferences_Setting); }
        }

        private const string CheckSpanishPunctuation_Setting = "CheckSpanishPunctuation";

        public Setting<bool> CheckSpanishPunctuation
        {
            get { return GetSetting<bool>(CheckSpanishPunctuation_Setting); }
        }

        private const string CheckPunctuationSpace_Setting = "CheckPunctuationSpace";

        public Setting<bool> CheckPunctuationSpace
        {
            get { return GetSetting<bool>(CheckPunctuationSpace_Setting); }
        }

        /// <summary>
        /// Held as a single string, not a list. Its default ":!?;" has four characters, one per
        /// punctuation mark.
        /// </summary>
        private const string PunctuationSpaceCharsValue_Setting = "PunctuationSpaceCharsValue";

        public Setting<string> PunctuationSpaceCharsValue
        {
            get { return GetSetting<string>(PunctuationSpaceCharsValue_Setting); }
        }

        /// <summary>
        /// Defaults to false, independently of CheckPunctuationSpace and of the character string
        /// above it.
        /// </summary>
        private const string PunctuationSpacesFrench_Setting = "PunctuationSpacesFrench";

        public Setting<bool> PunctuationSpacesFrench
        {
            get { return GetSetting<bool>(PunctuationSpacesFrench_Setting); }
        }

        private const string CheckMultipleSpaces_Setting = "CheckMultipleSpaces";

        public Setting<bool> CheckMultipleSpaces
        {
            get { return GetSetting<bool>(CheckMultipleSpaces_Setting); }
        }

        private const string CheckMultipleDots_Setting = "CheckMultipleDots";

        public Setting<bool> CheckMultipleDots
        {
            get { return GetSetting<bool>(CheckMultipleDots_Setting); }
        }

        /// <summary>
        /// Defaults to false. It is a separate flag from CheckMultipleDots, which also defaults to
        /// false.
        /// </summary>
        private const string Ignore3Dots_Setting = "Ignore3Dots";

        public Setting<bool> Ignore3Dots
        {
            get { return GetSetting<bool>(Ignore3Dots_Setting); }
        }

        private const string ExtraEndSpace_Setting = "ExtraEndSpace";

        public Setting<bool> ExtraEndSpace
        {
            get { return GetSetting<bool>(ExtraEndSpace_Setting); }
        }

        private const string CheckInitialCaps_Setting = "CheckInitialCaps";

        public Setting<bool> CheckInitialCaps
        {
            get { return GetSetting<bool>(CheckInitialCaps_Setting); }
        }

        private const string CheckGlobalCaps_Setting = "CheckGlobalCaps";

        public Setting<bool> CheckGlobalCaps
        {
            get { return GetSetting<bool>(CheckGlobalCaps_Setting); }
        }

        private const string CheckBrackets_Setting = "CheckBrackets";

        public Setting<bool> CheckBrackets
        {
            get { return GetSetting<bool>(CheckBrackets_Setting); }
        }

        /// <summary>
        /// The switch and its IgnoreCase and IgnoreTags modifiers below all default to false. Their
        /// cases in GetDefaultValue appear after RegExRules rather than in this order, which has no
        /// effect on a switch over constants.
        /// </summary>
        private const string CheckInconsistencies_Setting = "CheckInconsistencies";

        public Setting<bool> CheckInconsistencies
        {
            get { return GetSetting<bool>(CheckInconsistencies_Setting); }
        }


        private const string InconsistenciesIgnoreCase_Setting = "InconsistenciesIgnoreCase";

        public Setting<bool> InconsistenciesIgnoreCase
        {
            get { return GetSetting<bool>(InconsistenciesIgnoreCase_Setting); }
        }

        private const string InconsistenciesIgnoreTags_Setting = "InconsistenciesIgnoreTags";

        public Setting<bool> InconsistenciesIgnoreTags
        {
            get { return GetSetting<bool>(InconsistenciesIgnoreTags_Setting); }
        }

        private const string CheckRepeatedWords_Setting = "CheckRepeatedWords";

        public Setting<bool> CheckRepeatedWords
        {
            get { return GetSetting<bool>(CheckRepeatedWords_Setting); }
        }

        /// <summary>
        /// Defaults to false. Its case sits after RepeatedWordsIgnoreCase in GetDefaultValue, the
        /// reverse of the order here.
        /// </summary>
        private const string RepeatedWordsNumbers_Setting = "RepeatedWordsNumbers";

        public Setting<bool> RepeatedWordsNumbers
        {
            get { return GetSetting<bool>(RepeatedWordsNumbers_Setting); }
        }

        private const string RepeatedWordsIgnoreCase_Setting = "RepeatedWordsIgnoreCase";

        public Setting<bool> RepeatedWordsIgnoreCase
        {
            get { return GetSetting<bool>(RepeatedWordsIgnoreCase_Setting); }
        }

        private const string UneditedSegments_Setting = "UneditedSegments";

        public Setting<bool> UneditedSegments
        {
            get { return GetSetting<bool>(UneditedSegments_Setting); }
        }

        private const string UneditedSegmentsSelectedFuzzyOnly_Setting = "UneditedSegmentsSelectedFuzzyOnly";

        public Setting<bool> UneditedSegmentsSelectedFuzzyOnly
        {
            get { return GetSetting<bool>(UneditedSegmentsSelectedFuzzyOnly_Setting); }
        }

        /// <summary>
        /// Typed decimal, unlike the other numeric settings here, which are int. Its default is
        /// therefore written as 99M, so that the object returned from GetDefaultValue is a boxed
        /// decimal matching Setting&lt;decimal&gt;.
        /// </summary>
        private const string UneditedConfirmedLevel_Setting = "UneditedConfirmedLevel";
        public Setting<decimal> UneditedConfirmedLevel
        {
            get { return GetSetting<decimal>(UneditedConfirmedLevel_Setting); }
        }

        /// <summary>
        /// UneditedConfirmed defaults to true and UneditedNotConfirmed below defaults to false.
        /// They are two independent bools, so both can be true or both false at once.
        /// </summary>
        private const string UneditedConfirmed_Setting = "UneditedConfirmed";

        public Setting<bool> UneditedConfirmed
        {
            get { return GetSetting<bool>(UneditedConfirmed_Setting); }
        }
        private const string UneditedNotConfirmed_Setting = "UneditedNotConfirmed";

        public Setting<bool> UneditedNotConfirmed
        {
            get { return GetSetting<bool>(UneditedNotConfirmed_Setting); }
        }

        /// <summary>
        /// CheckNumbers, CheckTimes and CheckDates all default to false. Each has its own severity
        /// setting, and all three severities default to Warning.
        /// </summary>
        private const string CheckNumbers_Setting = "CheckNumbers";

        public Setting<bool> CheckNumbers
        {
            get { return GetSetting<bool>(CheckNumbers_Setting); }
        }

        private const string CheckTimes_Setting = "CheckTimes";

        public Setting<bool> CheckTimes
        {
            get { return GetSetting<bool>(CheckTimes_Setting); }
        }

        private const string CheckDates_Setting = "CheckDates";

        public Setting<bool> CheckDates
        {
            get { return GetSetting<bool>(CheckDates_Setting); }
        }

        private const string CheckRegEx_Setting = "CheckRegEx";

        public Setting<bool> CheckRegEx
        {
            get { return GetSetting<bool>(CheckRegEx_Setting); }
        }

        /// <summary>
        /// A list of RegExRule objects from the Model namespace. Its default is a new empty list,
        /// and its severity SeverityRegEx defaults to Error.
        /// </summary>
        private const string RegExRules_Setting = "RegExRules";

        public Setting<List<RegExRule>> RegExRules
        {
            get { return GetSetting<List<RegExRule>>(RegExRules_Setting); }
        }

        private const string CheckWordList_Setting = "CheckWordList";

        public Setting<bool> CheckWordList
        {
            get { return GetSetting<bool>(CheckWordList_Setting); }
        }

        /// <summary>
        /// Defaults to false, as does WordListWholeWord below. Both are stored apart from the word
        /// pair list.
        /// </summary>
        private const string WordListIgnoreCase_Setting = "WordListIgnoreCase";
        public Setting<bool> WordListIgnoreCase
        {
            get { return GetSetting<bool>(WordListIgnoreCase_Setting); }
        }

        private const string WordListWholeWord_Setting = "WordListWholeWord";
        public Setting<bool> WordListWholeWord
        {
            get { return GetSetting<bool>(WordListWholeWord_Setting); }
        }

        private const string WrongWordPairs_Setting = "WrongWordPairs";

        /// <summary>
        /// The element type is written with its full namespace here and in the matching default
        /// case. The default list is then the same List&lt;WrongWordDef&gt; type that GetSetting is
        /// asked for.
        /// </summary>
        public Setting<List<Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.WrongWordDef>> WrongWordPairs
        {
            get { return GetSetting<List<Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.WrongWordDef>>(WrongWordPairs_Setting); }
        }

        private const string CheckTrademarks_Setting = "CheckTrademarks";
        public Setting<bool> CheckTrademarks
        {
            get { return GetSetting<bool>(CheckTrademarks_Setting); }
        }

        /// <summary>
        /// Defaults to a new list of six entries: three symbols followed by three lowercase
        /// parenthesised forms. A fresh list is built on each default read.
        /// </summary>
        private const string TrademarksSymbols_Setting = "TrademarksSymbols";
        public Setting<List<string>> TrademarksSymbols
        {
            get { return GetSetting<List<string>>(TrademarksSymbols_Setting); }
        }

        /// <summary>
        /// Defaults to true, like CheckFilterLengthLimit and CheckAllContexts below.
        /// CheckAbsoluteLength, by contrast, defaults to false.
        /// </summary>
        private const string CheckLengthLimitation_Setting = "CheckLengthLimitation";
        public Setting<bool> CheckLengthLimitation
        {
            get { return GetSetting<bool>(CheckLengthLimitation_Setting); }
        }

        private const string CheckAbsoluteLength_Setting = "CheckAbsoluteLength";
        public Setting<bool> CheckAbsoluteLength
        {
            get { return GetSetting<bool>(CheckAbsoluteLength_Setting); }
        }

        /// <summary>
        /// An int defaulting to 50, used alongside the AbsoluteLengthElements list, which defaults
        /// to empty.
        /// </summary>
        private const string AbsoluteCharCountValue_Setting = "AbsoluteCharCountValue";
        public Setting<int> AbsoluteCharCountValue
        {
            get { return GetSetting<int>(AbsoluteCharCountValue_Setting); }
        }

        private const string AbsoluteLengthElements_Setting = "AbsoluteLengthElements";
        public Setting<List<string>> AbsoluteLengthElements
        {
            get { return GetSetting<List<string>>(AbsoluteLengthElements_Setting); }
        }

        private const string CheckFilterLengthLimit_Setting = "CheckFilterLengthLimit";
        public Setting<bool> CheckFilterLengthLimit
        {
            get { return GetSetting<bool>(CheckFilterLengthLimit_Setting); }
        }

        private const string CheckAllContexts_Setting = "CheckAllContexts";
        public Setting<bool> CheckAllContexts
        {
            get { return GetSetting<bool>(CheckAllContexts_Setting); }
        }

        /// <summary>
        /// Severities are stored as int and not as QACheckerSeverity. The defaults in
        /// GetDefaultValue are therefore cast to int, and readers must cast back to the enum.
        /// </summary>
        private const string SeverityCheckUntranslated_Setting = "SeverityCheckUntranslated";
        public Setting<int> SeverityCheckUntranslated
        {
            get { return GetSetting<int>(SeverityCheckUntranslated_Setting); }
        }

        private const string SeverityCheckIdenticalSegments_Setting = "SeverityCheckIdenticalSegments";
        public Setting<int> SeverityCheckIdenticalSegments
        {
            get { return GetSetting<int>(SeverityCheckIdenticalSegments_Setting); }
        }

        /// <summary>
        /// For example, reading this setting with no other value gives the id
        /// "SeverityReportAllNonExcluded". That id matches its case in GetDefaultValue, which
        /// returns (int)QACheckerSeverity.Information.
        /// </summary>
        private const string SeverityReportAllNonExcluded_Setting = "SeverityReportAllNonExcluded";
        public Setting<int> SeverityReportAllNonExcluded
        {
            get { return GetSetting<int>(SeverityReportAllNonExcluded_Setting); }
        }

        private const string SeverityCheckTargetShorter_Setting = "SeverityCheckTargetShorter";
        public Setting<int> SeverityCheckTargetShorter
        {
            get { return GetSetting<int>(SeverityCheckTargetShorter_Setting); }
        }

        private const string SeverityCheckTargetLonger_Setting = "SeverityCheckTargetLonger";
        public Setting<int> SeverityCheckTargetLonger
        {
            get { return GetSetting<int>(SeverityCheckTargetLonger_Setting); }
        }

        private const string SeverityLengthLimitation_Setting = "SeverityLengthLimitation";
        public Setting<int> SeverityLengthLimitation
        {
            get { return GetSetting<int>(SeverityLengthLimitation_Setting); }
        }

        private const string SeverityForbiddenChars_Setting = "SeverityForbiddenChars";
        public Setting<int> SeverityForbiddenChars
        {
            get { return GetSetting<int>(SeverityForbiddenChars_Setting); }
        }

        private const string SeverityCheckWordList_Setting = "SeverityCheckWordList";
        public Setting<int> SeverityCheckWordList
        {
            get { return GetSetting<int>(SeverityCheckWordList_Setting); }
        }

        private const string SeverityCheckTradeMarks_Setting = "SeverityCheckTradeMarks";
        public Setting<int> SeverityCheckTradeMarks
        {
            get { return GetSetting<int>(SeverityCheckTradeMarks_Setting); }
        }

        private const string SeverityCheckInconsistencies_Setting = "SeverityCheckInconsistencies";
        public Setting<int> SeverityCheckInconsistencies
        {
            get { return GetSetting<int>(SeverityCheckInconsistencies_Setting); }
        }

        private const string SeverityCheckRepeatedWord_Setting = "SeverityCheckRepeatedWord";
        public Setting<int> SeverityCheckRepeatedWord
        {
            get { return GetSetting<int>(SeverityCheckRepeatedWord_Setting); }
        }

        /// <summary>
        /// Defaults to Error. It is a single severity with no separate counterpart for the
        /// UneditedNotConfirmed flag.
        /// </summary>
        private const string SeverityUneditedConfirmed_Setting = "SeverityUneditedConfirmed";
        public Setting<int> SeverityUneditedConfirmed
        {
            get { return GetSetting<int>(SeverityUneditedConfirmed_Setting); }
        }

        private const string SeverityCheckPunctuationDiff_Setting = "SeverityCheckPunctuationDiff";
        public Setting<int> SeverityCheckPunctuationDiff
        {
            get { return GetSetting<int>(SeverityCheckPunctuationDiff_Setting); }
        }

        private const string SeverityCheckSpanishPunc_Setting = "SeverityCheckSpanishPunc";
        public Setting<int> SeverityCheckSpanishPunc
        {
            get { return GetSetting<int>(SeverityCheckSpanishPunc_Setting); }
        }

        private const string SeverityCheckPunctuationSpace_Setting = "SeverityCheckPunctuationSpace";
        public Setting<int> SeverityCheckPunctuationSpace
        {
            get { return GetSetting<int>(SeverityCheckPunctuationSpace_Setting); }
        }

        private const string SeverityCheckMultipleSpace_Setting = "SeverityCheckMultipleSpace";
        public Setting<int> SeverityCheckMultipleSpace
        {
            get { return GetSetting<int>(SeverityCheckMultipleSpace_Setting); }
        }

        private const string SeverityCheckMultipleDot_Setting = "SeverityCheckMultipleDot";
        public Setting<int> SeverityCheckMultipleDot
        {
            get { return GetSetting<int>(SeverityCheckMultipleDot_Setting); }
        }

        private const string SeverityCheckExtraEndSpace_Setting = "SeverityCheckExtraEndSpace";
        /// <summary>
        /// The property name SeverityChecExtraEndSpace and its constant name differ, but only the
        /// constant's string "SeverityCheckExtraEndSpace" is used as the key. Renaming the property
        /// alone would not change which setting it reads.
        /// </summary>
        public Setting<int> SeverityChecExtraEndSpace
        {
            get { return GetSetting<int>(SeverityCheckExtraEndSpace_Setting); }
        }

        private const string SeverityCheckInitialCaps_Setting = "SeverityCheckInitialCaps";
        public Setting<int> SeverityCheckInitialCaps
        {
            get { return GetSetting<int>(SeverityCheckInitialCaps_Setting); }
        }

        private const string SeverityCheckGlobalCaps_Setting = "SeverityCheckGlobalCaps";
        public Setting<int> SeverityCheckGlobalCaps
        {
            get { return GetSetting<int>(SeverityCheckGlobalCaps_Setting); }
        }

        private const string SeverityCheckBrackets_Setting = "SeverityCheckBrackets";
        public Setting<int> SeverityCheckBrackets
        {
            get { return GetSetting<int>(SeverityCheckBrackets_Setting); }
        }

        private const string SeverityCheckNumbers_Setting = "SeverityCheckNumbers";
        public Setting<int> SeverityCheckNumbers
        {
            get { return GetSetting<int>(SeverityCheckNumbers_Setting); }
        }

        private const string SeverityCheckTimes_Setting = "SeverityCheckTimes";
        public Setting<int> SeverityCheckTimes
        {
            get { return GetSetting<int>(SeverityCheckTimes_Setting); }
        }

        private const string SeverityCheckDates_Setting = "SeverityCheckDates";
        public Setting<int> SeverityCheckDates
        {
            get { return GetSetting<int>(SeverityCheckDates_Setting); }
        }

        private const string SeverityRegEx_Setting = "SeverityRegEx";
        public Setting<int> SeverityRegEx
        {
            get { return GetSetting<int>(SeverityRegEx_Setting); }
        }

        /// <summary>
        /// Defaults to true. Its id string "ResetRulesFist" is the key, so any existing data using
        /// that spelling is tied to it.
        /// </summary>
        private const string ResetRulesFist_Setting = "ResetRulesFist";
        public Setting<bool> ResetRulesFist
        {
            get { return GetSetting<bool>(ResetRulesFist_Setting); }
        }

        /// <summary>
        /// Supplies the default for a setting id by matching it against the constants above. Each
        /// id declared in this class, plus "Enabled", has its own case. Anything else, for example
        /// an id added only in the base group, falls through to base.GetDefaultValue.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            // The switch compares strings exactly and is case-sensitive, so "checknumbers" would
            // not match CheckNumbers_Setting. The compiler rejects two cases with the same
            // constant value, which keeps the ids distinct.
            switch (settingId)
            {
                // Each returned value is boxed as object. Its runtime type has to match the T that
                // the property passes to GetSetting: bool here, int for counts and severities,
                // decimal for UneditedConfirmedLevel, and List types for the collections.
                case CheckUntranslatedSegments_Setting:                  { return true; }
                case CheckIdenticalSegments_Setting:                     { return false; }
                case IdenticalSegmentsIgnoreTags_Setting:                { return false; }
                case IdenticalSegmentsIgnoreCase_Setting:                { return false; }
                case CheckTargetShorter_Setting:                         { return false; }
                case ShorterByValue_Setting:                             { return 50; }
                case CheckTargetLonger_Setting:                          { return false; }
                case LongerByValue_Setting:                              { return 50; }
                case MinimalWordCountValue_Setting:                      { return 2; }
                case DiffUnitWord_Setting:                               { return false; }
                case CheckForbiddenChar_Setting:                         { return false; }
                // An empty string rather than null.
                case ForbiddenCharsValue_Setting:                        { return ""; }
                case ExcludePerfectMatchSegments_Setting:                { return true; }
                case ExcludeExactMatches_Setting:                        { return false; }
                case ExcludeFuzzyMatches_Setting:                        { return false; }
                // Note that 99 here is a boxed int for Setting<int>, while the similar-looking 99M
                // further down is a decimal.
                case ExcludeFuzzyMatchValue_Setting:                     { return 99; }
                case ExcludeNewTrans_Setting:                            { return false; }
                case ExcludeRepetition_Setting:                          { return false; }
                case ExcludeConfirmed_Setting:                           { return false; }
                case ExcludeLocked_Setting:                              { return true; }
                case ExcludeIdentical_Setting:                           { return false; }
                case ElementContextExclusion_Setting:                    { return false; }
                // New lists are created on each call, so changing a list obtained as a default
                // does not alter the default handed out later.
                case ElementContextExclusionValue_Setting:               { return new List<string>(); }
                case ExclusionStringValue_Setting:                       { return new List<string>(); }
                case ExclusionStringUntranslated_Setting:                { return false; }
                case ExclusionStringIdentical_Setting:                   { return false; }
                case ExclusionStringIgnoreCase_Setting:                  { return false; }
                case ExclusionStringRegEx_Setting:                       { return false; }
                case ReportAllNonExcluded_Setting:                       { return false; }
                case CheckPunctuationDifferences_Setting:                { return false; }
                case CheckSpanishPunctuation_Setting:                    { return false; }
                case CheckPunctuationSpace_Setting:                      { return false; }
                // The string ":!?;" stays as one value.
                case PunctuationSpaceCharsValue_Setting:                 { return ":!?;"; }
                case PunctuationSpacesFrench_Setting:                    { return false; }
                case CheckMultipleSpaces_Setting:                        { return false; }
                case CheckMultipleDots_Setting:                          { return false; }
                case Ignore3Dots_Setting:                                { return false; }
                case ExtraEndSpace_Setting:                              { return false; }
                case CheckInitialCaps_Setting:                           { return false; }
                case CheckGlobalCaps_Setting:                            { return false; }
                case CheckBrackets_Setting:                              { return false; }
                // Numbers, Dates and Times appear here in a different order from their properties.
                // A switch over constant strings does not depend on case order.
                case CheckNumbers_Setting:                              { return false; }
                case CheckDates_Setting:                                 { return false; }
                case CheckTimes_Setting:                                 { return false; }
                case CheckRegEx_Setting:                                 { return false; }
                case RegExRules_Setting:                                 { return new List<RegExRule>(); }
                case CheckInconsistencies_Setting:                       { return false; }
                case InconsistenciesIgnoreCase_Setting:                  { return false; }
                case InconsistenciesIgnoreTags_Setting:                  { return false; }
                case CheckRepeatedWords_Setting:                         { return false; }
                case RepeatedWordsIgnoreCase_Setting:                    { return false; }
                case RepeatedWordsNumbers_Setting:                       { return false; }
                case UneditedSegments_Setting:                           { return false; }
                case UneditedSegmentsSelectedFuzzyOnly_Setting:          { return false; }
                // Written as 99M so that the boxed object is a decimal; a plain 99 would box an
                // int and not match Setting<decimal>.
                case UneditedConfirmedLevel_Setting:                     { return 99M; }
                case UneditedConfirmed_Setting:                          { return true; }
                case UneditedNotConfirmed_Setting:                       { return false; }
                case CheckWordList_Setting:                              { return false; }
                case WordListIgnoreCase_Setting:                         { return false; }
                case WordListWholeWord_Setting:                          { return false; }
                // Uses the same fully qualified List<WrongWordDef> type as the property, so the
                // default has the exact generic type requested.
                case WrongWordPairs_Setting:                             { return new List<Garletor.FileTypeSupport.Filters.Verifiers.QAChecker.WrongWordDef>(); }
                case CheckTrademarks_Setting:                            { return false; }
                // Six entries in total: the three symbol characters and their ASCII spellings in
                // parentheses.
                case TrademarksSymbols_Setting:                          { return new List<string> { "®", "©", "™", "(c)", "(r)", "(tm)" }; }
                case CheckLengthLimitation_Setting:                      { return true; }
                case CheckAbsoluteLength_Setting:                        { return false; }
                case AbsoluteCharCountValue_Setting:                     { return 50; }
                case AbsoluteLengthElements_Setting:                     { return new List<string>(); }
                case CheckFilterLengthLimit_Setting:                     { return true; }
                case CheckAllContexts_Setting:                           { return true; }
                // Each severity case casts the enum to int. Across these cases, seven default to
                // Warning, four to Information, and the rest to Error.
                case SeverityCheckUntranslated_Setting:                  { return (int)QACheckerSeverity.Warning; }
                case SeverityCheckIdenticalSegments_Setting:             { return (int)QACheckerSeverity.Error; }
                // Information is used only here, for the target-longer check, and for the
                // multiple-space and multiple-dot checks.
                case SeverityReportAllNonExcluded_Setting:               { return (int)QACheckerSeverity.Information; }
                case SeverityCheckTargetShorter_Setting:                 { return (int)QACheckerSeverity.Error; }
                case SeverityCheckTargetLonger_Setting:                  { return (int)QACheckerSeverity.Information; }
                case SeverityLengthLimitation_Setting:                   { return (int)QACheckerSeverity.Warning; }
                case SeverityForbiddenChars_Setting:                     { return (int)QACheckerSeverity.Warning; }
                case SeverityCheckWordList_Setting:                      { return (int)QACheckerSeverity.Error; }
                case SeverityCheckTradeMarks_Setting:                    { return (int)QACheckerSeverity.Warning; }
                case SeverityCheckInconsistencies_Setting:               { return (int)QACheckerSeverity.Error; }
                case SeverityCheckRepeatedWord_Setting:                  { return (int)QACheckerSeverity.Error; }
                case SeverityUneditedConfirmed_Setting:                  { return (int)QACheckerSeverity.Error; }
                case SeverityCheckPunctuationDiff_Setting:               { return (int)QACheckerSeverity.Error; }
                case SeverityCheckSpanishPunc_Setting:                   { return (int)QACheckerSeverity.Error; }
                case SeverityCheckPunctuationSpace_Setting:              { return (int)QACheckerSeverity.Error; }
                case SeverityCheckMultipleSpace_Setting:                 { return (int)QACheckerSeverity.Information; }
                case SeverityCheckMultipleDot_Setting:                   { return (int)QACheckerSeverity.Information; }
                case SeverityCheckExtraEndSpace_Setting:                 { return (int)QACheckerSeverity.Error; }
                case SeverityCheckInitialCaps_Setting:                   { return (int)QACheckerSeverity.Error; }
                case SeverityCheckGlobalCaps_Setting:                    { return (int)QACheckerSeverity.Error; }
                case SeverityCheckBrackets_Setting:                      { return (int)QACheckerSeverity.Error; }
                // Numbers, Times and Dates share the Warning default, the same level as the
                // untranslated, length, forbidden-character and trademark severities.
                case SeverityCheckNumbers_Setting:                       { return (int)QACheckerSeverity.Warning; }
                case SeverityCheckTimes_Setting:                         { return (int)QACheckerSeverity.Warning; }
                case SeverityCheckDates_Setting:                         { return (int)QACheckerSeverity.Warning; }
                case SeverityRegEx_Setting:                              { return (int)QACheckerSeverity.Error; }
                case ResetRulesFist_Setting:                             { return true; }
                // "Enabled" is written as a literal rather than a constant. This case and the
                // Enabled property must spell it identically, or the property would get the base
                // default instead of true.
                case "Enabled": { return true; }
                // Ids that match no case here go to the base group's own GetDefaultValue, so this
                // override only extends the base defaults.
                default: return base.GetDefaultValue(settingId);
            }
        }
        /// <summary>
        /// Declared after GetDefaultValue and keyed by the literal "Enabled", which must match the
        /// case above exactly. It defaults to true.
        /// </summary>
        public Setting<bool> Enabled
        {
            get { return GetSetting<bool>("Enabled"); }
        }
        #endregion
    }
}
