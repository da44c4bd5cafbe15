using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest;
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

        /// <summary>
        /// Auto-text entered out of alphabetical order completes what is typed all the same.
        /// </summary>
        [Fact]
        public void TypingShowsAutoTextEnteredOutOfOrder()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Vielen Dank.\"}");
            _program.Run(null, (container, window) =>
            {
                container.GetInstance<IIntellisensePreferenceAutoText>().AutoTextEntries = "\nen-US\nZebra crossing\nThank you very much";
                var document = _program.Open(container, file);
                var second = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(second, true, false);

                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "Than");
                Assert.True(document.EditingView.Intellisense.IsSuggestionWindowActive);
            });
        }

        /// <summary>
        /// The add auto-text action adds the text selected in the target to the target language's auto-text, which is
        /// then suggested as the user types.
        /// </summary>
        [Fact]
        public void TheAddAutoTextActionAddsTheSelectedTextToTheAutoText()
        {
            var file = _program.PreparedFile("{\"a\": \"Mit freundlichen Grüßen\", \"b\": \"Freundliche Grüße\"}");
            _program.Run(null, (container, window) =>
            {
                var addAutoText = window.ActionService.GetAction("AddAutoTextAction");
                var document = _program.Open(container, file);
                var first = document.TargetSegments.First();
                document.EditingView.ActivateSegment(first, true, false);
                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "Best regards");
                var text = first.OfType<ITextNode>().Single();
                document.EditingView.TargetEditControl.Selection.MoveTo(new ContentRange(new Position(text, 0), new Position(first.EndNode)));

                addAutoText.Execute();
                Assert.Equal("\nen-US\nBest regards", container.GetInstance<IIntellisensePreferenceAutoText>().AutoTextEntries);
                var second = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(second, true, false);
                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "Best");
                Assert.True(document.EditingView.Intellisense.IsSuggestionWindowActive);
            });
        }

        /// <summary>
        /// The auto-suggest settings category is in the program's options, with its general, auto-text and memories'
        /// pages; the auto-text page saves the entries it shows.
        /// </summary>
        [Fact]
        public void TheAutoTextPageSavesTheEntries()
        {
            _program.Run(null, (container, window) =>
            {
                using (var options = container.GetInstance<ISettingsDialogFactory>().CreateUserSettingsDialog())
                {
                    var category = options.SettingsPageCategories["Editor_Intellisense_SettingsPage"];
                    var pageIds = options.GetInitializedCategory(category).SettingsPages.Select(page => page.Id).ToList();
                    Assert.Equal(new[] { "AutoSuggestion-General-ID", "AnyAutoSuggestPreferences", "IntellisenseUserPreference-AutoText" }, pageIds);
                    Assert.NotNull(options.ActivateSettingsPage("Editor_Intellisense_SettingsPage", "AutoSuggestion-General-ID").SettingsPage.GetControl());
                    Assert.NotNull(options.ActivateSettingsPage("Editor_Intellisense_SettingsPage", "AnyAutoSuggestPreferences").SettingsPage.GetControl());

                    var page = options.ActivateSettingsPage("Editor_Intellisense_SettingsPage", "IntellisenseUserPreference-AutoText").SettingsPage;
                    var control = (AutoSuggestAutoTextPageControl)page.GetControl();
                    control.AutoTextEntries = "\nde-DE\nMit freundlichen Grüßen\nVielen Dank";
                    page.Save();
                }
                Assert.Equal("\nde-DE\nMit freundlichen Grüßen\nVielen Dank", container.GetInstance<IIntellisensePreferenceAutoText>().AutoTextEntries);
            });
        }

        /// <summary>
        /// A plug-in's auto-suggest provider, disposed when the plug-in is discarded, releases what it holds.
        /// </summary>
        [Fact]
        public void ADisposedProviderReleasesWhatItHolds()
        {
            _program.Run(null, (container, window) =>
            {
                var provider = new GlossaryProvider();

                provider.Dispose();

                Assert.False(provider.Glossary.CanRead);
            });
        }

        private class GlossaryProvider : AbstractAutoSuggestProvider
        {
            public readonly MemoryStream Glossary = new MemoryStream();

            protected override IEnumerable<AbstractAutoSuggestResult> GetSuggestions(AbstractEditingContext context)
            {
                return Enumerable.Empty<AbstractAutoSuggestResult>();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    Glossary.Dispose();
                }
            }
        }

        /// <summary>
        /// The translation of a fragment match of the active segment (the subsegment results of its lookup, one put in
        /// them as a memory's fragment search would: the memories search no fragments here) completes what is typed.
        /// </summary>
        [Fact]
        public void TypingShowsAFragmentMatchsTranslation()
        {
            var file = _program.PreparedFile("{\"a\": \"Die rote Lampe leuchtet.\"}", ("Die rote Lampe ist aus.", "The red lamp is off."));
            _program.Run(null, (container, window) =>
            {
                // The lookup's results are the TM window's, which the program shows in the editor's view.
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);
                _program.WaitFor(() => container.GetInstance<IEditorService>().TranslationMemoryWindow?.EditorTranslationResults?.LookupResults != null);
                var results = container.GetInstance<IEditorService>().TranslationMemoryWindow.EditorTranslationResults.LookupResults;
                // "Die rote Lampe" (the segment's first five tokens) is found in the unit, whose "The red lamp" translates it.
                results.SubsegmentSearchResultsCollectionList = new List<SubsegmentSearchResultsCollection>
                {
                    new SubsegmentSearchResultsCollection
                    {
                        ResultsPerFragment = new List<SubsegmentSearchResults>
                        {
                            new SubsegmentSearchResults(0, 5, 5) { new SubsegmentSearchResult(FragmentMatchTests.Unit(), 0, 5, 0, 5, 0, 5, SubsegmentMatchType.Full, null, 1f) }
                        }
                    }
                };

                var target = document.EditingView.TargetEditControl.Control;
                SideBySideEditorTests.Type(target, "The r");
                Assert.True(document.EditingView.Intellisense.IsSuggestionWindowActive);
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(target, new object[] { new KeyEventArgs(Keys.Tab) });
                Assert.Equal("The red lamp", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }
    }
}
