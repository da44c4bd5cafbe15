/*
 * Checks the bilingual document model that DocumentItemFactory builds: source and target segments
 * pair by id, items move between containers and keep parent links, clones are deep and equal,
 * visitors dispatch by item kind, and traversal is depth first through locations. It also checks
 * that comment XML round-trips, that new tags get distinct ids, and that quick insert ids parse.
 * The helpers build text, bold tag pairs and a one-pair paragraph unit from the shared factory
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class DocumentModelTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class per test, so each test has its own factory.
        /// </summary>
        readonly DocumentItemFactory _factory = new DocumentItemFactory();

        IText Text(string text) => _factory.CreateText(_factory.PropertiesFactory.CreateTextProperties(text));

        /// <summary>
        /// The items are added in order. With no arguments the result is an empty bold pair, as the
        /// quick insert test uses.
        /// </summary>
        ITagPair Bold(params IAbstractMarkupData[] content)
        {
            var pair = _factory.CreateTagPair(_factory.PropertiesFactory.CreateStartTagProperties("<b>"), _factory.PropertiesFactory.CreateEndTagProperties("</b>"));
            foreach (var item in content)
            {
                pair.Add(item);
            }
            return pair;
        }

        /// <summary>
        /// A paragraph unit with one segment pair: source "Hello <b>world</b>", an empty target segment of the same pair.
        /// </summary>
        IParagraphUnit Unit(out ISegment source, out ISegment target)
        {
            // Both segments are created from the same properties object with Id 1, and that shared
            // id is what pairs them.
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var properties = _factory.CreateSegmentPairProperties();
            properties.Id = new SegmentId(1);
            source = _factory.CreateSegment(properties);
            source.Add(Text("Hello "));
            source.Add(Bold(Text("world")));
            target = _factory.CreateSegment(properties);
            unit.Source.Add(source);
            unit.Target.Add(target);
            return unit;
        }

        [Fact]
        public void TheFactoryBuildsAParagraphUnitWhoseSegmentsPairByIdAndKnowWhereTheyAre()
        {
            var unit = Unit(out var source, out var target);
            Assert.False(string.IsNullOrEmpty(unit.Properties.ParagraphUnitId.Id));
            // Each new paragraph unit gets its own non-empty id.
            Assert.NotEqual(unit.Properties.ParagraphUnitId, _factory.CreateParagraphUnit(LockTypeFlags.Unlocked).Properties.ParagraphUnitId);
            Assert.False(unit.IsStructure);
            Assert.True(_factory.CreateParagraphUnit(LockTypeFlags.Structure).IsStructure);

            var pair = Assert.Single(unit.SegmentPairs);
            Assert.Same(source, pair.Source);
            Assert.Same(target, pair.Target);
            // Lookup by the string id "1" finds the pair made with the numeric id 1. An id with no
            // segment gives null.
            Assert.Same(target, unit.GetSegmentPair(new SegmentId("1")).Target);
            Assert.Null(unit.GetSegmentPair(new SegmentId("2")));
            // The pair prints as source text, a tab, then target text. The target is empty here,
            // so the tab ends the string.
            Assert.Equal("Hello <b>world</b>\t", pair.ToString());

            // AllSubItems ends on "world" inside the bold pair. Its ParentParagraph skips over the
            // tag pair to the source paragraph.
            var world = (IText)source.AllSubItems.Last();
            Assert.Same(unit.Source, world.ParentParagraph);
            Assert.True(world.ParentParagraph.IsSource);
            Assert.True(target.ParentParagraph.IsTarget);
            Assert.Same(unit, source.ParentParagraphUnit);

            // A source segment whose target has no segment of its id pairs with no target.
            unit.Target.Clear();
            Assert.Null(Assert.Single(unit.SegmentPairs).Target);
        }

        [Fact]
        public void ItemsMoveSplitAndLeaveTheirContainersKeepingTheirParents()
        {
            var a = Text("a");
            var b = Text("b");
            var c = Text("c");
            var pair = Bold(a, b, c);
            var paragraph = new Paragraph { pair };

            // Split(1) moves the items from index 1 onward into a new detached pair with the same
            // tags, so b's parent becomes the tail and c moves to index 1. The first pair now has
            // one item, so Split(2) is out of range.
            var tail = pair.Split(1);
            Assert.Null(((IAbstractMarkupData)tail).Parent);
            Assert.Equal("<b>bc</b>", tail.ToString());
            Assert.Equal("<b>a</b>", pair.ToString());
            Assert.Same(tail, b.Parent);
            Assert.Equal(1, c.IndexInParent);
            Assert.Throws<ArgumentOutOfRangeException>(() => pair.Split(2));

            // Adding an item takes it out of the container it was in.
            paragraph.Add(b);
            Assert.Same(paragraph, b.Parent);
            Assert.Equal(new[] { c }, tail);

            // c is inserted at index 0 of the first pair, giving "ca" inside the bold tags,
            // followed by b.
            tail.MoveAllItemsTo(pair, 0);
            Assert.Equal("<b>ca</b>b", paragraph.ToString());
            // One item is moved from index 0 of the pair (c) to the end of the paragraph. A count
            // of 2 exceeds the pair's single item and throws.
            pair.MoveItemsTo(paragraph, 0, 1);
            Assert.Equal("<b>a</b>bc", paragraph.ToString());
            Assert.Throws<ArgumentException>(() => pair.MoveItemsTo(paragraph, 0, 2));

            b.RemoveFromParent();
            Assert.Null(b.Parent);
            // A detached item reports -1 as its index.
            Assert.Equal(-1, b.IndexInParent);
            Assert.False(paragraph.Contains(b));
            Assert.Throws<ArgumentNullException>(() => paragraph.Add(null));
        }

        [Fact]
        public void ACloneIsADeepCopyOutsideAnyContainerAndEqualToTheOriginal()
        {
            var unit = Unit(out var source, out _);
            // Index 0 is the "Hello " text and index 1 is the bold pair.
            var pair = (ITagPair)source[1];
            var copy = (ITagPair)pair.Clone();
            Assert.Null(copy.Parent);
            // Equality and hash code follow content, so the copy matches.
            Assert.Equal(pair, copy);
            Assert.Equal(pair.GetHashCode(), copy.GetHashCode());

            ((IText)copy[0]).Properties.Text = "moon";
            copy.StartTagProperties.TagContent = "<i>";
            Assert.Equal("<b>world</b>", pair.ToString());
            Assert.NotEqual(pair, copy);

            // In a copied paragraph unit the target segment shares its pair's properties with the source again.
            var unitCopy = (IParagraphUnit)unit.Clone();
            var pairCopy = unitCopy.SegmentPairs.Single();
            Assert.Same(pairCopy.Source.Properties, pairCopy.Target.Properties);
            Assert.NotSame(source.Properties, pairCopy.Source.Properties);
            Assert.Same(unitCopy, pairCopy.Source.ParentParagraphUnit);
        }

        [Fact]
        public void ASegmentsHashCodeStandsForItsContent()
        {
            Unit(out var first, out _);
            Unit(out var second, out _);
            // ConfirmationLevel is not part of the hash code or equality. Changing text is, as the
            // next lines show.
            second.Properties.ConfirmationLevel = Core.Globalization.ConfirmationLevel.Translated;
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            Assert.Equal(first, second);
            ((IText)second[0]).Properties.Text = "Goodbye ";
            Assert.NotEqual(first.GetHashCode(), second.GetHashCode());
        }

        /// <summary>
        /// Records one name per visit, in call order.
        /// </summary>
        class KindVisitor : IMarkupDataVisitor
        {
            public readonly List<string> Kinds = new List<string>();
            public void VisitTagPair(ITagPair tagPair) => Kinds.Add("tag pair");
            public void VisitPlaceholderTag(IPlaceholderTag tag) => Kinds.Add("placeholder");
            public void VisitText(IText text) => Kinds.Add("text");
            public void VisitSegment(ISegment segment) => Kinds.Add("segment");
            public void VisitLocationMarker(ILocationMarker location) => Kinds.Add("location");
            public void VisitCommentMarker(ICommentMarker commentMarker) => Kinds.Add("comment");
            public void VisitOtherMarker(IOtherMarker marker) => Kinds.Add("other");
            public void VisitLockedContent(ILockedContent lockedContent) => Kinds.Add("locked");
            public void VisitRevisionMarker(IRevisionMarker revisionMarker) => Kinds.Add("revision");
        }

        [Fact]
        public void VisitorsSeeEachKindOfItemAndTheContentIsWalkedDepthFirst()
        {
            var properties = _factory.PropertiesFactory;
            var locked = _factory.CreateLockedContent(properties.CreateLockedContentProperties(LockTypeFlags.Manual));
            locked.Content.Add(Text("x"));
            // A feedback item is a revision whose type is FeedbackComment, and it is visited as a
            // revision.
            var feedback = _factory.CreateFeedback(properties.CreateFeedbackProperties(RevisionType.FeedbackComment));
            feedback.Add(Text("y"));
            var items = new IAbstractMarkupData[]
            {
                _factory.CreateSegment(null), Bold(Text("t")), _factory.CreatePlaceholderTag(properties.CreatePlaceholderTagProperties("<br/>")),
                _factory.CreateLocationMarker(), _factory.CreateCommentMarker(properties.CreateCommentProperties()), _factory.CreateOtherMarker(),
                locked, feedback
            };
            var visitor = new KindVisitor();
            foreach (var item in items)
            {
                item.AcceptVisitor(visitor);
            }
            Assert.Equal(new[] { "segment", "tag pair", "placeholder", "location", "comment", "other", "locked", "revision" }, visitor.Kinds);
            Assert.IsType<FeedbackProperties>(feedback.Properties);
            // The locked content's container points back to its owner.
            Assert.Same(locked, locked.Content.LockedContent);

            var paragraph = new Paragraph();
            foreach (var item in items)
            {
                paragraph.Add(item);
            }
            var all = paragraph.AllSubItems.ToList();
            // index 2 being "t", the text inside the bold pair at index 1, shows that a
            // container's children come right after it, and the last item is the text inside the
            // feedback.
            Assert.Equal(10, all.Count);
            Assert.Equal("t", all[2].ToString());
            Assert.Same(feedback[0], all.Last());
            // Text inside locked content still resolves its paragraph through the locked item.
            Assert.Same(paragraph, ((IText)locked.Content[0]).ParentParagraph);

            var locations = paragraph.Locations.ToList();
            // Locations yields the same items in the same order as AllSubItems.
            Assert.Equal(all, locations.Select(l => l.ItemAtLocation));
            // Searching from the first location finds the first text, "t", at two levels because
            // it sits inside the tag pair.
            var found = paragraph.Find(locations[0], l => l.ItemAtLocation is IText);
            Assert.Same(all[2], found.ItemAtLocation);
            Assert.Equal(2, found.Levels.Count);
            // The search runs forward from index 8, and the only tag pair is at index 1, so
            // nothing is found.
            Assert.Null(paragraph.Find(locations[8], l => l.ItemAtLocation is ITagPair));
        }

        [Fact]
        public void CommentsSurviveTheirXml()
        {
            var properties = _factory.PropertiesFactory;
            var comments = properties.CreateCommentProperties();
            // The angle brackets in the text must survive XML escaping.
            var comment = properties.CreateComment("Check <this> term", "Ann", Severity.High);
            comment.Date = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            comments.Add(comment);
            // An undated comment must come back with DateSpecified false.
            comments.Add(properties.CreateComment("Undated", null, Severity.Low));

            var read = properties.CreateCommentProperties();
            // Setting Xml parses the serialised comments into the empty object.
            read.Xml = comments.Xml;
            Assert.Equal(2, read.Count);
            Assert.Equal("Check <this> term", read.GetItem(0).Text);
            Assert.Equal("Ann", read.GetItem(0).Author);
            Assert.Equal(Severity.High, read.GetItem(0).Severity);
            Assert.Equal(comment.Date, read.GetItem(0).Date);
            Assert.False(read.GetItem(1).DateSpecified);
            Assert.Equal(comments, read);
        }

        /// <summary>
        /// Filters read a new tag's id straight away (to tie content to it), so each gets one when it is made.
        /// </summary>
        [Fact]
        public void EachNewStartOrPlaceholderTagGetsAnIdOfItsOwn()
        {
            var ids = new[]
            {
                _factory.PropertiesFactory.CreateStartTagProperties("<b>").TagId.Id,
                _factory.PropertiesFactory.CreatePlaceholderTagProperties("<br/>").TagId.Id,
                _factory.PropertiesFactory.CreateStartTagProperties("<i>").TagId.Id
            };
            // Each id is set as soon as the properties are made, not later.
            Assert.All(ids, id => Assert.False(string.IsNullOrEmpty(id)));
            Assert.Equal(3, ids.Distinct().Count());
        }

        [Fact]
        public void QuickInsertsAreKnownByTheirCurrentIdsOnly()
        {
            var manager = new QuickInsertDefinitionsManager();
            // Only the current "q"-prefixed names parse. A bare name, a number, an unknown name
            // and null all fail.
            Assert.True(manager.TryParseQuickInsertId("qBold", out var id));
            Assert.Equal(QuickInsertIds.qBold, id);
            Assert.False(manager.TryParseQuickInsertId("Bold", out _));
            Assert.False(manager.TryParseQuickInsertId("1", out _));
            Assert.False(manager.TryParseQuickInsertId("qShadow", out _));
            Assert.False(manager.TryParseQuickInsertId(null, out _));

            // An empty bold pair counts as a quick insert only through its tag id. A text item
            // whose content equals the id does not.
            var italic = Bold();
            italic.StartTagProperties.TagId = new TagId("qItalic");
            Assert.True(manager.IsQuickInsert(italic));
            Assert.False(manager.IsQuickInsert(Bold()));
            Assert.False(manager.IsQuickInsert(Text("qItalic")));
        }
    }
}
