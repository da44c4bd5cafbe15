/*
 * For each configured symbol, counts its non-overlapping ordinal occurrences in the plain source
 * and target. Each symbol whose counts differ gives one finding. Null and empty symbols are
 * skipped, and a null symbol list is treated as empty.
 */
using System;
using System.Linq;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Reports a trademark symbol a target holds less often (missing) or more often (extra) than its source.
    /// </summary>
    internal class ProcessorTrademarks : IQAProcessor
    {
        private const string MissingKey = "TradeMarkMissing";
        private const string ExtraKey = "TradeMarkExtra";

        private readonly TrademarkSettings _settings;

        public ProcessorTrademarks(TrademarkSettings trademarkSettings)
        {
            _settings = trademarkSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            var source = currentPair.SourceText.PlainText;
            var target = currentPair.TargetText.PlainText;
            foreach (var symbol in (_settings.TrademarksSymbols ?? new FileTypeSupport.Framework.Core.Settings.ObservableList<string>()).Where(s => !string.IsNullOrEmpty(s)))
            {
                var sourceCount = Count(source, symbol);
                var targetCount = Count(target, symbol);
                // A missing symbol spans the whole target, since no single position is missing. An
                // extra one marks its last occurrence with the symbol's length, so source "X™"
                // against target "X™ Y™" marks index 4 with length 1.
                if (sourceCount > targetCount)
                {
                    currentPair.ReportTarget(this, _settings.CheckTradeMarksSeverity, string.Format(StringResources.Message_TradeMarkMissing, symbol),
                        MissingKey, StringResources.Message_TradeMarkMissing_Description, 0, target.Length);
                }
                else if (targetCount > sourceCount)
                {
                    currentPair.ReportTarget(this, _settings.CheckTradeMarksSeverity, string.Format(StringResources.Message_TradeMarkExtra, symbol),
                        ExtraKey, StringResources.Message_TradeMarkExtra_Description, target.LastIndexOf(symbol, StringComparison.Ordinal), symbol.Length);
                }
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            switch (messageKey)
            {
                case MissingKey:
                    return QAMessageTypes.TradeMarkMissing;
                case ExtraKey:
                    return QAMessageTypes.TradeMarkExtra;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        /// <summary>
        /// Counts non-overlapping matches by resuming the search after each one found, so "aa" in
        /// "aaa" counts 1. Callers pass only non-empty symbols, because an empty one would be found
        /// at the same index forever.
        /// </summary>
        private static int Count(string text, string symbol)
        {
            var count = 0;
            var index = text.IndexOf(symbol, StringComparison.Ordinal);
            while (index >= 0)
            {
                count++;
                index = text.IndexOf(symbol, index + symbol.Length, StringComparison.Ordinal);
            }
            return count;
        }
    }
}
