/*
 * Tests for the term verifier helpers. Each test builds small segments with the document item
 * factory and recognition hits that point into them, then calls the helpers. Every message the
 * helpers send goes into one shared list as "Level: message" text, with "[from-to]" added when it
 * comes with locations. The At delegate is handed to each helper as its location factory and
 * records which segment and offset each location was requested for, so a test can check where
 * every message points.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.Verification.TermVerifier;
using Xunit;
using Termbase = Garletor.Terminology.TerminologyProvider.Core;

namespace Verification.Tests
{
    public class TermVerifierTests
    {
        /// <summary>
        /// Creates every segment, text, tag pair and revision that Segment assembles.
        /// </summary>
        readonly DocumentItemFactory _factory = new DocumentItemFactory();
        /// <summary>
        /// Shared by Reporter and MessageService, so one list holds all messages in the order they
        /// were sent, whichever path sent them.
        /// </summary>
        readonly List<string> _reported = new List<string>();
        /// <summary>
        /// Filled only by At and cleared by hand between the two halves of the second test.
        /// </summary>
        readonly List<(int Offset, ISegment Segment)> _locations = new List<(int, ISegment)>();

        /// <summary>
        /// Location factory handed to the helpers: it records the segment and offset it was asked
        /// for and returns a location that carries only the offset, which MessageService prints in
        /// the "[from-to]" suffix.
        /// </summary>
        TextLocation At(int offset, ISegment segment)
        {
            _locations.Add((offset, segment));
            return new TextLocation(null, offset);
        }

        /// <summary>
        /// With revised set, the text is wrapped in an Insert revision inside a &lt;b&gt; tag pair,
        /// so the segment holds tracked changes under a tag rather than at its top level.
        /// </summary>
        ISegment Segment(string text, bool revised = false)
        {
            var segment = _factory.CreateSegment(_factory.CreateSegmentPairProperties());
            var properties = _factory.PropertiesFactory;
            IAbstractMarkupData content = _factory.CreateText(properties.CreateTextProperties(text));
            if (revised)
            {
                var tagPair = _factory.CreateTagPair(properties.CreateStartTagProperties("<b>"), properties.CreateEndTagProperties("</b>"));
                var revision = _factory.CreateRevision(_factory.CreateRevisionProperties(RevisionType.Insert));
                revision.Add(content);
                tagPair.Add(revision);
                content = tagPair;
            }
            segment.Add(content);
            return segment;
        }

        /// <summary>
        /// Id 7 matches the entry built in the first test. The single position covers the term
        /// inside inputText: for "printer" at 4 it spans 4 to 11.
        /// </summary>
        static TermRecognitionHit Hit(string text, string inputText, int start) =>
            new TermRecognitionHit(7, text, 100, null, inputText)
            {
                TermbaseName = "Glossary",
                Positions = { new MarkupPosition { Start = start, Length = text.Length } }
            };

        [Fact]
        public void A_recognised_term_is_found_among_the_termbase_entrys_terms_and_equal_synonyms_are_a_note()
        {
            // The first language's terms are the candidates TryGetTerm searches by the hit's text.
            var entry = new Termbase.Entry { Id = 7 };
            entry.Languages.Add(new Termbase.EntryLanguage
            {
                Terms = { new Termbase.EntryTerm { Value = "printer" }, new Termbase.EntryTerm { Value = "print device" } }
            });
            var terms = entry.Languages[0].Terms;
            var reporter = new Reporter(_reported);
            var target = Segment("Der Drucker");

            // A matching term returns true and comes out as term; "scanner" matches nothing yet
            // still returns true with a null term and reports nothing.
            Assert.True(TermHelper.TryGetTerm(terms, Hit("printer", "The printer", 4), reporter, this, At, target, out var term));
            Assert.Same(terms[0], term);
            Assert.True(TermHelper.TryGetTerm(terms, Hit("scanner", "The scanner", 4), reporter, this, At, target, out term));
            Assert.Null(term);
            Assert.Empty(_reported);

            // A second "printer" makes the match ambiguous: TryGetTerm returns false, gives no
            // term and reports one note naming the termbase from the hit.
            terms.Add(new Termbase.EntryTerm { Value = "printer" });
            Assert.False(TermHelper.TryGetTerm(terms, Hit("printer", "The printer", 4), reporter, this, At, target, out term));
            Assert.Null(term);
            Assert.Equal("Note: Termbase Glossary holds equal synonyms for printer", Assert.Single(_reported));
            // The note is placed at offset 0 of the target segment passed in.
            Assert.All(_locations, l => Assert.Same(target, l.Segment));
            Assert.All(_locations, l => Assert.Equal(0, l.Offset));
        }

        [Fact]
        public void Term_messages_mark_the_term_in_its_segment_and_fall_back_to_the_segment_start_under_tracked_changes()
        {
            var messages = new MessageService(_reported);
            var source = Segment("The printer prints");
            var target = Segment("Der Drucker druckt");
            var helper = new MessagingHelper(messages, source, target, false, false);

            // Start 4 with length 7 gives the [4-11] ranges below. The forbidden term is located
            // in the target segment, and the term without a target in the source segment, each by
            // a start and an end location.
            helper.ReportForbiddenFields(ErrorLevel.Error, Hit("Drucker", "Der Drucker druckt", 4), target, At);
            helper.ReportTermsWithoutTarget(ErrorLevel.Warning, "The printer prints", Hit("printer", "printer", 0), source, At);
            // This message carries no range and asks At for nothing, so it adds nothing to the
            // locations list.
            helper.ReportMissingTarget(ErrorLevel.Note, Hit("printer", "printer", 0), "Drucker");
            Assert.Equal(new[]
            {
                "Error: Forbidden term used: Drucker [4-11]",
                "Warning: Source term printer has no target term in the termbase [4-11]",
                "Note: Target term printer is missing in the target segment: Drucker"
            }, _reported);
            Assert.Collection(_locations, l => Assert.Same(target, l.Segment), l => Assert.Same(target, l.Segment),
                l => Assert.Same(source, l.Segment), l => Assert.Same(source, l.Segment));

            _reported.Clear();
            _locations.Clear();
            var revisedTarget = Segment("Der Drucker druckt", revised: true);
            // The same visitor is reused, and HasRevisions goes back to false after the plain
            // source, so each visit sets the flag afresh.
            var visitor = new SegmentVisitor();
            revisedTarget.AcceptVisitor(visitor);
            Assert.True(visitor.HasRevisions);
            source.AcceptVisitor(visitor);
            Assert.False(visitor.HasRevisions);

            var usedTarget = Segment("Der Drucker druckt");
            // With the last argument true and a revised target, the message falls back to [0-0],
            // and its locations are taken in the revised target held by the helper rather than in
            // usedTarget.
            new MessagingHelper(messages, source, revisedTarget, false, true)
                .ReportForbiddenFields(ErrorLevel.Error, Hit("Drucker", "Der Drucker druckt", 4), usedTarget, At);
            Assert.Equal("Error: Forbidden term used: Drucker [0-0]", Assert.Single(_reported));
            Assert.All(_locations, l => Assert.Same(revisedTarget, l.Segment));
        }

        [Fact]
        public void A_stored_severity_maps_to_its_error_level_and_an_unknown_one_to_error()
        {
            // 1 maps to Warning and 2 to Note; any other stored value, such as 7, maps to Error.
            Assert.Equal(ErrorLevel.Warning, Helper.GetSeverity(1));
            Assert.Equal(ErrorLevel.Note, Helper.GetSeverity(2));
            Assert.Equal(ErrorLevel.Error, Helper.GetSeverity(7));
        }

        /// <summary>
        /// Both overloads drop the locations and keep only the level and the text.
        /// </summary>
        class Reporter : IBilingualContentMessageReporter
        {
            readonly List<string> _reported;
            public Reporter(List<string> reported) => _reported = reported;

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation) =>
                _reported.Add($"{level}: {message}");

            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) =>
                _reported.Add($"{level}: {message}");
        }

        class MessageService : ITermVerifierMessageService
        {
            readonly List<string> _reported;
            public MessageService(List<string> reported)
            {
                _reported = reported;
                MessageReporter = new Reporter(reported);
            }

            public IBilingualContentMessageReporter MessageReporter { get; }

            /// <summary>
            /// Prints the offsets of the two locations, which come from At, so a message's range
            /// can be checked as text.
            /// </summary>
            public void AddMessage(string message, ErrorLevel errorLevel, TextLocation fromLocation, TextLocation uptoLocation, ISegment source, ISegment target) =>
                _reported.Add($"{errorLevel}: {message} [{fromLocation.TextOffset}-{uptoLocation.TextOffset}]");

            public void AddMessage(string message, ErrorLevel errorLevel, ISegment source, ISegment target) =>
                _reported.Add($"{errorLevel}: {message}");
        }
    }
}
