using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Previews;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Preview.UI.Services;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's external previews (319) in the program as its bootstrapper builds it: the active document's file
    /// type offers a target preview, which is the target file as the file type writes it from what the editor holds;
    /// it opens in the file type's preview application, or, where none opens the file (as under Mono here), the
    /// failure is reported in the document's messages.
    /// </summary>
    public class PreviewTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheTargetPreviewIsTheTargetFileAsTheFileTypeWritesIt()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                var view = document.EditingView;
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var segment = document.TargetSegments.First().Segment;
                Assert.True(view.GoToSegmentNumber(segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id, true, false));
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Open the cover.");

                var manager = container.GetInstance<IApplicationPreviewManager>();
                Assert.Same(document, manager.Document);
                var action = window.ActionService.GetAction("PreviewToolBar_ExternalPreviewTargetAction");
                Assert.True(action.Enabled);
                using (var target = new PreviewTempFileGenerator().Generate(document, false))
                using (var source = new PreviewTempFileGenerator().Generate(document, true))
                {
                    Assert.Contains("Open the cover.", File.ReadAllText(target.FilePath));
                    Assert.Contains("Öffnen Sie die Abdeckung.", File.ReadAllText(source.FilePath));
                }

                var generated = false;
                manager.PreviewGenerated += (sender, e) => generated = true;
                var messages = container.GetInstance<IMessagesService>();
                action.Execute();
                _program.WaitFor(() => generated || messages.GetMessagesForDocument(document).Any());
                if (generated)
                {
                    var preview = container.GetInstance<IPreviewRegistry>().GetPreviewFile(document, GenerateType.ExternalTarget);
                    Assert.Contains("Open the cover.", File.ReadAllText(preview.FilePath));
                }
                else
                {
                    Assert.Contains(messages.GetMessagesForDocument(document), message => message.Text.Contains("external preview"));
                }
            });
        }
    }
}
