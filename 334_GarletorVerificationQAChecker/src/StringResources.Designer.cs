namespace Garletor.Verification.QAChecker {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Verification.QAChecker.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing QA Checker profiles is not available for this project: {0}.
        /// </summary>
        internal static string ImportProfilesSettingsDisabledForLcProjectsMessge {
            get {
                return ResourceManager.GetString("ImportProfilesSettingsDisabledForLcProjectsMessge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description:.
        /// </summary>
        internal static string MessageControl_Description {
            get {
                return ResourceManager.GetString("MessageControl_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message:.
        /// </summary>
        internal static string MessageControl_Message {
            get {
                return ResourceManager.GetString("MessageControl_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source:.
        /// </summary>
        internal static string MessageControl_Source {
            get {
                return ResourceManager.GetString("MessageControl_Source", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replace "{0}" with "{1}".
        /// </summary>
        internal static string MessageControl_Suggestion {
            get {
                return ResourceManager.GetString("MessageControl_Suggestion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Suggestions:.
        /// </summary>
        internal static string MessageControl_Suggestions {
            get {
                return ResourceManager.GetString("MessageControl_Suggestions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target:.
        /// </summary>
        internal static string MessageControl_Target {
            get {
                return ResourceManager.GetString("MessageControl_Target", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source and target hold a different number of brackets..
        /// </summary>
        internal static string Message_Brackets_Description {
            get {
                return ResourceManager.GetString("Message_Brackets_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra closing bracket: {0}.
        /// </summary>
        internal static string Message_ClosingBracketExtra {
            get {
                return ResourceManager.GetString("Message_ClosingBracketExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Closing bracket missing: {0}.
        /// </summary>
        internal static string Message_ClosingBracketMissing {
            get {
                return ResourceManager.GetString("Message_ClosingBracketMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra date in target: {0}.
        /// </summary>
        internal static string Message_DateExtra {
            get {
                return ResourceManager.GetString("Message_DateExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date missing in target: {0}.
        /// </summary>
        internal static string Message_DateMissing {
            get {
                return ResourceManager.GetString("Message_DateMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra space at the end of the target segment.
        /// </summary>
        internal static string Message_ExtraEndSpace {
            get {
                return ResourceManager.GetString("Message_ExtraEndSpace", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment ends with a space the source segment does not have..
        /// </summary>
        internal static string Message_ExtraEndSpace_Description {
            get {
                return ResourceManager.GetString("Message_ExtraEndSpace_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forbidden character: {0}.
        /// </summary>
        internal static string Message_ForbiddenChar {
            get {
                return ResourceManager.GetString("Message_ForbiddenChar", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment holds a character of the forbidden characters list..
        /// </summary>
        internal static string Message_ForbiddenChar_Description {
            get {
                return ResourceManager.GetString("Message_ForbiddenChar_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Capitalisation differs.
        /// </summary>
        internal static string Message_GlobalCaps {
            get {
                return ResourceManager.GetString("Message_GlobalCaps", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One of source and target is written in capitals, the other is not..
        /// </summary>
        internal static string Message_GlobalCaps_Description {
            get {
                return ResourceManager.GetString("Message_GlobalCaps_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source and target are the same.
        /// </summary>
        internal static string Message_IdenticalSegment {
            get {
                return ResourceManager.GetString("Message_IdenticalSegment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment is identical to the source segment..
        /// </summary>
        internal static string Message_IdenticalSegment_Description {
            get {
                return ResourceManager.GetString("Message_IdenticalSegment_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inconsistent translation: the same source is translated as "{0}" elsewhere.
        /// </summary>
        internal static string Message_InconsistentTranslation {
            get {
                return ResourceManager.GetString("Message_InconsistentTranslation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Segments with the same source text have different translations..
        /// </summary>
        internal static string Message_InconsistentTranslation_Description {
            get {
                return ResourceManager.GetString("Message_InconsistentTranslation_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial capitalisation differs.
        /// </summary>
        internal static string Message_InitialCaps {
            get {
                return ResourceManager.GetString("Message_InitialCaps", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The first letter of the target is capitalised differently from that of the source..
        /// </summary>
        internal static string Message_InitialCaps_Description {
            get {
                return ResourceManager.GetString("Message_InitialCaps_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target segment is {0} characters long; the file type allows at most {1}.
        /// </summary>
        internal static string Message_LengthLimitationContextLong {
            get {
                return ResourceManager.GetString("Message_LengthLimitationContextLong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target segment is {0} characters long; the file type asks for at least {1}.
        /// </summary>
        internal static string Message_LengthLimitationContextShort {
            get {
                return ResourceManager.GetString("Message_LengthLimitationContextShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target segment is {0} characters long; at most {1} are allowed.
        /// </summary>
        internal static string Message_LengthLimitationFixed {
            get {
                return ResourceManager.GetString("Message_LengthLimitationFixed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment is outside the length limits..
        /// </summary>
        internal static string Message_LengthLimitation_Description {
            get {
                return ResourceManager.GetString("Message_LengthLimitation_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra measurement in target: {0}.
        /// </summary>
        internal static string Message_MeasurementExtra {
            get {
                return ResourceManager.GetString("Message_MeasurementExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measurement missing in target: {0}.
        /// </summary>
        internal static string Message_MeasurementMissing {
            get {
                return ResourceManager.GetString("Message_MeasurementMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multiple dots.
        /// </summary>
        internal static string Message_MultipleDots {
            get {
                return ResourceManager.GetString("Message_MultipleDots", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment holds several dots in a row..
        /// </summary>
        internal static string Message_MultipleDots_Description {
            get {
                return ResourceManager.GetString("Message_MultipleDots_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multiple spaces.
        /// </summary>
        internal static string Message_MultipleSpaces {
            get {
                return ResourceManager.GetString("Message_MultipleSpaces", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment holds several spaces in a row..
        /// </summary>
        internal static string Message_MultipleSpaces_Description {
            get {
                return ResourceManager.GetString("Message_MultipleSpaces_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra number in target: {0}.
        /// </summary>
        internal static string Message_NumberExtra {
            get {
                return ResourceManager.GetString("Message_NumberExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number missing in target: {0}.
        /// </summary>
        internal static string Message_NumberMissing {
            get {
                return ResourceManager.GetString("Message_NumberMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra opening bracket: {0}.
        /// </summary>
        internal static string Message_OpeningBracketExtra {
            get {
                return ResourceManager.GetString("Message_OpeningBracketExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening bracket missing: {0}.
        /// </summary>
        internal static string Message_OpeningBracketMissing {
            get {
                return ResourceManager.GetString("Message_OpeningBracketMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Punctuation differs: source ends with "{0}", target with "{1}".
        /// </summary>
        internal static string Message_PunctuationDifferences {
            get {
                return ResourceManager.GetString("Message_PunctuationDifferences", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The end punctuation of the target differs from that of the source..
        /// </summary>
        internal static string Message_PunctuationDifferences_Description {
            get {
                return ResourceManager.GetString("Message_PunctuationDifferences_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Space before punctuation mark: {0}.
        /// </summary>
        internal static string Message_PunctuationSpace {
            get {
                return ResourceManager.GetString("Message_PunctuationSpace", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is a space before a punctuation mark that takes none..
        /// </summary>
        internal static string Message_PunctuationSpace_Description {
            get {
                return ResourceManager.GetString("Message_PunctuationSpace_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No space before punctuation mark: {0}.
        /// </summary>
        internal static string Message_PunctuationSpace_French {
            get {
                return ResourceManager.GetString("Message_PunctuationSpace_French", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to French punctuation takes a space before this mark..
        /// </summary>
        internal static string Message_PunctuationSpace_French_Description {
            get {
                return ResourceManager.GetString("Message_PunctuationSpace_French_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regular expression rule: {0}.
        /// </summary>
        internal static string Message_RegEx {
            get {
                return ResourceManager.GetString("Message_RegEx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regular expression rule {0}: "{1}" not found in target.
        /// </summary>
        internal static string Message_RegExGrouped {
            get {
                return ResourceManager.GetString("Message_RegExGrouped", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repeated word in target: {0}.
        /// </summary>
        internal static string Message_RepeatedWord {
            get {
                return ResourceManager.GetString("Message_RepeatedWord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The same word stands twice in a row in the target segment..
        /// </summary>
        internal static string Message_RepeatedWord_Description {
            get {
                return ResourceManager.GetString("Message_RepeatedWord_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Segment not excluded.
        /// </summary>
        internal static string Message_ReportAllNonExcluded {
            get {
                return ResourceManager.GetString("Message_ReportAllNonExcluded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The segment is not excluded by the exclusion settings..
        /// </summary>
        internal static string Message_ReportAllNonExcluded_Description {
            get {
                return ResourceManager.GetString("Message_ReportAllNonExcluded_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target segment is more than {0}% longer than the source.
        /// </summary>
        internal static string Message_SegmentLonger {
            get {
                return ResourceManager.GetString("Message_SegmentLonger", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment is much longer than the source segment..
        /// </summary>
        internal static string Message_SegmentLonger_Description {
            get {
                return ResourceManager.GetString("Message_SegmentLonger_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target segment is more than {0}% shorter than the source.
        /// </summary>
        internal static string Message_SegmentShorter {
            get {
                return ResourceManager.GetString("Message_SegmentShorter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment is much shorter than the source segment..
        /// </summary>
        internal static string Message_SegmentShorter_Description {
            get {
                return ResourceManager.GetString("Message_SegmentShorter_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening mark missing: {0}.
        /// </summary>
        internal static string Message_SpanishPunctuation {
            get {
                return ResourceManager.GetString("Message_SpanishPunctuation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A Spanish question or exclamation has no opening mark..
        /// </summary>
        internal static string Message_SpanishPunctuation_Description {
            get {
                return ResourceManager.GetString("Message_SpanishPunctuation_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra time in target: {0}.
        /// </summary>
        internal static string Message_TimeExtra {
            get {
                return ResourceManager.GetString("Message_TimeExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time missing in target: {0}.
        /// </summary>
        internal static string Message_TimeMissing {
            get {
                return ResourceManager.GetString("Message_TimeMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra trademark symbol: {0}.
        /// </summary>
        internal static string Message_TradeMarkExtra {
            get {
                return ResourceManager.GetString("Message_TradeMarkExtra", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment has a trademark symbol the source segment does not have..
        /// </summary>
        internal static string Message_TradeMarkExtra_Description {
            get {
                return ResourceManager.GetString("Message_TradeMarkExtra_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trademark symbol missing: {0}.
        /// </summary>
        internal static string Message_TradeMarkMissing {
            get {
                return ResourceManager.GetString("Message_TradeMarkMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment lacks a trademark symbol of the source segment..
        /// </summary>
        internal static string Message_TradeMarkMissing_Description {
            get {
                return ResourceManager.GetString("Message_TradeMarkMissing_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unedited {0}% match.
        /// </summary>
        internal static string Message_UneditedMatch {
            get {
                return ResourceManager.GetString("Message_UneditedMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The translation is still what the match put there..
        /// </summary>
        internal static string Message_UneditedMatch_Description {
            get {
                return ResourceManager.GetString("Message_UneditedMatch_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Segment not translated.
        /// </summary>
        internal static string Message_Untranslated {
            get {
                return ResourceManager.GetString("Message_Untranslated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment is empty..
        /// </summary>
        internal static string Message_Untranslated_Description {
            get {
                return ResourceManager.GetString("Message_Untranslated_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong word: {0} (use {1}).
        /// </summary>
        internal static string Message_WordList {
            get {
                return ResourceManager.GetString("Message_WordList", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The target segment holds a word of the word list..
        /// </summary>
        internal static string Message_WordList_Description {
            get {
                return ResourceManager.GetString("Message_WordList_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checks segments, punctuation, numbers, word lists, trademarks, regular expressions and lengths of translations.
        /// </summary>
        internal static string QAChecker_Description {
            get {
                return ResourceManager.GetString("QAChecker_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QA Checker 3.0.
        /// </summary>
        internal static string QAChecker_Name {
            get {
                return ResourceManager.GetString("QAChecker_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export QA Checker profile.
        /// </summary>
        internal static string QAChecker_Profiles_ExportFileDialogTitle {
            get {
                return ResourceManager.GetString("QAChecker_Profiles_ExportFileDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QA Checker profiles (*.sdlqasettings)|*.sdlqasettings|All files (*.*)|*.*.
        /// </summary>
        internal static string QAChecker_Profiles_FileDialogFilter {
            get {
                return ResourceManager.GetString("QAChecker_Profiles_FileDialogFilter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import QA Checker profile.
        /// </summary>
        internal static string QAChecker_Profiles_ImportFileDialogTitle {
            get {
                return ResourceManager.GetString("QAChecker_Profiles_ImportFileDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checks for untranslated, identical, shorter or longer segments and forbidden characters.
        /// </summary>
        internal static string SegmentVerificationPage_Description {
            get {
                return ResourceManager.GetString("SegmentVerificationPage_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Segments Verification.
        /// </summary>
        internal static string SegmentVerificationPage_Name {
            get {
                return ResourceManager.GetString("SegmentVerificationPage_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type a new word here.
        /// </summary>
        internal static string TextWatermark {
            get {
                return ResourceManager.GetString("TextWatermark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QA Checker.
        /// </summary>
        internal static string ToolTipTitle {
            get {
                return ResourceManager.GetString("ToolTipTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This wrong form is already in the list..
        /// </summary>
        internal static string Validation_DuplicateWrongFormsNotAllowed {
            get {
                return ResourceManager.GetString("Validation_DuplicateWrongFormsNotAllowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The word cannot hold spaces..
        /// </summary>
        internal static string Validation_WhitespaceNotPermitted {
            get {
                return ResourceManager.GetString("Validation_WhitespaceNotPermitted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The word cannot be empty..
        /// </summary>
        internal static string Validation_WordCannotBeEmpty {
            get {
                return ResourceManager.GetString("Validation_WordCannotBeEmpty", resourceCulture);
            }
        }
    }
}
