/*
 * Checks the tag verifier's messages for one segment pair at a time, built with the document item
 * factory from text, placeholders, tag pairs and locked content. Verify wraps the two sides in a
 * paragraph unit, applies an optional change to the verifier's settings group before initializing,
 * processes the unit and returns the reporter's list. The reporter is shared by all calls in a
 * test, so that list keeps growing. Tests clear it between calls that assert the whole list.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.TagVerifier;
using Xunit;
using TagVerifierSettings = Garletor.Verification.TagVerifier.Settings;

namespace Verification.Tests
{
    /// <summary>
    /// The tag verifier as the framework runs it: a bilingual content processor given the item factory, the message
    /// reporter and the settings bundle, fed paragraph units built with the document model.
    /// </summary>
    public class TagVerifierTests
    {
        readonly DocumentItemFactory _factory = new DocumentItemFactory();
        /// <summary>
        /// One reporter per test instance; Verify returns its Messages list itself, not just this
        /// call's messages.
        /// </summary>
        readonly Reporter _reporter = new Reporter();

        class Reporter : IBilingualContentMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Filled only by the overload that takes text locations.
            /// </summary>
            public readonly List<string> Origins = new List<string>();

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation)
            {
                Messages.Add(level + ": " + message);
                Origins.Add(origin);
            }

            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(level + ": " + message);
        }

        /// <summary>
        /// Passed as the verifier's Output, it keeps the paragraph units handed on after checking.
        /// </summary>
        class Collector : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> Units = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => Units.Add(paragraphUnit);
        }

        IPropertiesFactory Properties => _factory.PropertiesFactory;

        IText T(string text) => _factory.CreateText(Properties.CreateTextProperties(text));

        /// <summary>
        /// Without an id, the placeholder keeps the tag id the factory gives its properties.
        /// </summary>
        IPlaceholderTag Ph(string content, string id = null)
        {
            var properties = Properties.CreatePlaceholderTagProperties(content);
            if (id != null)
            {
                properties.TagId = new TagId(id);
            }
            return _factory.CreatePlaceholderTag(properties);
        }

        /// <summary>
        /// The content items go inside the pair, so pairs can nest.
        /// </summary>
        ITagPair Pair(string start, string end, params IAbstractMarkupData[] content)
        {
            var pair = _factory.CreateTagPair(Properties.CreateStartTagProperties(start), Properties.CreateEndTagProperties(end));
            foreach (var item in content)
            {
                pair.Add(item);
            }
            return pair;
        }

        ILockedContent Locked(string text)
        {
            // Manually locked content holding one text item.
            var locked = _factory.CreateLockedContent(Properties.CreateLockedContentProperties(LockTypeFlags.Manual));
            locked.Content.Add(T(text));
            return locked;
        }

        static IAbstractMarkupData[] Items(params IAbstractMarkupData[] items) => items;

        /// <summary>
        /// Runs the verifier over one paragraph unit holding the segment pair (source, target) and returns its messages.
        /// </summary>
        List<string> Verify(IAbstractMarkupData[] source, IAbstractMarkupData[] target, Action<TagVerifierSettings> settings = null,
                            bool locked = false, Collector output = null)
        {
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var pairProperties = _factory.CreateSegmentPairProperties();
            // Both segments share these properties, so the id and the locked flag are the same on
            // each side.
            pairProperties.Id = new SegmentId(1);
            pairProperties.IsLocked = locked;
            var sourceSegment = _factory.CreateSegment(pairProperties);
            var targetSegment = _factory.CreateSegment(pairProperties);
            Array.ForEach(source, sourceSegment.Add);
            Array.ForEach(target, targetSegment.Add);
            unit.Source.Add(sourceSegment);
            unit.Target.Add(targetSegment);

            var verifier = new TagVerifierMain { ItemFactory = _factory, MessageReporter = _reporter, Output = output };
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The change is made on the bundle's group before InitializeSettings, so the verifier
            // starts with the changed values; with no action, every setting keeps its default.
            settings?.Invoke(bundle.GetSettingsGroup<TagVerifierSettings>(verifier.SettingsId));
            verifier.InitializeSettings(bundle, "Cfg");
            verifier.ProcessParagraphUnit(unit);
            return _reporter.Messages;
        }

        [Fact]
        public void A_segment_whose_tags_match_goes_on_unreported_and_one_missing_a_tag_is_reported_at_the_set_level()
        {
            var output = new Collector();
            // The same placeholder on both sides gives no message, and the unit reaches the output
            // once.
            Assert.Empty(Verify(Items(T("Press "), Ph("<br/>"), T(" now")), Items(T("Drücken "), Ph("<br/>"), T(" jetzt")), output: output));
            Assert.Single(output.Units);

            // Dropping the placeholder is reported at the level set for deleted tags.
            Assert.Equal(new[] { "Error: Tag <br/> deleted." },
                Verify(Items(T("Press "), Ph("<br/>"), T(" now")), Items(T("Drücken jetzt")), s => s.DeletedTagsErrorLevel.Value = ErrorLevel.Error));
        }

        [Fact]
        public void Deleted_locked_content_and_an_added_tag_pair_are_told_apart_and_each_check_can_be_switched_off()
        {
            var source = Items(T("a "), Locked("X"));
            // The source has locked content and no tags, and the target has a bold pair and no
            // locked content, so there are two warnings, locked content first.
            Assert.Equal(new[] { "Warning: Locked content not copied.", "Warning: Tag pair <b></b> added." },
                Verify(source, Items(Pair("<b>", "</b>", T("a")))));

            _reporter.Messages.Clear();
            // With the added-tag check off, only the locked-content warning remains.
            Assert.Equal(new[] { "Warning: Locked content not copied." },
                Verify(Items(T("a "), Locked("X")), Items(Pair("<b>", "</b>", T("a"))), s => s.CheckForAddedTags.Value = false));
        }

        [Fact]
        public void Tags_in_another_order_are_reported_once_as_moved_also_when_a_nested_tag_comes_out()
        {
            // Swapping placeholders a and c gives one message, not one per tag.
            Assert.Equal(new[] { "Warning: Tags moved in the segment." },
                Verify(Items(Ph("<a/>"), T("x"), Ph("<b/>"), T("y"), Ph("<c/>")), Items(Ph("<c/>"), T("x"), Ph("<b/>"), T("y"), Ph("<a/>"))));

            _reporter.Messages.Clear();
            // Pulling the nested italic pair out of the bold pair and putting it first also counts
            // as one move, with no deleted or added tag.
            Assert.Equal(new[] { "Warning: Tags moved in the segment." },
                Verify(Items(Pair("<b>", "</b>", T("x"), Pair("<i>", "</i>", T("y")))),
                       Items(Pair("<i>", "</i>", T("y")), Pair("<b>", "</b>", T("x")))));
        }

        [Fact]
        public void A_ghost_side_of_a_target_tag_pair_gives_one_message_each()
        {
            var ghost = Pair("<b>", "</b>", T("x"));
            ghost.IsStartTagGhost = true;
            // A ghost start tag gives one message; two ghosts give two, the start before the end.
            Assert.Equal(new[] { "Warning: Ghost start tag <b>." }, Verify(Items(Pair("<b>", "</b>", T("x"))), Items(ghost)));

            _reporter.Messages.Clear();
            var both = Pair("<b>", "</b>", T("x"));
            both.IsStartTagGhost = both.IsEndTagGhost = true;
            Assert.Equal(new[] { "Warning: Ghost start tag <b>.", "Warning: Ghost end tag </b>." }, Verify(Items(Pair("<b>", "</b>", T("x"))), Items(both)));
        }

        [Fact]
        public void Spaces_around_and_inside_tags_must_follow_the_source_and_a_non_breaking_space_counts_when_set()
        {
            // The space before the placeholder moved to after it, giving one message for each
            // side.
            Assert.Equal(new[] { "Warning: Space removed before tag <x/>.", "Warning: Space added after tag." },
                Verify(Items(T("a "), Ph("<x/>"), T("b")), Items(T("a"), Ph("<x/>"), T(" b"))));

            _reporter.Messages.Clear();
            // Spaces inside a pair are compared too: a leading space after the start tag is
            // reported.
            Assert.Equal(new[] { "Warning: Space added after start tag <b>." },
                Verify(Items(Pair("<b>", "</b>", T("x"))), Items(Pair("<b>", "</b>", T(" x")))));

            _reporter.Messages.Clear();
            // A non-breaking space does not count as the source's space unless
            // TreatNonBreakingSpaceAsSpace is set.
            Assert.Equal(new[] { "Warning: Space removed before tag <x/>." }, Verify(Items(T("a "), Ph("<x/>"), T("b")), Items(T("a\u00A0"), Ph("<x/>"), T("b"))));
            _reporter.Messages.Clear();
            Assert.Empty(Verify(Items(T("a "), Ph("<x/>"), T("b")), Items(T("a\u00A0"), Ph("<x/>"), T("b")), s => s.TreatNonBreakingSpaceAsSpace.Value = true));
        }

        [Fact]
        public void Locked_segments_are_left_out_only_when_set()
        {
            // The same deleted placeholder in a locked segment gives no message when locked
            // segments are ignored and exactly one otherwise.
            Assert.Empty(Verify(Items(T("a"), Ph("<x/>")), Items(T("b")), s => s.IgnoreLockedSegments.Value = true, locked: true));
            Assert.Single(Verify(Items(T("a"), Ph("<x/>")), Items(T("b")), locked: true));
        }

        [Fact]
        public void With_tag_ids_included_ids_missing_added_or_repeated_are_errors_and_the_file_type_check_reports_under_its_name()
        {
            // With tag ids included, placeholders with equal content but ids 1 and 2 count as a
            // deleted id and an added id.
            Assert.Equal(new[] { "Error: Tag id 1 deleted.", "Error: Tag id 2 added." },
                Verify(Items(T("a"), Ph("<x/>", "1")), Items(T("b"), Ph("<x/>", "2")), s => s.CheckForIncludeTagId.Value = true));
            Assert.Equal(new[] { "Tag Verifier", "Tag Verifier" }, _reporter.Origins);

            _reporter.Messages.Clear();
            _reporter.Origins.Clear();
            // Contains is used rather than Equal because other messages may come with this one;
            // with RunWsVerification set, at least one message carries the file type verifier's
            // origin.
            Assert.Contains("Error: Tag id 1 occurs more than once in the segment.",
                Verify(Items(T("a"), Ph("<x/>", "1")), Items(T("b"), Ph("<x/>", "1"), Ph("<x/>", "1")), s => s.RunWsVerification.Value = true));
            Assert.Contains("File type tag verifier", _reporter.Origins);
        }
    }
}
