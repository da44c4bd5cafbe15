using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The tag display mode actions (319) in the program as its bootstrapper builds it: one sets the mode of the editor
    /// and the memory and concordance windows, the open document's editor shows tags in it and only that action is ticked.
    /// </summary>
    public class TagDisplayModeActionsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheIdTagDisplayActionShowsTagIdsInTheOpenEditor()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var preferences = container.GetInstance<IEditorPreferences>();
                var id = window.ActionService.GetAction("EditorView.IdTagDisplayAction");
                var full = window.ActionService.GetAction("EditorView.FullTagDisplayAction");

                id.Execute();

                Assert.Equal(TagDisplayMode.TagId, document.EditingView.SideBySideEditor.TagDisplayMode);
                Assert.Equal(TagDisplayMode.TagId, preferences.TranslationMemoryWindowSettings.TagDisplayMode.Value);
                Assert.True(id.Checked);
                Assert.False(full.Checked);
            });
        }
    }
}
