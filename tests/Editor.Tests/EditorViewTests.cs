/*
 * Tests the editor inside the program as built by EditorProgram. PreparedFile turns JSON into a
 * project file, Run calls back with the container and main window, and Open opens a file as an
 * editor document. The tests act on the editing view through actions fetched from
 * window.ActionService, enter text with SideBySideEditorTests.Type, and use WaitFor where loading,
 * spell checking or saving happens later. The last test reads the saved file back through a
 * PocoFilterManager converter, with the Pairs processor collecting segment pairs so the stored
 * translation and its confirmation level can be checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor;
using Garletor.TranslationStudio.Editor.SpellChecker;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Xunit;
using IProject = Garletor.ProjectApi.IProject;
using TaskStatus = Garletor.ProjectAutomation.Core.TaskStatus;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor (319) in the program as its bootstrapper builds it, with the editor's module: a JSON file of a
    /// project, converted to a bilingual document and segmented by the project's tasks, opens in the editor view as the
    /// files view opens it; a translation typed into a segment and confirmed is in the file saved again, and the
    /// spelling queue marks the word the dictionary lacks.
    /// </summary>
    public class EditorViewTests : IDisposable
    {
        /// <summary>
        /// A new program for each test instance, released in Dispose.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ChangeCaseGivesTheSelectedTargetTextTheCaseItSuggests()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                // The window makes its actions when it starts, before a document opens.
                var changeCase = window.ActionService.GetAction("ChangeCaseKeyboardAction");
                // The action fetched before the document opened is the one executed below, so it
                // has to act on whichever document is active when it runs.
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segment = document.TargetSegments.First();
                view.ActivateSegment(segment, true, false);
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "press the red button.");
                var text = segment.OfType<ITextNode>().Single();
                // The offsets select "red button" in "press the red button.": r is at offset 10,
                // and offset 20 is the final full stop, which stays outside the range.
                view.TargetEditControl.Selection.MoveTo(new ContentRange(new Position(text, 10), new Position(text, 20)));

                // Lower case words from a word's start take the title case (Shift+F3).
                changeCase.Execute();
                // Only the two selected words change, to "Red Button"; "press the" and the full
                // stop keep their case.
                Assert.Equal("press the Red Button.", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }

        [Fact]
        public void TheGhostTagActionRestoresTheGhostTagSidesOfTheSelection()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segment = document.TargetSegments.First();
                view.ActivateSegment(segment, true, false);
                // A tag pair whose start tag has lost its partner.
                var factory = document.NativeBilingualDocument.ItemFactory;
                // A bold tag pair wrapping the text "red".
                var tagPair = factory.CreateTagPair(factory.PropertiesFactory.CreateStartTagProperties("<b>"), factory.PropertiesFactory.CreateEndTagProperties("</b>"));
                tagPair.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("red")));
                tagPair.IsStartTagGhost = true;
                // An empty range at the segment's end node, so the tag pair is inserted at the end
                // of the target segment.
                document.ReplaceTargetRangeWithMarkup(new ContentRange(new Position(segment.EndNode), new Position(segment.EndNode)), tagPair, null);
                // Single fails unless the inserted pair is the only tag pair in the segment.
                var tagPairNode = segment.OfType<ITagPairContainerNode>().Single();
                // The selection spans from the pair's start node to its end node, which
                // IsGhostTagSelected must report before the action runs.
                view.TargetEditControl.Selection.MoveTo(new ContentRange(tagPairNode.StartNode, tagPairNode.EndNode));
                Assert.True(view.IsGhostTagSelected());

                window.ActionService.GetAction("RealiseGhostTagAction").Execute();
                // After the action, neither the view nor the start node reports a ghost.
                Assert.False(view.IsGhostTagSelected());
                Assert.False(tagPairNode.StartNode.IsGhost);
            });
        }

        [Fact]
        public void TheSourceFormattingActionsSelectTheActiveSourceSegmentsTagPairsInTurn()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                view.ActivateSegment(document.TargetSegments.First(), true, false);
                // Two formatted words at the end of the source segment.
                var source = document.NativeBilingualDocument.Source;
                var factory = document.NativeBilingualDocument.ItemFactory;
                foreach (var word in new[] { "rot", "blau" })
                {
                    var tagPair = factory.CreateTagPair(factory.PropertiesFactory.CreateStartTagProperties("<b>"), factory.PropertiesFactory.CreateEndTagProperties("</b>"));
                    tagPair.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(word)));
                    // The active range is moved to an empty range at the current end of the active
                    // source segment on each pass, so "blau" lands after "rot" and the pairs keep
                    // that order.
                    source.MoveActiveRange(new ContentRange(new Position(view.ActiveSourceSegment.EndNode), new Position(view.ActiveSourceSegment.EndNode)));
                    // The fragment is disposed once Replace has put its node into the source.
                    using (var fragment = source.CreateDocumentFragment())
                    {
                        fragment.Add(fragment.NodeFactory.CreateNode(tagPair));
                        source.Replace(fragment);
                    }
                }
                var pairs = view.ActiveSourceSegment.OfType<ITagPairContainerNode>().ToList();
                Assert.Equal(2, pairs.Count);
                var next = window.ActionService.GetAction("GoToNextSourceSegmentFormattingAction");
                var previous = window.ActionService.GetAction("GoToPreviousSegmentFormattingAction");
                // Reads the node where the source selection starts, which the actions set to a
                // pair's start node.
                Func<IAbstractContentNode> selected = () => new ContentRange(view.SourceEditControl.Selection).From.Node;

                // The first next selects pair 0 and the second selects pair 1; previous then
                // returns to pair 0.
                next.Execute();
                Assert.Same(pairs[0].StartNode, selected());
                next.Execute();
                Assert.Same(pairs[1].StartNode, selected());
                previous.Execute();
                Assert.Same(pairs[0].StartNode, selected());
            });
        }

        [Fact]
        public void TheQualityEstimationWindowIsOneOfTheEditorViewsWindows()
        {
            // The window is WPF, which Mono lacks: the program's view parts name it, the tests' views leave it out.
            _program.Run(null, (container, window) =>
            {
                // Single throws unless exactly one registered view part has this id.
                var metadata = container.GetAllInstancesFor<IViewPartMetadata>().Single(m => m.Id == "EditorView.TqeViewPart");
                Assert.Equal("EditorView", metadata.TargetViewId);
                Assert.Equal("TqeViewPartMetadata", metadata.GetType().Name);
            });
        }

        [Fact]
        public void AFileOpensInTheEditorViewAndATranslationTypedAndConfirmedIsSavedAndSpellChecked()
        {
            // Two keys give the two segments asserted below; the second one is translated.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            // The program's bootstrapper registers the editor's module after the UI module.
            _program.Run(modules => Assert.Equal(modules.FindIndex(m => m.GetType().Name == "UIModule") + 1, modules.FindIndex(m => m is EditorModule)), (container, window) =>
            {
                // Taken before the file opens so it can be compared with the window's active view
                // once loading is done.
                var editorView = window.Views["EditorView"];

                // The file of the project in the target language, as the files view hands it to the editor.
                var editorService = container.GetInstance<IEditorService>();
                // The cast gives access to LoadStatus, the spelling events, Saved and the spelling
                // errors.
                var document = (TranslatableDocument)editorService.OpenTranslatableFile(file);
                var checkedSegments = new List<SegmentSpellingCheckedEventArgs>();
                // Subscribing before the load is awaited also collects checks that run while the
                // document loads.
                document.SegmentSpellingChecked += (sender, e) => checkedSegments.Add(e);
                // Failed also ends the wait, so a failed load shows up at the next assertion. The
                // second lambda builds a text that names the current status.
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed, () => "loading " + document.LoadStatus);
                Assert.Equal(JobStatus.Completed, document.LoadStatus);
                Assert.Same(document, editorService.ActiveDocument);
                Assert.Same(editorView, window.ActiveView);

                var view = document.EditingView;
                // Typing needs an initialized view with a target edit control, which may appear
                // only after loading completes.
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var segments = document.TargetSegments.ToList();
                Assert.Equal(2, segments.Count);
                var second = segments[1];
                // The source text is found by the target segment's paragraph unit id and segment
                // id.
                Assert.Equal("Drücken Sie die rote Taste.", TextOf(document.NativeBilingualDocument.Source.GetSegment(
                    second.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, second.Segment.Properties.Id).Segment));
                Assert.Equal(ConfirmationLevel.Unspecified, second.Segment.Properties.ConfirmationLevel);

                // Moves to the second segment and types its translation, with a word the dictionary lacks.
                Assert.True(view.GoToSegmentNumber(second.Segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, second.Segment.Properties.Id.Id, true, false));
                // Typing goes to the segment that GoToSegmentNumber made active. "rde" is the word
                // the dictionary is expected to lack.
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the rde button.");
                Assert.Equal("Press the rde button.", TextOf(second.Segment));
                Assert.True(document.IsDirty);

                // Confirms it, as the editor's key does.
                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();
                // The confirmation is stored on the segment's properties before anything is saved.
                Assert.Equal(ConfirmationLevel.Translated, second.Segment.Properties.ConfirmationLevel);

                // The spelling queue checks the segment typed in and marks the word Hunspell's English dictionary
                // lacks.
                _program.WaitFor(() => checkedSegments.Any(e => ReferenceEquals(e.Segment, second) && e.SpellingErrors.Count > 0));
                // Assert.Single requires exactly one error for the segment, and its word must be
                // "rde".
                Assert.Equal("rde", Assert.Single(document.GetSpellingErrors(second)).Word);

                bool saved = false;
                // Subscribing before Save means a save that finishes quickly still sets the flag.
                document.Saved += d => saved = true;
                document.Save();
                _program.WaitFor(() => saved);
                Assert.False(document.IsDirty);

                // The file saved again holds the translation, confirmed.
                var pair = ReadSegmentPairs(file.LocalFilePath).Single(p => TextOf(p.Source) == "Drücken Sie die rote Taste.");
                // Reads the file from disk again, so this checks the saved content rather than the
                // document in memory.
                Assert.Equal("Press the rde button.", TextOf(pair.Target));
                Assert.Equal(ConfirmationLevel.Translated, pair.Properties.ConfirmationLevel);

                // Close returns true once the saved, no longer dirty document has closed.
                Assert.True(document.Close());
            });
        }

        /// <summary>The segment pairs of the bilingual file, read through the file type manager.</summary>
        private static List<ISegmentPair> ReadSegmentPairs(string bilingualFile)
        {
            var pairs = new Pairs();
            // The callback handed to the converter does nothing with what it receives.
            var converter = new PocoFilterManager(true).GetConverter(bilingualFile, (sender, e) => { });
            converter.AddBilingualProcessor(pairs);
            // Parse sends each paragraph unit of the file to the processor, so the list is filled
            // only once this call returns.
            converter.Parse();
            return pairs.All;
        }

        private static string TextOf(IEnumerable<IAbstractMarkupData> container)
        {
            // Concatenates each item's ToString text, so any tags add their own text to the
            // result.
            return string.Concat(container.Select(item => item.ToString()));
        }

        /// <summary>
        /// Processor that gathers the segment pairs of every paragraph unit the converter sends it.
        /// </summary>
        private sealed class Pairs : AbstractBilingualContentProcessor
        {
            public readonly List<ISegmentPair> All = new List<ISegmentPair>();

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                All.AddRange(paragraphUnit.SegmentPairs);
                // Calling the base keeps the base processor's own handling of the unit after its
                // pairs are collected.
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }
    }
}
