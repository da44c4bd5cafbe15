/*
 * Tests that the auto tag placement action copies a source tag pair into the memory-filled target
 * around the aligned word, and that one undo removes it. The project's single memory gets six
 * source and translation pairs and FGASupport set to Automatic. The memory is saved and its model
 * built before the segment is activated, so its translation fills the target. "rote" in the source
 * is then replaced by a bold tag pair holding the same word, and the action is executed.
 */
using System;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's auto-insert tags action (319) in the program as its bootstrapper builds it: the segment's
    /// translation from the project's memory lacks the tag pair of its source; the memory's translation model aligns
    /// the segment pair, and the pair goes around the translated word, as one edit that undoes.
    /// </summary>
    public class AutoInsertTagsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheSourcesTagPairIsInsertedAroundTheAlignedWordAndUndone()
        {
            // "rote" and "red" occur together in three of these pairs, "grüne" and "green" in two,
            // giving the model words to align.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die rote Taste.", "Press the red button."), ("Die rote Lampe leuchtet.", "The red lamp is on."),
                ("Die rote Tür ist offen.", "The red door is open."), ("Drücken Sie die grüne Taste.", "Press the green button."),
                ("Die grüne Lampe leuchtet.", "The green lamp is on."), ("Die Tür ist offen.", "The door is open."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var memory = document.EditorTranslationProvider.TranslationSearchCascade.CascadeEntries
                    .Select(entry => entry.TranslationProviderLanguageDirection.TranslationProvider).OfType<IFileBasedTranslationMemory>().Single();
                memory.FGASupport = Garletor.LanguagePlatform.TranslationMemory.FGASupport.Automatic;
                memory.Save();
                // The FGASupport change is saved before the model is built; the alignment the
                // action uses comes from this model.
                memory.BuildModel();
                var view = document.EditingView;
                var segment = document.TargetSegments.First();
                view.ActivateSegment(segment, true, false);
                // Activation filled the target with the memory's translation, which holds no tag
                // yet.
                Assert.Equal("Press the red button.", string.Concat(segment.Segment.Select(item => item.ToString())));

                // "rote" of the source in bold.
                var source = document.NativeBilingualDocument.Source;
                var factory = document.NativeBilingualDocument.ItemFactory;
                var start = factory.PropertiesFactory.CreateStartTagProperties("<b>");
                start.TagId = new TagId("1");
                var end = factory.PropertiesFactory.CreateEndTagProperties("</b>");
                // The end tag shares the start tag's id "1", pairing them; the inserted pair is
                // later checked for this id.
                end.TagId = start.TagId;
                var tagPair = factory.CreateTagPair(start, end);
                tagPair.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("rote")));
                var text = view.ActiveSourceSegment.OfType<ITextNode>().Single();
                // "Drücken Sie die " is 16 characters, so offsets 16 to 20 cover "rote".
                source.MoveActiveRange(new ContentRange(new Position(text, 16), new Position(text, 20)));
                // The fragment is disposed once Replace has put its node in place of the active
                // range.
                using (var fragment = source.CreateDocumentFragment())
                {
                    fragment.Add(fragment.NodeFactory.CreateNode(tagPair));
                    source.Replace(fragment);
                }
                window.ActionService.GetAction("AutoTagPlacementAction").Execute();
                var inserted = segment.Segment.OfType<ITagPair>().Single();
                Assert.Equal("1", inserted.StartTagProperties.TagId.Id);
                // The pair surrounds exactly "red", the word aligned to "rote", while the
                // segment's plain text stays unchanged.
                Assert.Equal("red", string.Concat(inserted.Select(item => item.ToString())));
                Assert.Equal("Press the red button.", string.Concat(segment.Segment.AllSubItems.OfType<IText>().Select(t => t.Properties.Text)));

                // One undo removes the whole insertion, leaving the plain translation with no tag
                // pair.
                document.Undo();
                Assert.Empty(segment.Segment.OfType<ITagPair>());
                Assert.Equal("Press the red button.", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }
    }
}
