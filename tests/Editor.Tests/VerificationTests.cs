using System;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Verification in the editor (319), in the program as its bootstrapper builds it: the verify action has the
    /// global verifiers (the QA checker, 334) read the open document, and their messages go to the messages view's
    /// service, placed on the segment they are about.
    /// </summary>
    public class VerificationTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void VerifyingTheDocumentPutsTheQaCheckersMessageForTheUntranslatedSegmentInTheMessagesView()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[1], true, false);
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "The red lamp is on.");

                bool completed = false;
                document.VerificationCompleted += (sender, e) => completed = true;
                window.ActionService.GetAction("VerifyActiveDocumentAction").Execute();
                _program.WaitFor(() => completed);

                // The first segment is untranslated: the QA checker warns about it, and only it.
                var messages = container.GetInstance<IMessagesService>().GetMessagesForDocument(document).ToList();
                var message = Assert.Single(messages);
                Assert.True(message.IsVerificationMessage);
                Assert.Equal(ErrorLevel.Warning, message.Level);
                Assert.Equal(segments[0].Segment.Properties.Id, message.FromLocation.SegmentId);
                Assert.Same(message, Assert.Single(container.GetInstance<IMessagesService>().GetMessagesForSegment(document, segments[0])));
            });
        }
    }
}
