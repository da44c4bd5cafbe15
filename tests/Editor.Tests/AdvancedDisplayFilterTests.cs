/*
 * Drives the advanced display filter in the running program on a three-segment document, comparing
 * after each step the rows left visible in the target and source edit controls, mapped back to
 * their source text. ShownSources picks the visible segment rows, and SourceText finds each row's
 * source segment in the native bilingual document and joins its text. The steps build on each
 * other: the comment action and the selection filter act on what the earlier filter left shown,
 * and clearing restores every row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;
using Xunit;
using TaskStatus = Garletor.ProjectAutomation.Core.TaskStatus;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The advanced display filter (322) in the program as its bootstrapper builds it: a document of a project opens in
    /// the editor view, whose filter view part shows only the segments holding the text, and whose add comment action
    /// comments the segments shown.
    /// </summary>
    public class AdvancedDisplayFilterTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheFilterShowsTheSegmentsHoldingTheTextAndTheAddCommentActionCommentsThem()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Die rote Lampe leuchtet.\"}");
            // The first delegate receives the loaded modules and fails the test if the filter's
            // module is absent; the second gets the container and main window.
            _program.Run(modules => Assert.Contains(modules, m => m is AdvancedDisplayFilterModule), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];

                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                // Either end state stops the wait, so a failed load fails on the next assert
                // instead of waiting for Completed.
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                Assert.Equal(JobStatus.Completed, document.LoadStatus);
                var view = document.EditingView;
                // The edit controls exist only once the view has initialized, and ShownSources
                // reads their rows.
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var filter = (DisplayFilterController)editorView.ViewParts.Single(part => part.Id == "AdvancedDisplayFilterViewPart").ViewPart;

                // Only the segments whose source holds the text are shown, on both sides.
                filter.SearchText = "ROTE";
                // The capitalized search still matches "rote" in two of the three sources, so the
                // match ignores case; the 2 returned is the count of those segments.
                Assert.Equal(2, filter.ApplyFilter());
                Assert.Equal(new[] { "Drücken Sie die rote Taste.", "Die rote Lampe leuchtet." }, ShownSources(view.TargetEditControl, document));
                Assert.Equal(ShownSources(view.TargetEditControl, document), ShownSources(view.SourceEditControl, document));

                // The add comment action comments the two segments shown, and only those.
                filter.CommentText = "Check the colour.";
                window.ActionService.GetAction(TranslationStudioConstants.AdvancedDisplayFilter_AddCommentToFilteredSegments).Execute();
                var commented = document.TargetSegments.Where(node => node.Segment.AllSubItems.OfType<ICommentMarker>()
                    .Any(marker => marker.Comments.Comments.Any(comment => comment.Text == "Check the colour.")));
                // The commented targets, mapped to their sources, must equal the shown rows in
                // order, so a comment on the hidden first segment fails the test.
                Assert.Equal(ShownSources(view.TargetEditControl, document), commented.Select(node => SourceText(document, node.Segment)));

                // The word selected in a source segment becomes the filter.
                var lamp = view.SourceEditControl.Rows[2].SegmentContainer.FindAllNodes(node => node is ITextNode, true).Cast<ITextNode>().Single();
                // "Die rote " is 9 characters and "Die rote Lampe" 14, so offsets 9 to 14 of the
                // third row's single text node select "Lampe".
                view.SourceEditControl.Selection.From = new Position(lamp, "Die rote ".Length);
                view.SourceEditControl.Selection.Upto = new Position(lamp, "Die rote Lampe".Length);
                window.ActionService.GetAction(TranslationStudioConstants.AdvancedDisplayFilter_FilterSelection).Execute();
                // Only the third source holds "Lampe", so the filter narrows to that one segment.
                Assert.Equal(new[] { "Die rote Lampe leuchtet." }, ShownSources(view.TargetEditControl, document));

                // Searched in the targets, which hold no text, the filter shows no segment.
                window.ActionService.GetAction(TranslationStudioConstants.AdvancedDisplayFilter_FilterTarget).Execute();
                Assert.Equal(SearchLocation.Target, filter.SearchLocation);
                // The targets hold comments but no text, so searching them for the selected word
                // shows no row.
                Assert.Empty(ShownSources(view.TargetEditControl, document));

                // Cleared, every segment shows again.
                filter.ClearFilter();
                Assert.Equal(3, ShownSources(view.TargetEditControl, document).Count);
            });
        }

        private static List<string> ShownSources(Garletor.DesktopEditor.EditorApi.IFrameworkEditControl control, ITranslatableDocument document)
        {
            // Non-segment rows and rows hidden by the filter are skipped.
            return control.Rows.Where(row => row.IsSegment && !row.Hidden)
                .Select(row => SourceText(document, row.SegmentContainer.Segment))
                .ToList();
        }

        private static string SourceText(ITranslatableDocument document, ISegment target)
        {
            // Edit-control rows hold target segments, so the source is looked up by the paragraph
            // unit id and segment id the pair shares.
            var source = document.NativeBilingualDocument.Source.GetSegment(target.ParentParagraphUnit.Properties.ParagraphUnitId, target.Properties.Id).Segment;
            // Only plain text items are joined, so tags and comment markers add no characters.
            return string.Concat(source.AllSubItems.OfType<IText>().Select(text => text.Properties.Text));
        }
    }
}
