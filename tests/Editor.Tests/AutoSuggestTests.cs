using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Auto-suggest (319) in the program as its bootstrapper builds it: typing in a target segment shows the auto-text
    /// that completes what is typed, and accepting it inserts the rest of it.
    /// </summary>
    public class AutoSuggestTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TypingShowsTheAutoTextAndAcceptingItInsertsIt()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Vielen Dank.\"}");
            _program.Run(null, (container, window) =>
            {
                container.GetInstance<IIntellisensePreferenceAutoText>().AutoTextEntries = "\nen-US\nThank you very much";
                var document = _program.Open(container, file);
                var second = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(second, true, false);
                var target = document.EditingView.TargetEditControl.Control;

                SideBySideEditorTests.Type(target, "Than");
                // The editing view's auto-suggest is internal to the editor: its window is read through its property.
                var suggestions = document.EditingView.Intellisense;
                Assert.True(suggestions.IsSuggestionWindowActive);
                var suggestionWindow = (SuggestionWindow)suggestions.GetType().GetProperty("SuggestionWindow").GetValue(suggestions);
                Assert.Equal("Thank you very much", suggestionWindow.SelectedSuggestion.Text);

                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(target, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal("Thank you very much", string.Concat(second.Segment.Select(item => item.ToString())));
                Assert.False(suggestions.IsSuggestionWindowActive);
            });
        }
    }
}
