/*
 * The plug-in handles verification messages whose extended data is a QaCheckerCustomMessageData
 * and builds a CustomMessageControl for each one from the message and its source and target
 * segments. QaCheckerCustomMessageData carries a message type, a detailed description, optional
 * plain source and target text, and a list of suggested changes as string pairs. Its three
 * constructors differ in which of these they fill. QAMessageTypes holds string constants that name
 * the kinds of findings. CreateMessageControl calls SupportsMessage before anything else, so
 * unsupported data causes an exception and no control is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;

namespace Garletor.Verification.QAChecker.MessagesUI
{
    /// <summary>
    /// Custom message control plug-ins are plug-ins that are able to create a visualization of a verification 
    /// message, and add it to an Editor View part. By doing this via plug-ins, the vizualization is available in 
    /// all editors in Studio and WorldServer, e.g. Xliff Editor, Generic Editor, WS Side-by-side editor etc.
    /// </summary>
    [MessageControlPlugIn()]
    public class CustomMessageControlPlugIn : IMessageControlPlugIn
    {
        /// <summary>
        /// If the custom message control supports the message event arguments
        /// the custom message data is contained in.
        /// </summary>
        /// <param name="messageEventArgs"></param>
        /// <returns></returns>
        public bool SupportsMessage(MessageEventArgs messageEventArgs)
        {
            // Returns true only when ExtendedData is a QaCheckerCustomMessageData or a type
            // derived from it. Null or any other data gives false, and a null messageEventArgs
            // throws before the test.
            return
                (messageEventArgs.ExtendedData != null &&
                  (messageEventArgs.ExtendedData as QaCheckerCustomMessageData) != null);
        }

        /// <summary>
        /// Called to create the message control
        /// </summary>
        /// <param name="messageControlContainer"></param>
        /// <param name="messageEventArgs"></param>
        /// <param name="bilingualDocument"></param>
        /// <param name="sourceSegment"></param>
        /// <param name="targetSegment"></param>
        /// <returns></returns>
        public UserControl CreateMessageControl(
            IMessageControlContainer messageControlContainer, MessageEventArgs messageEventArgs,
            DesktopEditor.EditorApi.IBilingualDocument bilingualDocument,
            FileTypeSupport.Framework.BilingualApi.ISegment sourceSegment,
            FileTypeSupport.Framework.BilingualApi.ISegment targetSegment)
        {
            // The support test is repeated here so the control is never given data it cannot read.
            // Unsupported arguments throw an ArgumentException that names the parameter.
            if (!SupportsMessage(messageEventArgs))
            {
                throw new ArgumentException("messageEventArgs is not supported by this message control plug-in", "messageEventArgs");
            }

            // The plug-in keeps no state, so each call returns a new control built from the
            // message and both segments.
            return new CustomMessageControl(messageEventArgs, bilingualDocument, sourceSegment, targetSegment);
        }
    }

    /// <summary>
    /// Message args extended with data to bind to the message control at runtime
    /// </summary>
    public class QaCheckerCustomMessageData : ExtendedMessageEventData, IVerificationCustomMessageData
    {
        /// <summary>
        /// Each pair is one suggested change. The four-argument constructor never sets this
        /// property, so it is null there, and readers must allow for that.
        /// </summary>
        public List<KeyValuePair<string, string>> SuggestedChanges { get; set; }

        public string TargetSegmentPlainText { get; set; }
        public string SourceSegmentPlainText { get; set; }

        /// <summary>
        /// The private setter means the description is fixed once a constructor has run.
        /// </summary>
        public string DetailedDescription { get; private set; }

        /// <summary>
        /// Fills both plain texts but leaves SuggestedChanges null until a caller assigns it.
        /// </summary>
        public QaCheckerCustomMessageData(string messageType, string detailedDescription, string sourceSegmentPlainText, string targetSegmentPlainText)
        {
            // MessageType comes from ExtendedMessageEventData and is set by every constructor.
            MessageType = messageType;
            DetailedDescription = detailedDescription;
            SourceSegmentPlainText = sourceSegmentPlainText;
            TargetSegmentPlainText = targetSegmentPlainText;
        }

        /// <summary>
        /// Starts with an empty, non-null suggestion list and null source and target text, so
        /// suggestions can be added later.
        /// </summary>
        public QaCheckerCustomMessageData(string messageType, string detailedDescription)
        {
            SuggestedChanges = new List<KeyValuePair<string, string>>();
            MessageType = messageType;
            DetailedDescription = detailedDescription;
        }
        // Individual suggestion
        public QaCheckerCustomMessageData(string messageType, string detailedDescription, KeyValuePair<string, string> qaSuggestion, string sourceSegmentPlainText = null, string targetSegmentPlainText = null)
        {
            MessageType = messageType;
            DetailedDescription = detailedDescription;
            SourceSegmentPlainText = sourceSegmentPlainText;
            TargetSegmentPlainText = targetSegmentPlainText;
            // Wraps the single suggestion in a new one-element list, so SuggestedChanges.Count is
            // 1. The optional texts default to null when omitted.
            SuggestedChanges = new List<KeyValuePair<string, string>>() { qaSuggestion };
        }
    }

    /// <summary>
    /// Internal constants whose values serve as message type strings. Each value is the constant
    /// name written as a string, so one name can be searched for across checks.
    /// </summary>
    class QAMessageTypes
    {
        // CustomCheck settings messages
        public const string WordList = "WordListCheck";

        // AllowList settings messages
        public const string ReportAllNonExcluded = "ReportAllNonExcluded";

        // Consistency messages
        public const string InconsistentTranslation = "InconsistentTranslation";

        // Trademark checks
        public const string TradeMarkMissing = "TradeMarkMissing";
        public const string TradeMarkExtra = "TradeMarkExtra";

        // Identity checks
        public const string IdenticalSegment = "IdenticalSegment";


        // Inconsistency checks
        public const string SegmentShorter = "SegmentShorter";
        public const string SegmentLonger = "SegmentLonger";
        public const string ForbiddenChar = "ForbiddenChar";
        public const string DuplicatedWord = "DuplicatedWord";
        public const string UneditedMatch = "UneditedMatch";

        /// <summary>
        /// The spelling in these values is part of the string, so any code comparing against it
        /// must use the same text.
        /// </summary>
        public const string LenghtLimitationFixed = "LenghtLimitationFixed";
        public const string LenghtLimitationContextLong = "LenghtLimitationContextLong";
        public const string LenghtLimitationContextShort = "LenghtLimitationContextShort";

        // Missing Unlocalized
        public const string NumberMissing_Unlocalized = "NumberMissing_Unlocalized";
        public const string TimeMissing_Unlocalized = "TimeMissing_Unlocalized";
        public const string DateMissing_Unlocalized = "DateMissing_Unlocalized";
        public const string MeasurementMissing_Unlocalized = "MeasurementMissing_Unlocalized";
        public const string CurrencyMissing_Unlocalized = "MeasurementMissing_Unlocalized";

        // Extra Unlocalized
        public const string NumberExtra = "NumberExtra";
        public const string TimeExtra = "TimeExtra";
        public const string DateExtra = "DateExtra";
        public const string MeasurementExtra = "MeasurementExtra";
        public const string CurrencyExtra = "CurrencyExtra";

        // RegEx
        public const string RegExReportGroupedBoth = "RegExReportGroupedBoth";
        public const string RegExReportGroupedTargetOnly = "RegExReportGroupedTargetOnly";
        public const string RegExReportTargetOnly = "RegExReportTargetOnly";
        public const string RegExReportSourceOnly = "RegExReportSourceOnly";
        public const string RegExReport = "RegExReport";

        // Punctuation
        public const string PunctuationDifferences = "PunctuationDifferences";
        public const string SpanishPunctuation = "SpanishPunctuation";
        public const string PunctuationSpace = "PunctuationSpace";
        public const string PunctuationSpace_French = "PunctuationSpace_French";
        public const string MultipleSpaces = "MultipleSpaces";
        public const string MultipleDots = "MultipleDots";
        public const string ExtraEndSpace = "ExtraEndSpace";

        // Capitalization
        public const string InitialCaps = "InitialCaps";
        public const string GlobalCaps = "GlobalCaps";

        // Brackets
        public const string OpeningBracketMissing = "OpeningBracketMissing";
        public const string OpeningBracketExtra = "OpeningBracketExtra";
        public const string ClosingBracketMissing = "ClosingBracketMissing";
        public const string ClosingBracketExtra = "ClosingBracketExtra";
    }
}
