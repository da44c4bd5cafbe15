/*
 * Drives the QA checker as a content processor over hand-built paragraph units and checks its
 * messages, and reads QA settings back through layered settings bundles. In the first test the
 * checker gets the factory, a recording reporter and a bundle with the repeated-word and
 * inconsistency checks on. It then receives file properties, three units and FileComplete, in that
 * order. The second test saves trademark settings in a parent bundle and regular-expression
 * settings in a grandchild built on it, then reads both from the grandchild.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.QAChecker;
using Garletor.Verification.QAChecker.RegEx;
using Garletor.Verification.QAChecker.Settings;
using Xunit;

namespace Verification.Tests
{
    /// <summary>
    /// The QA checker as the framework runs it over a file: a bilingual content processor given the item factory, the
    /// message reporter and the settings bundle, fed paragraph units, that checks when the file is complete.
    /// </summary>
    public class QACheckerTests
    {
        readonly DocumentItemFactory _factory = new DocumentItemFactory();

        /// <summary>
        /// Records each message as the segment id, the level and the text.
        /// </summary>
        class Reporter : IBilingualContentMessageReporter
        {
            public readonly List<string> Messages = new List<string>();

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation)
            {
                // The reported item's parent gives the id if it is a segment; otherwise the id
                // part is empty and the message starts with a space.
                var segment = fromLocation.Location.ItemAtLocation.Parent as ISegment;
                Messages.Add(segment?.Properties.Id.Id + " " + level + ": " + message);
            }

            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(message);
        }

        /// <summary>
        /// Source and target segments share one properties object, so the id and the lock flag
        /// apply to both sides.
        /// </summary>
        IParagraphUnit Unit(int id, string source, string target, bool locked = false)
        {
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var properties = _factory.CreateSegmentPairProperties();
            properties.Id = new SegmentId(id);
            properties.IsLocked = locked;
            var sourceSegment = _factory.CreateSegment(properties);
            sourceSegment.Add(_factory.CreateText(_factory.PropertiesFactory.CreateTextProperties(source)));
            var targetSegment = _factory.CreateSegment(properties);
            targetSegment.Add(_factory.CreateText(_factory.PropertiesFactory.CreateTextProperties(target)));
            unit.Source.Add(sourceSegment);
            unit.Target.Add(targetSegment);
            return unit;
        }

        [Fact]
        public void A_locked_segment_is_left_out_and_a_repeated_source_translated_otherwise_is_reported_when_the_file_is_complete()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var inconsistencies = new InconsistenciesSettings { CheckRepeatedWords = true, CheckInconsistencies = true };
            inconsistencies.SaveToSettingsBundle(bundle);
            var reporter = new Reporter();
            var checker = new QACheckerMain { ItemFactory = _factory, MessageReporter = reporter };
            checker.InitializeSettings(bundle, null);

            checker.SetFileProperties(_factory.CreateFileProperties());
            // Segment 1 repeats es in its target but is locked, and no message for it is expected.
            checker.ProcessParagraphUnit(Unit(1, "Open it.", "Öffne es es.", locked: true));
            checker.ProcessParagraphUnit(Unit(2, "Close it.", "Schließe es."));
            checker.ProcessParagraphUnit(Unit(3, "Close it.", "Mach es es zu."));
            // Nothing is reported while units arrive; the checks report at FileComplete.
            Assert.Empty(reporter.Messages);
            checker.FileComplete();

            // Only segment 3 is reported: it repeats es, and its source matches segment 2's with
            // another translation. Segment 2 gets no message of its own.
            Assert.Equal(new[] { "3 Error: Repeated word in target: es", "3 Error: Inconsistent translation: the same source is translated as \"Schließe es.\" elsewhere" },
                reporter.Messages);
        }

        [Fact]
        public void Settings_equal_to_their_defaults_come_from_the_parent_bundle_and_rules_are_kept_item_by_item()
        {
            var parent = SettingsUtil.CreateSettingsBundle();
            new TrademarkSettings { CheckTrademarks = true }.SaveToSettingsBundle(parent);
            // The child's parent is a bundle whose own parent holds the trademark settings, so
            // that value is found two levels up.
            var child = SettingsUtil.CreateSettingsBundle(SettingsUtil.CreateSettingsBundle(parent));
            var regEx = new RegExSettings { CheckRegEx = true };
            regEx.RegExRules.Add(new RegExRule("No tabs", "", "\\t", RegExConditionTypes.TargetOnly, false));
            regEx.SaveToSettingsBundle(child);

            var trademarks = new TrademarkSettings();
            trademarks.PopulateFromSettingsBundle(child);
            var read = new RegExSettings();
            read.PopulateFromSettingsBundle(child);

            Assert.True(trademarks.CheckTrademarks);
            Assert.Contains("\u2122", trademarks.TrademarksSymbols);
            Assert.True(read.CheckRegEx);
            // The one saved rule comes back with its condition and its target pattern.
            Assert.Equal(RegExConditionTypes.TargetOnly, Assert.Single(read.RegExRules).RuleCondition);
            Assert.Equal("\\t", read.RegExRules[0].RegExTarget);
        }
    }
}
