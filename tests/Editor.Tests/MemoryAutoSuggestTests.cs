using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The memories' auto-suggest (319's AnyAutoSuggest), in the program as its bootstrapper builds it: typing in the
    /// active segment's target suggests the words of its match from the project's memory that complete what is typed.
    /// </summary>
    public class MemoryAutoSuggestTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TypingSuggestsTheWordsOfTheMemorysFuzzyMatch()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                // Fuzzy matches are off by default; the memories' auto-suggest page turns them on.
                container.GetInstance<IAnyAutoSuggestPreferences>().EnableFuzzyTranslationMemoryMatch = true;
                // The segment is typed in from empty: its match is not applied as it opens.
                container.GetInstance<IEditorPreferences>().AutomationUserSettings.AutoTmApply = false;
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(segment, true, false);

                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "gree");
                var suggestions = document.EditingView.Intellisense;
                Assert.True(suggestions.IsSuggestionWindowActive);
                var suggestionWindow = (SuggestionWindow)suggestions.GetType().GetProperty("SuggestionWindow").GetValue(suggestions);
                Assert.Equal("green", suggestionWindow.SelectedSuggestion.Text);
                // The fuzzy memory match's icon.
                Assert.Equal(8, suggestionWindow.SelectedSuggestion.ImageIndex);
            });
        }

        [Fact]
        public void AnEmptyMachineTranslationUsersListLabelsTheMemorysMatchMachineTranslation()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var preferences = container.GetInstance<IAnyAutoSuggestPreferences>();
                preferences.EnableFuzzyTranslationMemoryMatch = true;
                // Empty means all users: every creator's memory entries count as machine translation.
                preferences.MachineTranslationCreatedByUsers = "";
                container.GetInstance<IEditorPreferences>().AutomationUserSettings.AutoTmApply = false;
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(segment, true, false);

                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "gree");
                var suggestions = document.EditingView.Intellisense;
                Assert.True(suggestions.IsSuggestionWindowActive);
                var suggestionWindow = (SuggestionWindow)suggestions.GetType().GetProperty("SuggestionWindow").GetValue(suggestions);
                Assert.Equal("green", suggestionWindow.SelectedSuggestion.Text);
                // The machine translation icon.
                Assert.Equal(9, suggestionWindow.SelectedSuggestion.ImageIndex);
            });
        }
    }
}
