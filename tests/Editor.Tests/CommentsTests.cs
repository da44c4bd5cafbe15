/*
 * Adds comments to segments through the plug-in integration API's active document, then checks
 * them on the editor's own document object, in the comments view part's grid, through the next and
 * previous comment actions, and after the delete actions of the comments repository. Each test
 * opens a prepared document in a fresh program, and the plug-in API's ActiveDocument is that same
 * opened document.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's comments (319) in the program as its bootstrapper builds it: a comment a plug-in adds to a segment
    /// is found among the document's comments, as a comment on that segment, and the comments window lists it.
    /// </summary>
    public class CommentsTests : IDisposable
    {
        /// <summary>
        /// One program per test instance, released in Dispose.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ACommentAddedToASegmentIsFoundAndListed()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                // The view part's control is taken before the document opens. Its grid is read at
                // the end, after the comment is added.
                var part = (System.Windows.Forms.Control)editorView.ViewParts["EditorView.CommentsViewPart"].ViewPart.GetControl();
                var translatable = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                // Waits until loading has completed and the edit control exists; before that the
                // document may not be ready for comments.
                _program.WaitFor(() => translatable.LoadStatus == JobStatus.Completed && translatable.EditingView?.TargetEditControl != null);
                Assert.Empty(translatable.Comments);

                // The same open document seen through the integration API's editor controller,
                // which is how a plug-in reaches it.
                var document = ApplicationHost<IntegrationApiTests.PlugInApplication>.Application.GetController<EditorController>().ActiveDocument;
                var second = document.SegmentPairs.ElementAt(1);
                document.AddCommentOnSegment(second, "Check the colour.", Severity.Medium);

                // Assert.Single returns the one comment, so its fields can be checked next.
                var comment = Assert.Single(translatable.Comments);
                Assert.Equal(CommentScope.Segment, comment.Scope);
                Assert.False(comment.IsSource);
                Assert.Equal(second.Properties.Id, comment.SegmentId);
                Assert.Equal("Check the colour.", comment.Text);
                Assert.Equal(Severity.Medium, comment.Severity);

                // The grid sits directly among the part's controls, not deeper, and it has exactly
                // one row for the one comment.
                var grid = part.Controls.OfType<DataGridView>().Single();
                var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Equal("Check the colour.", row.Cells["Comment"].Value);
            });
        }

        [Fact]
        public void TheCommentNavigationGoesToTheNextAndPreviousComment()
        {
            // Comments go on segments 0 and 2 and the caret starts in segment 1, so each direction
            // has exactly one comment to reach.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var translatable = _program.Open(container, file);
                var view = translatable.EditingView;
                var document = ApplicationHost<IntegrationApiTests.PlugInApplication>.Application.GetController<EditorController>().ActiveDocument;
                document.AddCommentOnSegment(document.SegmentPairs.ElementAt(0), "First.", Severity.Low);
                document.AddCommentOnSegment(document.SegmentPairs.ElementAt(2), "Third.", Severity.High);
                var second = translatable.TargetSegments.ElementAt(1);
                view.ActivateSegment(second, true, false);

                // Next moves forward from segment 1 to 2. Previous then moves from 2 back to 0,
                // passing segment 1 because it has no comment.
                window.ActionService.GetAction("GotoNextCommentAction").Execute();
                Assert.Same(translatable.TargetSegments.ElementAt(2), view.ActiveTargetSegment);
                Assert.Equal("Third.", CommentAtCaret(view));

                window.ActionService.GetAction("GotoPreviousCommentAction").Execute();
                Assert.Same(translatable.TargetSegments.ElementAt(0), view.ActiveTargetSegment);
                Assert.Equal("First.", CommentAtCaret(view));
            });
        }

        [Fact]
        public void TheCommentCommandsDeleteTheSelectedCommentAndThenAllComments()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var translatable = _program.Open(container, file);
                var document = ApplicationHost<IntegrationApiTests.PlugInApplication>.Application.GetController<EditorController>().ActiveDocument;
                document.AddCommentOnSegment(document.SegmentPairs.ElementAt(0), "First.", Severity.Low);
                document.AddCommentOnSegment(document.SegmentPairs.ElementAt(1), "Second.", Severity.High);
                var repository = container.GetInstance<ICommentsRepository>();
                Assert.Equal(2, repository.GetComments().Count());

                // Sets the selection in the repository directly, not in the window; the delete
                // action removes what is selected there.
                repository.SelectedComments = repository.GetComments().Where(comment => comment.Text == "First.").ToList();
                window.ActionService.GetAction("delete-comment-id").Execute();
                Assert.Equal("Second.", Assert.Single(translatable.Comments).Text);
                Assert.Single(repository.GetComments());

                // Removes the one comment left, from both the document and the repository.
                window.ActionService.GetAction("delete-all-comments-id").Execute();
                Assert.Empty(translatable.Comments);
                Assert.Empty(repository.GetComments());
            });
        }

        /// <summary>
        /// Walks up from the node at the start of the selection to the nearest comment container
        /// and returns the text of the last comment in its marker. It returns null when the caret
        /// is not inside a comment.
        /// </summary>
        private static string CommentAtCaret(SideBySideDocumentEditingView view)
        {
            var comment = view.TargetEditControl.Selection.From.Node.ParentFirstOrDefault<ICommentContainerNode>();
            return comment?.CommentMarker.Comments.GetItem(comment.CommentMarker.Comments.Count - 1).Text;
        }
    }
}
