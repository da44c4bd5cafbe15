/*
 * For each configured rule, runs the rule's source pattern on the plain source and its target
 * pattern on the plain target, then lets the rule's condition decide what to report. A rule with a
 * null pattern gets a null match list. Each condition treats a null list either as having no
 * matches or as a reason to skip the rule. Findings go to the source or the target through the
 * pair's report methods, with the shared severity and one of the private keys.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.RegEx;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Runs the regular expression rules on each pair and reports where a rule's condition holds: both patterns match,
    /// the target's matches and the source's does not (or the other way round), only the source's or the target's
    /// pattern matches, the two match a different number of times, or (grouped) a source match is not found among the
    /// target's matches.
    /// </summary>
    internal class ProcessorRegEx : IQAProcessor
    {
        private const string ReportKey = "RegExReport";
        private const string SourceOnlyKey = "RegExReportSourceOnly";
        private const string TargetOnlyKey = "RegExReportTargetOnly";
        private const string GroupedBothKey = "RegExReportGroupedBoth";
        private const string GroupedTargetOnlyKey = "RegExReportGroupedTargetOnly";

        private readonly RegExSettings _settings;

        public ProcessorRegEx(RegExSettings regExSettings)
        {
            _settings = regExSettings;
        }

        public bool Process(QASegmentPair currentPair)
        {
            // A null rule list is treated as empty, so nothing is checked.
            foreach (var rule in _settings.RegExRules ?? new CustomObservableList<RegExRule>())
            {
                CheckRule(currentPair, rule);
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            switch (messageKey)
            {
                case ReportKey:
                    return QAMessageTypes.RegExReport;
                case SourceOnlyKey:
                    return QAMessageTypes.RegExReportSourceOnly;
                case TargetOnlyKey:
                    return QAMessageTypes.RegExReportTargetOnly;
                case GroupedBothKey:
                    return QAMessageTypes.RegExReportGroupedBoth;
                case GroupedTargetOnlyKey:
                    return QAMessageTypes.RegExReportGroupedTargetOnly;
                default:
                    return GetType().FullName + "," + messageKey;
            }
        }

        private void CheckRule(QASegmentPair currentPair, RegExRule rule)
        {
            var source = currentPair.SourceText.PlainText;
            var target = currentPair.TargetText.PlainText;
            // Both match lists are built in full before the switch, even for conditions that use
            // only one of them.
            var sourceMatches = rule.SourceRX?.Matches(source).Cast<Match>().ToList();
            var targetMatches = rule.TargetRX?.Matches(target).Cast<Match>().ToList();
            // The rule's description fills the message, while the grouped conditions build their
            // own message that also names the matched text.
            var message = string.Format(StringResources.Message_RegEx, rule.Description);
            switch (rule.RuleCondition)
            {
                // Both patterns must match at least once, and the finding marks only the first
                // target match.
                case RegExConditionTypes.TargetAndSource:
                    if (sourceMatches != null && targetMatches != null && sourceMatches.Count > 0 && targetMatches.Count > 0)
                    {
                        ReportTarget(currentPair, message, ReportKey, targetMatches[0]);
                    }
                    break;
                // A null source pattern counts as no source match, so a rule with only a target
                // pattern reports whenever the target matches.
                case RegExConditionTypes.TargetNotSource:
                    if (targetMatches != null && targetMatches.Count > 0 && (sourceMatches == null || sourceMatches.Count == 0))
                    {
                        ReportTarget(currentPair, message, ReportKey, targetMatches[0]);
                    }
                    break;
                case RegExConditionTypes.SourceNotTarget:
                    if (sourceMatches != null && sourceMatches.Count > 0 && (targetMatches == null || targetMatches.Count == 0))
                    {
                        currentPair.ReportSource(this, _settings.RegExSeverity, message, ReportKey, rule.Description, sourceMatches[0].Index, sourceMatches[0].Length);
                    }
                    break;
                // Every source match is reported separately, whatever the target holds.
                case RegExConditionTypes.SourceOnly:
                    foreach (var match in sourceMatches ?? Enumerable.Empty<Match>())
                    {
                        currentPair.ReportSource(this, _settings.RegExSeverity, message, SourceOnlyKey, rule.Description, match.Index, match.Length);
                    }
                    break;
                case RegExConditionTypes.TargetOnly:
                    foreach (var match in targetMatches ?? Enumerable.Empty<Match>())
                    {
                        ReportTarget(currentPair, message, TargetOnlyKey, match);
                    }
                    break;
                // Counts are compared only when both patterns exist. Two source matches against
                // one target match are reported over the whole target, while zero against zero
                // reports nothing.
                case RegExConditionTypes.DifferentCount:
                    if (sourceMatches != null && targetMatches != null && sourceMatches.Count != targetMatches.Count)
                    {
                        currentPair.ReportTarget(this, _settings.RegExSeverity, message, ReportKey, rule.Description, 0, target.Length);
                    }
                    break;
                // A source match is spared when its text occurs anywhere in the target as a
                // substring, not necessarily as a target match, so a source match "12" is spared
                // by the target "123".
                case RegExConditionTypes.GroupedSourceNotTarget:
                    foreach (var match in (sourceMatches ?? Enumerable.Empty<Match>()).Where(match => !target.Contains(match.Value)))
                    {
                        currentPair.ReportSource(this, _settings.RegExSeverity, string.Format(StringResources.Message_RegExGrouped, rule.Description, match.Value),
                            GroupedTargetOnlyKey, rule.Description, match.Index, match.Length);
                    }
                    break;
                // Here a source match is spared only when some target match has exactly the same
                // text, so "12" against the target matches {"123"} is reported.
                case RegExConditionTypes.GroupedTargetAndSource:
                    if (sourceMatches == null || targetMatches == null)
                    {
                        break;
                    }
                    foreach (var match in sourceMatches.Where(match => targetMatches.All(targetMatch => targetMatch.Value != match.Value)))
                    {
                        currentPair.ReportSource(this, _settings.RegExSeverity, string.Format(StringResources.Message_RegExGrouped, rule.Description, match.Value),
                            GroupedBothKey, rule.Description, match.Index, match.Length);
                    }
                    break;
            }
        }

        /// <summary>
        /// Marks the match's span in the target with the rule severity.
        /// </summary>
        private void ReportTarget(QASegmentPair currentPair, string message, string messageKey, Match match)
        {
            currentPair.ReportTarget(this, _settings.RegExSeverity, message, messageKey, message, match.Index, match.Length);
        }
    }
}
