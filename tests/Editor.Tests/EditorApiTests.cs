/*
 * Tests parts of the editor API over a small content tree built fresh by Tree for each test.
 * Positions are checked for validity and document order, the content node iterator for its
 * visiting order, and the edit operation consolidator for how it merges and drops operations. The
 * display settings are saved to a settings bundle and read back, and the font size settings
 * round-trip through XML.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Garletor.Core.Settings.Implementation;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Formatting;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    public class EditorApiTests
    {
        // root: [start] "a" <tag>[start] "b" [end]</tag> "c" [end]
        private static (Container root, Text a, TagPairNode tag, Text b, Text c) Tree()
        {
            var a = new Text("alpha");
            var b = new Text("beta");
            var c = new Text("gamma");
            // With returns a general node type, so the cast is needed to reach StartNode and
            // EndNode later.
            var tag = (TagPairNode)new TagPairNode().With(b);
            var root = new Container().With(a, tag, c);
            return (root, a, tag, b, c);
        }

        [Fact]
        public void PositionsCompareInDocumentOrderAcrossContainers()
        {
            var (root, a, tag, b, c) = Tree();

            // Offset 2 inside "alpha" comes before the start of "beta", although the two texts sit
            // in different containers.
            Assert.True(new Position(a, 2).IsBefore(new Position(b)));
            // A position given without an offset still orders against the tag's end node.
            Assert.True(new Position(c).IsAfter(new Position(tag.EndNode)));
            // Within one text node, the lower offset comes first.
            Assert.True(new Position(a, 1).IsBefore(new Position(a, 3)));
            // Two equal positions compare as 0.
            Assert.Equal(0, new Position(b, 1).CompareTo(new Position(b, 1)));
        }

        [Fact]
        public void PositionsOutsideTheTreeOrPastTheTextAreInvalidAndNotOrdered()
        {
            var (root, a, tag, b, c) = Tree();
            var detached = new Text("loose");

            // "alpha" has 5 characters, so offset 5 (the end of the text) is valid and offset 6 is
            // past it.
            Assert.False(new Position(a, 6).IsValid);
            Assert.True(new Position(a, 5).IsValid);
            // A text that is not in any tree gives an invalid position.
            Assert.False(new Position(detached).IsValid);
            // Nodes of two trees cannot be ordered: neither is before the other.
            var (other, x, _, _, _) = Tree();
            // Two separate trees: IsBefore and IsAfter are both false, instead of either one
            // throwing.
            Assert.False(new Position(a).IsBefore(new Position(x)));
            Assert.False(new Position(a).IsAfter(new Position(x)));
        }

        [Fact]
        public void ContentNodeIteratorWalksContentNodesAndStopsBeforeTheEndNode()
        {
            var (root, a, tag, b, c) = Tree();
            var seen = new List<IAbstractContentNode>();
            // Walks from the root's start node up to c, and does not visit c itself.
            var iterator = new ContentNodeIterator(root.StartNode, c);
            // The do-while records the starting node before the first call to Next.
            do { seen.Add(iterator.CurrentNode); } while (iterator.Next());

            Assert.Equal(new IAbstractContentNode[] { root.StartNode, a, tag.StartNode, b, tag.EndNode }, seen);
            // When Next returns false, CurrentNode stays on the last node visited.
            Assert.Same(tag.EndNode, iterator.CurrentNode);
            Assert.Same(tag.EndNode, ContentNodeIterator.GetPreviousContentNode(c));
            // The root's end node is the last node of the tree, so there is no next node.
            Assert.Null(ContentNodeIterator.GetNextContentNode(root.EndNode));
        }

        [Fact]
        public void ConsolidationDropsAnInsertUndoneByADeleteAndMergesTextChanges()
        {
            var (root, a, tag, b, c) = Tree();
            var visitor = new EditOperationConsolidatorVisitor();

            // The two changes to "alpha" merge into one, which keeps the first text before.
            new ChangeTextOperation(a, "first").AcceptVisitor(visitor);
            new ChangeTextOperation(a, "second").AcceptVisitor(visitor);
            new InsertNodeOperation(b).AcceptVisitor(visitor);
            // The insert of "beta" followed by its delete cancel each other, so neither operation
            // is left.
            new DeleteNodeOperation(b, tag, 1).AcceptVisitor(visitor);

            // Exactly one operation remains: the merged text change.
            var change = Assert.IsType<ChangeTextOperation>(Assert.Single(visitor.ConsolidatedOperations));
            // Undo has to bring back the text from before both changes.
            Assert.Equal("first", change.TextBefore);
        }

        [Fact]
        public void DeletingAContainerDropsEarlierEditsInsideIt()
        {
            var (root, a, tag, b, c) = Tree();
            var visitor = new EditOperationConsolidatorVisitor();

            // This edit lies inside the tag that is deleted later, so the consolidator drops it.
            new ChangeTextOperation(b, "old").AcceptVisitor(visitor);
            new ChangeTextOperation(a, "kept").AcceptVisitor(visitor);
            new DeleteNodeOperation(tag, root, 2).AcceptVisitor(visitor);

            // The change to "alpha" and the tag's delete remain, in the order they arrived.
            Assert.Equal(2, visitor.ConsolidatedOperations.Count);
            Assert.IsType<ChangeTextOperation>(visitor.ConsolidatedOperations[0]);
            Assert.IsType<DeleteNodeOperation>(visitor.ConsolidatedOperations[1]);
        }

        [Fact]
        public void DisplaySettingsSurviveASaveAndLoadThroughASettingsBundle()
        {
            var bundle = new SettingsBundle(null, false);
            var saved = new EditControlDisplaySettings
            {
                ActiveSegmentColor = Color.FromArgb(10, 20, 30),
                SegmentShadingRatio = 12,
                ShowTrackedChanges = false,
            };
            // Cleared first, so the loaded list can be checked to hold only this one entry.
            saved.LockedContentFormatting.Clear();
            saved.LockedContentFormatting.Add(new TextColor(Color.FromArgb(1, 2, 3)));
            saved.InternalTagProperties.BackgroundColor1 = Color.FromArgb(4, 5, 6);
            // Structure colours are stored per structure key.
            saved.SetStructureInfoColor("x-heading", Color.FromArgb(7, 8, 9));
            saved.SaveToSettingsBundle(bundle);

            var loaded = new EditControlDisplaySettings();
            loaded.PopulateFromSettingsBundle(bundle);

            // Compared through ToArgb, because Color equality also compares a colour's name and
            // kind, not only its channels.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), loaded.ActiveSegmentColor.ToArgb());
            Assert.Equal(12, loaded.SegmentShadingRatio);
            Assert.False(loaded.ShowTrackedChanges);
            // The formatting is keyed by type name; Single gives the one key/value pair, and its
            // Value is the text colour.
            var textColor = Assert.IsType<TextColor>(Assert.Single(loaded.LockedContentFormatting).Value);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), textColor.Value.ToArgb());
            Assert.Equal(Color.FromArgb(4, 5, 6).ToArgb(), loaded.InternalTagProperties.BackgroundColor1.ToArgb());
            Assert.Equal(Color.FromArgb(7, 8, 9).ToArgb(), loaded.GetStructureInfoColor("x-heading").ToArgb());
            // A key that was never set reads back as Color.Empty.
            Assert.Equal(Color.Empty, loaded.GetStructureInfoColor("x-other"));
        }

        [Fact]
        public void DisplaySettingsMissingFromTheBundleKeepTheirDefaults()
        {
            var loaded = new EditControlDisplaySettings();
            // An empty bundle: every value keeps the default that the constructor sets.
            loaded.PopulateFromSettingsBundle(new SettingsBundle(null, false));
            var defaults = new EditControlDisplaySettings();

            Assert.Equal(defaults.ActiveSegmentColor, loaded.ActiveSegmentColor);
            Assert.True(loaded.ShowTrackedChanges);
            // The default error comment formatting includes a background colour, keyed by the
            // type's name.
            Assert.True(loaded.ErrorCommentFormatting.ContainsKey(typeof(BackgroundColor).Name));
        }

        [Fact]
        public void FontSizeSettingsRoundTripThroughXml()
        {
            var text = new StringWriter();
            // The writer is disposed before the text is read, so all of its output has been
            // flushed into the StringWriter.
            using (var writer = XmlWriter.Create(text))
            {
                new EditControlFontSizeSettings(true, 9, 14).WriteXml(writer);
            }
            var read = new EditControlFontSizeSettings();
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                read.ReadXml(reader);
            }

            // The two objects are separate instances, so this passes only because the settings
            // type compares by value.
            Assert.Equal(new EditControlFontSizeSettings(true, 9, 14), read);
        }
    }
}
