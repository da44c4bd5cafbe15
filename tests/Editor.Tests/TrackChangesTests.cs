using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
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
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Theory]
        [InlineData("ReviewAction_TrackChanges_AcceptAllChanges", "Press the red button.")]
        [InlineData("ReviewAction_TrackChanges_RejectAllChanges", "")]
        public void ATrackedChangeIsAcceptedOrRejectedByTheCommand(string command, string resolved)
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                Assert.Equal(JobStatus.Completed, document.LoadStatus);
                var view = document.EditingView;
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var second = document.TargetSegments.ElementAt(1).Segment;
                Assert.True(view.GoToSegmentNumber(second.ParentParagraphUnit.Properties.ParagraphUnitId.Id, second.Properties.Id.Id, true, false));

                view.TargetEditControl.TrackChanges = true;
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button.");
                Assert.Equal("Press the red button.", TextOf(second));
                Assert.NotEmpty(second.AllSubItems.OfType<IRevisionMarker>());

                window.ActionService.GetAction(command).Execute();
                Assert.Empty(second.AllSubItems.OfType<IRevisionMarker>());
                Assert.Equal(resolved, TextOf(second));
            });
        }

        private static string TextOf(IEnumerable<IAbstractMarkupData> container)
        {
            return string.Concat(container.Select(item => item.ToString()));
        }
    }
}
