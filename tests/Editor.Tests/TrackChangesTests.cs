/*
 * Drives the editor's track changes commands end to end on a freshly built program. Each test
 * prepares a small JSON file and opens it through IEditorService inside Run's callback. It waits
 * until loading finishes and the editing view has its target control, moves to a segment, and
 * types into it with tracking on. It then executes ribbon actions by their names and checks the
 * segment's text, its revision markers and the markup display state. Actions are fetched from the
 * window's action service, so their names must match the registered ones exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's track changes commands (319) in the program as its bootstrapper builds it: what is typed while the
    /// target tracks changes stands as a revision until the accept all or reject all command resolves it.
    /// </summary>
    public class TrackChangesTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance of the class for each test case, so every test, and each
        /// InlineData row, gets its own program.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        /// <summary>
        /// xunit calls Dispose after each test, which ends the program that test built.
        /// </summary>
        public void Dispose()
        {
            _program.Dispose();
        }

        /// <summary>
        /// Each row pairs an action name with the text the segment holds once it runs. Accepting
        /// keeps the typed insertion. Rejecting removes it, and the expected "" shows that the
        /// target held nothing else.
        /// </summary>
        [Theory]
        [InlineData("ReviewAction_TrackChanges_AcceptAllChanges", "Press the red button.")]
        [InlineData("ReviewAction_TrackChanges_RejectAllChanges", "")]
        public void ATrackedChangeIsAcceptedOrRejectedByTheCommand(string command, string resolved)
        {
            // The JSON's two entries give the document at least two target segments, and the test
            // works in the second one (ElementAt(1)).
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                // The cast to TranslatableDocument exposes LoadStatus, EditingView and
                // TargetSegments, which the rest of the body relies on.
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                // The wait ends on either Completed or Failed, so a failed load stops the wait and
                // is reported by the assertion that follows.
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                Assert.Equal(JobStatus.Completed, document.LoadStatus);
                var view = document.EditingView;
                // Typing needs TargetEditControl, which is only present once the view is
                // initialized.
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var second = document.TargetSegments.ElementAt(1).Segment;
                // The segment is addressed by its paragraph unit id and its own id. The assertion
                // ensures the caret is in the second segment before anything is typed.
                Assert.True(view.GoToSegmentNumber(second.ParentParagraphUnit.Properties.ParagraphUnitId.Id, second.Properties.Id.Id, true, false));

                // Tracking is switched on before typing, so the typed text is recorded as a
                // revision instead of plain content.
                view.TargetEditControl.TrackChanges = true;
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button.");
                // TextOf already reads the typed text while the revision markers are present, so
                // an unresolved insertion counts as segment text.
                Assert.Equal("Press the red button.", TextOf(second));
                Assert.NotEmpty(second.AllSubItems.OfType<IRevisionMarker>());

                // The action resolves every change. After it, no IRevisionMarker is left under the
                // segment, whichever command ran.
                window.ActionService.GetAction(command).Execute();
                Assert.Empty(second.AllSubItems.OfType<IRevisionMarker>());
                Assert.Equal(resolved, TextOf(second));
            });
        }

        [Fact]
        public void TheNextTrackedChangeIsFoundAndAcceptedWhereItIs()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                var view = document.EditingView;
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                // Both target segments are kept as the document's objects, not their inner
                // Segment, so the Assert.Same below can compare against view.ActiveTargetSegment.
                var first = document.TargetSegments.ElementAt(0);
                var second = document.TargetSegments.ElementAt(1);
                Assert.True(view.GoToSegmentNumber(second.Segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, second.Segment.Properties.Id.Id, true, false));
                view.TargetEditControl.TrackChanges = true;
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button.");
                // Going back to the first segment leaves the caret before the change. Finding it
                // therefore needs the forward search to cross into the second segment.
                Assert.True(view.GoToSegmentNumber(first.Segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, first.Segment.Properties.Id.Id, true, false));

                // The move finds the change in the second segment and the view selects it there.
                window.ActionService.GetAction("ReviewAction_TrackChanges_MoveToNextChange").Execute();
                Assert.Same(second, view.ActiveTargetSegment);
                // The selection's start node lies inside a revision marker container, which shows
                // the view selected the change itself and not just the segment.
                Assert.NotNull(view.ActiveTargetRange.From.Node.ParentFirstOrDefault<IRevisionMarkerContainerNode>());

                // AcceptSelected acts on the selection that the move made, so it must run after
                // the move.
                window.ActionService.GetAction("ReviewAction_TrackChanges_AcceptSelected").Execute();
                Assert.Empty(second.Segment.AllSubItems.OfType<IRevisionMarker>());
                Assert.Equal("Press the red button.", TextOf(second.Segment));
            });
        }

        [Fact]
        public void TheMarkupDisplayModeChosenIsShownAndKeptUntilAnEditShowsTheMarkupAgain()
        {
            // One segment is enough here, since only the display mode and the effect of one edit
            // are checked.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // The window's ribbon makes its actions when it starts, before a document opens.
                var showOriginal = window.ActionService.GetAction("ReviewAction_TrackChanges_ShowOriginal");
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                var view = document.EditingView;
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                // These are the stored preferences. Checking them shows that a mode choice is kept
                // in the settings, not only in the view.
                var displaySettings = container.GetInstance<IEditorPreferences>().EditorDisplaySettings.StandardEditControlDisplaySettings;

                // NoMarkup sets the view's mode and also turns ShowTrackedChanges off in the
                // stored settings.
                window.ActionService.GetAction("ReviewAction_TrackChanges_NoMarkup").Execute();
                Assert.Equal(MarkupDisplayMode.NoMarkup, view.SideBySideEditor.ShowTrackedChanges);
                Assert.False(displaySettings.ShowTrackedChanges);

                // ShowOriginal additionally hides the text tooltips in the side-by-side editor.
                showOriginal.Execute();
                Assert.Equal(MarkupDisplayMode.ShowOriginal, view.SideBySideEditor.ShowTrackedChanges);
                Assert.True(view.SideBySideEditor.HideTextTooltips);

                // Editing while only the original shows brings the markup back.
                var segment = document.TargetSegments.First().Segment;
                Assert.True(view.GoToSegmentNumber(segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id, true, false));
                // Typing while only the original is shown switches the view back to ShowMarkup. It
                // also shows the tooltips again and turns the stored setting back on.
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Open");
                Assert.Equal(MarkupDisplayMode.ShowMarkup, view.SideBySideEditor.ShowTrackedChanges);
                Assert.False(view.SideBySideEditor.HideTextTooltips);
                Assert.True(displaySettings.ShowTrackedChanges);
            });
        }

        /// <summary>
        /// Concatenates each item's ToString in order. A segment holding only the tracked insertion
        /// "Press the red button." yields that string, and an empty segment yields "".
        /// </summary>
        private static string TextOf(IEnumerable<IAbstractMarkupData> container)
        {
            return string.Concat(container.Select(item => item.ToString()));
        }
    }
}
