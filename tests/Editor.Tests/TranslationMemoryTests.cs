/*
 * Drives the editor's translation memory features through a freshly built program per test. Each
 * file's JSON gives the source segments, and the optional (source, target) pairs are the units a
 * lookup or concordance search can find. Tests open the file with _program.Open and activate a
 * segment to get its lookup. They then apply, update, search or execute named window actions, and
 * check match scores, segment text, confirmation levels, import results delivered through
 * SegmentUpdated, and messages. Order matters: a segment must be active before it has results, a
 * match must be applied before it can go into the memory, and the TM view part must be shown
 * before opening wherever the TM window's results are read.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's translation memory lookups (319), in the program as its bootstrapper builds it: the open
    /// document's translation provider is the project's cascade, which looks up the active segment's matches, takes
    /// the document's confirmed translations and searches the memories' concordance; a match applies to its segment.
    /// </summary>
    public class TranslationMemoryTests : System.IDisposable
    {
        /// <summary>
        /// xunit builds a new instance per test, so each test runs against its own program.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        /// <summary>
        /// Called by xunit after each test to end that test's program.
        /// </summary>
        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheActiveSegmentsMatchComesFromTheProjectsMemoryIsAppliedAndItsConcordanceFindsAUnit()
        {
            // Neither seeded unit equals a segment's source: "grüne" differs from "rote", and the
            // lamp sentences differ. The first lookup can therefore only return a fuzzy match.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."), ("Die Lampe ist aus.", "The lamp is off."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                // Activating the segment starts its lookup. The results are read immediately and
                // must already be Completed, so the lookup finishes before ActivateSegment
                // returns.
                view.ActivateSegment(segments[0], true, false);

                var results = view.ActiveSegmentTranslationResults;
                Assert.NotNull(results);
                Assert.Equal(TranslationResultsStatus.Completed, results.Status);
                // Only the green-button unit is close enough to the first source to be returned.
                // The lamp unit is not among the results.
                var match = Assert.Single(results.LookupResults.Results);
                Assert.Equal("Press the green button.", match.MemoryTranslationUnit.TargetSegment.ToPlain());
                // The range 50 to 99 pins the match as fuzzy: it is neither exact nor too weak to
                // be listed.
                Assert.InRange(match.ScoringResult.Match, 50, 99);

                // The match applied and confirmed is the segment's translation, from the memory; added to the memory,
                // the segment's next lookup finds it whole.
                document.ApplySegmentTranslation(segments[0], match, true);
                Assert.Equal("Press the green button.", string.Concat(segments[0].Segment.Select(item => item.ToString())));
                Assert.Equal(Garletor.Core.Globalization.ConfirmationLevel.Translated, segments[0].Segment.Properties.ConfirmationLevel);
                // The origin type "tm" records that the text came from a memory match, not from
                // typing.
                Assert.Equal("tm", segments[0].Segment.Properties.TranslationOrigin.OriginType);
                LanguagePlatform.TranslationMemory.ImportResult imported = null;
                // The handler keeps the latest import result so the next assertions can read what
                // the update did.
                document.SegmentUpdated += (sender, e) => imported = e.Result;
                // The memory holds no unit with this source yet, so the update adds one, giving
                // Action.Add.
                document.UpdateSegmentToTranslationMemory(segments[0], false);
                Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, imported.Action);
                // The unit just added has the segment's own source, so a fresh lookup now ranks it
                // first at 100.
                view.TryTranslateActiveSegment();
                Assert.Equal(100, view.ActiveSegmentTranslationResults.LookupResults.Results[0].ScoringResult.Match);

                IConcordanceSearchResults found = null;
                // The handler is subscribed before searching, and found is read right after
                // ConcordanceSearch returns, so the event is raised during that call.
                document.EditorTranslationProvider.ConcordanceSearchFinished += concordance => found = concordance;
                document.EditorTranslationProvider.ConcordanceSearch("Lampe", ConcordanceSearchMode.Source);
                // "Lampe" occurs in only one seeded unit. The document's own "rote Lampe" segment
                // was never added to the memory.
                var hit = Assert.Single(found.LookupResults.Results);
                Assert.Equal("The lamp is off.", hit.MemoryTranslationUnit.TargetSegment.ToPlain());
                // The provider keeps each search's results object, and entry 0 is the same object
                // the event delivered.
                Assert.Same(found, document.EditorTranslationProvider.ConcordanceSearchHistory[0]);
            });
        }

        /// <summary>
        /// The TU converter wrapper the editor's module registers makes a segment pair's translation unit with the
        /// target's tracked changes included as tags, or accepted; the source holds none.
        /// </summary>
        [Fact]
        public void TheTuConverterWrapperIncludesOrAcceptsTheTargetsTrackedChanges()
        {
            // No memory units are needed, since the converter is fed the segment pair directly.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segment = document.TargetSegments.First().Segment;
                Assert.True(view.GoToSegmentNumber(segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id, true, false));
                view.TargetEditControl.TrackChanges = true;
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button.");
                var pair = segment.ParentParagraphUnit.GetSegmentPair(segment.Properties.Id);
                // German source and English target, matching the file's source text and the
                // program's English language.
                var languages = new LanguagePlatform.Core.LanguagePair(new System.Globalization.CultureInfo("de-DE"), EditorProgram.English.CultureInfo);
                var wrapper = container.GetInstance<Garletor.TranslationStudio.Editor.TranslationMemory.ITUConverterWrapper>();

                // The two calls differ in the eighth argument and the trailing one given only
                // here. This call keeps the typed insertion as a tag whose id contains "|Insert|".
                // The next one, with the eighth set, yields the accepted plain text.
                var included = wrapper.BuildLinguaTranslationUnit(languages, null, null, pair, null, false, false, false, out var sourceChanges, true);
                // Only the target was edited, so the source reports no tracked changes.
                Assert.False(sourceChanges);
                Assert.Contains(included.TargetSegment.Elements.OfType<LanguagePlatform.Core.Tag>(), tag => tag.TagID.Contains("|Insert|"));
                var accepted = wrapper.BuildLinguaTranslationUnit(languages, null, null, pair, null, false, false, true, out _);
                Assert.Equal("Press the red button.", accepted.TargetSegment.ToPlain());
            });
        }

        [Fact]
        public void TheConcordanceWindowShowsTheUnitsItsSearchFindsGoesBackToAnEarlierSearchAndIsCleared()
        {
            var file = _program.PreparedFile("{\"a\": \"Die rote Lampe leuchtet.\"}",
                ("Die Lampe ist aus.", "The lamp is off."), ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                // Showing the window makes ConcordanceSearchWindow available from the service.
                container.GetInstance<IEditorService>().ShowConcordanceSearchWindow(false);
                var concordance = container.GetInstance<IEditorService>().ConcordanceSearchWindow;
                Assert.NotNull(concordance);
                var previous = window.ActionService.GetAction("ShowPreviousConcordanceResultsAction");
                // With no search made yet there is nothing to go back to, so the previous action
                // is disabled.
                Assert.False(previous.Enabled);
                Assert.True(concordance.IsSourceSearch);
                // The default source search for "Lampe" finds the lamp unit, and TryPerformSearch
                // returns true when the search succeeds.
                Assert.True(concordance.TryPerformSearch("Lampe"));
                Assert.Equal("The lamp is off.", concordance.CurrentSearchResult.MemoryTranslationUnit.TargetSegment.ToPlain());
                // The hit is the row of the window's results grid, its target beside its source.
                var control = (System.Windows.Forms.Control)((Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"]).ViewParts["EditorView.ConcordanceSearchViewPart"].ViewPart.GetControl();
                // The results grid is looked up among the view part control's children by its
                // control name.
                var grid = (Garletor.TranslationStudio.Common.TranslationMemory.SearchResultTranslationMemoryControl)control.Controls["resultsGrid"];
                // Rows without a SegmentContainer are not results, so exactly one real row is
                // expected for the single hit.
                var row = Assert.Single(grid.SideBySideEditor.Target.Rows, r => r.SegmentContainer != null);
                Assert.Equal("The lamp is off.", string.Concat(row.SegmentContainer.OfType<Garletor.DesktopEditor.EditorApi.ITextNode>().Select(node => node.Text.Properties.Text)));
                // A second search gives the window an earlier search to return to, which enables
                // the previous action.
                Assert.True(concordance.TryPerformSearch("Taste"));
                Assert.Equal("Press the green button.", concordance.CurrentSearchResult.MemoryTranslationUnit.TargetSegment.ToPlain());

                // The tool bar's previous search action shows the first search again; clearing empties the history.
                Assert.True(previous.Enabled);
                // Going back restores the first search's text and its hit as the current result.
                previous.Execute();
                Assert.Equal("Lampe", concordance.CurrentConcordanceSearchResults.SearchText);
                Assert.Equal("The lamp is off.", concordance.CurrentSearchResult.MemoryTranslationUnit.TargetSegment.ToPlain());
                window.ActionService.GetAction("ClearConcordanceWindowAction").Execute();
                Assert.Null(concordance.CurrentConcordanceSearchResults);
                Assert.DoesNotContain(grid.SideBySideEditor.Target.Rows, r => r.SegmentContainer != null);
                // Clearing the window also empties the provider's search history, which the window
                // and the provider share.
                Assert.Equal(0, document.EditorTranslationProvider.ConcordanceSearchHistory.Count);
            });
        }

        [Fact]
        public void TheTmWindowShowsTheActiveSegmentsMatchAndItsApplyActionFillsTheTarget()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                // The editor's layout shows the TM window before a document opens.
                var editorView = (Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"];
                // The TM view part is shown on the active editor view before the document opens,
                // so the window is in place to show the first lookup.
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);

                var tmWindow = container.GetInstance<IEditorService>().TranslationMemoryWindow;
                Assert.NotNull(tmWindow);
                // The window's results arrive after activation, so the test waits until it has
                // them. The second delegate describes the provider and result status alongside the
                // wait.
                _program.WaitFor(() => tmWindow.HasResults, () => $"provider {tmWindow.EditorTranslationProvider != null}, results {tmWindow.EditorTranslationResults?.Status}");
                Assert.Equal("Press the green button.", tmWindow.CurrentSearchResult.MemoryTranslationUnit.TargetSegment.ToPlain());
                var apply = window.ActionService.GetAction("ApplyActiveSegmentTranslationAction");
                // Apply becomes enabled only once there is a result to apply, so the test waits
                // before executing it.
                _program.WaitFor(() => apply.Enabled);
                apply.Execute();
                Assert.Equal("Press the green button.", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }

        /// <summary>
        /// Translating the active segment (Ctrl+Shift+T) looks it up again through the translator factory's translator:
        /// the TM window shows the new lookup, which finds the unit added since, and its apply action applies it.
        /// </summary>
        [Fact]
        public void TranslateActiveSegmentLooksTheSegmentUpAgainAndTheTmWindowShowsAndAppliesTheNewMatch()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var editorView = (Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);
                var tmWindow = container.GetInstance<IEditorService>().TranslationMemoryWindow;
                _program.WaitFor(() => tmWindow.HasResults);
                // The seeded unit differs from the source, so the first result is a fuzzy match.
                Assert.InRange(tmWindow.CurrentSearchResult.ScoringResult.Match, 50, 99);

                // The fuzzy match confirmed goes into the memory as the segment's own unit; the target is cleared.
                document.ApplySegmentTranslation(segment, tmWindow.CurrentSearchResult, true);
                // The applied fuzzy text goes into the memory under the segment's own source,
                // creating the exact unit the later lookup should find.
                document.UpdateSegmentToTranslationMemory(segment, false);
                // Clearing the target leaves the segment empty, so the later apply alone decides
                // its text.
                window.ActionService.GetAction("ClearTargetSegmentAction").Execute();
                IEditorTranslationResults finished = null;
                // The results object from the provider's TranslationFinished event is captured so
                // it can be compared by identity.
                document.EditorTranslationProvider.TranslationFinished += results => finished = results;
                var translate = window.ActionService.GetAction("TranslateActiveSegmentAction");
                _program.WaitFor(() => translate.Enabled);
                translate.Execute();

                // The window and the view hold the very object the provider raised, so one lookup
                // feeds both.
                Assert.Same(finished, tmWindow.EditorTranslationResults);
                Assert.Same(finished, document.EditingView.ActiveSegmentTranslationResults);
                // The window's current result follows the new lookup, whose top match is now the
                // exact unit added above.
                _program.WaitFor(() => tmWindow.CurrentSearchResult?.ScoringResult.Match == 100);
                window.ActionService.GetAction("ApplyActiveSegmentTranslationAction").Execute();
                Assert.Equal("Press the green button.", string.Concat(segment.Segment.Select(item => item.ToString())));
                // The target came from the 100% match, and its origin records that percentage.
                Assert.Equal(100, segment.Segment.Properties.TranslationOrigin.MatchPercent);
            });
        }

        [Fact]
        public void TheTmActionsApplyTheWindowsResultAddTheTranslationToTheMemoryAndCopyAllSourceFillsTheEmptyTargets()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var editorView = (Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                // The window's tool bars make their actions as it starts, before a document opens.
                var apply = window.ActionService.GetAction("ApplyTranslationAction");
                // The add action is fetched before opening as well, since it exists from the
                // window's start.
                var addToMemory = window.ActionService.GetAction("AddNewTranslationToTranslationMemoryAction");
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();
                document.EditingView.ActivateSegment(segments[0], true, false);

                // The apply action becomes enabled once the window has a result for the active
                // segment.
                _program.WaitFor(() => apply.Enabled);
                var toggleFocus = window.ActionService.GetAction("TranslationResultsToggleSourceTargetFocusAction");
                Assert.True(toggleFocus.Enabled);
                // The focus toggle is enabled while results are shown. Running it before apply
                // still leaves apply filling the target.
                toggleFocus.Execute();
                apply.Execute();
                Assert.Equal("Press the green button.", string.Concat(segments[0].Segment.Select(item => item.ToString())));
                LanguagePlatform.TranslationMemory.ImportResult imported = null;
                document.SegmentUpdated += (sender, e) => imported = e.Result;
                Assert.True(addToMemory.Enabled);
                addToMemory.Execute();
                // This source had no unit of its own in the memory, so the update is an Add.
                Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, imported.Action);

                // Copy all source fills the empty target only, as one edit.
                window.ActionService.GetAction("CopyAllSourceToTargetAction").Execute();
                // The copy fills the second segment after the action returns, so the test waits
                // until that segment has content.
                _program.WaitFor(() => segments[1].Segment.Any());
                Assert.Equal("Die rote Lampe leuchtet.", string.Concat(segments[1].Segment.Select(item => item.ToString())));
                // The first segment already had a translation, and the copy leaves it unchanged.
                Assert.Equal("Press the green button.", string.Concat(segments[0].Segment.Select(item => item.ToString())));
            });
        }

        /// <summary>
        /// The user's automation settings: with auto-apply off an opened segment's target stays empty; with it on, an
        /// opened segment whose memory holds a 100% match takes it, confirmed as the settings confirm applied 100%
        /// matches, and the document tells that it translated by itself.
        /// </summary>
        [Fact]
        public void OpeningASegmentAppliesItsPerfectMatchAndConfirmsItAsTheAutomationSettingsSay()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die Abdeckung.\"}", ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                // The settings object is changed in place, and the changes act on segments
                // activated afterwards.
                var automation = container.GetInstance<IEditorPreferences>().AutomationUserSettings;
                automation.AutoTmApply = false;
                automation.AutoConfirmApplied100Match = true;
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[0], true, false);
                // With auto-apply off, activation leaves the target empty even though a fuzzy
                // match exists.
                Assert.Empty(segments[0].Segment);

                // The segment's translation goes into the memory, and the target is cleared.
                // The memory takes a translation of the same source from elsewhere (the document's own updates forget
                // what was looked up ahead).
                var source = new Garletor.LanguagePlatform.Core.Segment(new System.Globalization.CultureInfo("de-DE"));
                source.Add("Drücken Sie die rote Taste.");
                var target = new Garletor.LanguagePlatform.Core.Segment(EditorProgram.English.CultureInfo);
                target.Add("Press the red button.");
                // The unit is added directly through the cascade's only entry, not through the
                // document. Its source is identical to the first segment's, so a later lookup
                // scores it 100.
                document.EditorTranslationProvider.TranslationSearchCascade.CascadeEntries.Single().TranslationProviderLanguageDirection.AddTranslationUnits(
                    new[] { new Garletor.LanguagePlatform.TranslationMemory.TranslationUnit(source, target) }, new Garletor.LanguagePlatform.TranslationMemory.ImportSettings());
                document.ClearTargetSegment(segments[0], false);
                var autoTranslating = new List<bool>();
                // Each value the event raises is appended, so the list records the sequence of
                // state changes.
                document.AutoTranslatingStateChanged += autoTranslating.Add;
                automation.AutoTmApply = true;
                view.ActivateSegment(segments[1], true, false);
                // Moving to the second segment and back activates the first one again. That makes
                // a new lookup, which finds the exact unit, and auto-apply takes it.
                view.ActivateSegment(segments[0], true, false);
                Assert.Equal("Press the red button.", string.Concat(segments[0].Segment.Select(item => item.ToString())));
                // AutoConfirmApplied100Match set earlier is why the applied exact match is
                // Translated.
                Assert.Equal(Garletor.Core.Globalization.ConfirmationLevel.Translated, segments[0].Segment.Properties.ConfirmationLevel);
                // The state is raised true as the automatic translation starts and false as it
                // ends, once each.
                Assert.Equal(new[] { true, false }, autoTranslating);
            });
        }

        /// <summary>
        /// With the automation settings' prefetching on, the segment after the active one is looked up once the window
        /// is idle, and opening it takes those results: a translation the memory took meanwhile from elsewhere is not among them. With
        /// it off, the segment is looked up as it opens and finds that translation.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WithPrefetchingTheNextSegmentOpensWithTheResultsLookedUpAhead(bool prefetch)
        {
            // Both segments share one source, so a lookup made ahead for the second matches what
            // the first found.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Drücken Sie die rote Taste.\"}", ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var automation = container.GetInstance<IEditorPreferences>().AutomationUserSettings;
                automation.AutoTmApply = false;
                automation.PrefetchTranslations = prefetch;
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[0], true, false);
                var passes = 0;
                // The predicate is false on its first check (0 > 0, passes becomes 1) and true on
                // its second (1 > 0). The wait therefore returns only after one further pass,
                // which leaves idle time for a prefetch.
                _program.WaitFor(() => passes++ > 0);

                // The memory takes a translation of the same source from elsewhere (the document's own updates forget
                // what was looked up ahead).
                var source = new Garletor.LanguagePlatform.Core.Segment(new System.Globalization.CultureInfo("de-DE"));
                source.Add("Drücken Sie die rote Taste.");
                var target = new Garletor.LanguagePlatform.Core.Segment(EditorProgram.English.CultureInfo);
                target.Add("Press the red button.");
                document.EditorTranslationProvider.TranslationSearchCascade.CascadeEntries.Single().TranslationProviderLanguageDirection.AddTranslationUnits(
                    new[] { new Garletor.LanguagePlatform.TranslationMemory.TranslationUnit(source, target) }, new Garletor.LanguagePlatform.TranslationMemory.ImportSettings());
                // Opening the second segment either takes the results fetched ahead or looks it up
                // now.
                view.ActivateSegment(segments[1], true, false);
                // Fetched ahead, the results predate the new unit, so the green fuzzy match leads.
                // Looked up on opening, the exact red unit ranks first.
                Assert.Equal(prefetch ? "Press the green button." : "Press the red button.", view.ActiveSegmentTranslationResults.LookupResults.Results[0].MemoryTranslationUnit.TargetSegment.ToPlain());
            });
        }

        [Fact]
        public void ClearUnconfirmedEmptiesTheDraftTargetsOnlyAndClearTargetTheActiveOne()
        {
            var file = _program.PreparedFile("{\"a\": \"Die rote Lampe.\", \"b\": \"Die Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();
                // Copying sources gives both targets content to clear.
                window.ActionService.GetAction("CopyAllSourceToTargetAction").Execute();
                _program.WaitFor(() => segments.All(segment => segment.Segment.Any()));
                // Only the first segment is confirmed, which leaves the second as the unconfirmed
                // one.
                segments[0].Segment.Properties.ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel.Translated;

                window.ActionService.GetAction("ClearUnconfirmedTargetSegmentsAction").Execute();
                // The clear empties the second target after the action returns, so the test waits
                // for it, then checks that the confirmed first target is kept.
                _program.WaitFor(() => !segments[1].Segment.Any());
                Assert.Equal("Die rote Lampe.", string.Concat(segments[0].Segment.Select(item => item.ToString())));

                document.EditingView.ActivateSegment(segments[0], true, false);
                var clear = window.ActionService.GetAction("ClearTargetSegmentAction");
                // The clear target action is enabled once a segment with content is active.
                Assert.True(clear.Enabled);
                clear.Execute();
                Assert.Empty(segments[0].Segment);
            });
        }

        [Fact]
        public void AnInteractiveUpdateOfTheSameTranslationCountsItsUse()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}", ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segment = document.TargetSegments.First();
                view.ActivateSegment(segment, true, false);
                // The top match is applied and confirmed so that there is a translation to send to
                // the memory.
                document.ApplySegmentTranslation(segment, view.ActiveSegmentTranslationResults.LookupResults.Results[0], true);
                LanguagePlatform.TranslationMemory.ImportResult imported = null;
                document.SegmentUpdated += (sender, e) => imported = e.Result;
                document.UpdateSegmentToTranslationMemory(segment, false);
                Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, imported.Action);

                // The editor's update settings count each use of a unit the translation matches.
                document.UpdateSegmentToTranslationMemory(segment, false);
                // The same source and target already exist in the memory, so the second update
                // merges into that unit.
                Assert.Equal(LanguagePlatform.TranslationMemory.Action.Merge, imported.Action);
                view.TryTranslateActiveSegment();
                var unit = view.ActiveSegmentTranslationResults.LookupResults.Results[0].MemoryTranslationUnit;
                Assert.Equal(100, view.ActiveSegmentTranslationResults.LookupResults.Results[0].ScoringResult.Match);
                // After one add and one merge of the same translation, the unit found at 100 shows
                // a use count of 1.
                Assert.Equal(1, unit.SystemFields.UseCount);
            });
        }

        [Fact]
        public void AnUpdateTheMemoriesRefuseIsReportedInTheMessages()
        {
            // The only unit is unrelated to the segment, and the segment itself is never
            // translated.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}", ("Die Lampe ist aus.", "The lamp is off."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                LanguagePlatform.TranslationMemory.ImportResult imported = null;
                document.SegmentUpdated += (sender, e) => imported = e.Result;

                // The segment has no translation: the memory refuses it, and the messages tell the document so.
                document.UpdateSegmentToTranslationMemory(segment, false);
                Assert.Equal(LanguagePlatform.TranslationMemory.Action.Error, imported.Action);
                // Exactly one message is filed for this document by the refused update.
                var message = Assert.Single(container.GetInstance<IMessagesService>().GetMessagesForDocument(document));
                Assert.Equal(FileTypeSupport.Framework.NativeApi.ErrorLevel.Warning, message.Level);
                // The message text is a fixed prefix followed by the import result's error code.
                Assert.Equal("Translation update failed " + imported.ErrorCode, message.Text);
            });
        }

        /// <summary>
        /// The project's memory fails the active segment's lookup (its file is no longer a memory's): the TM window puts
        /// what the cascade reported in the messages, once, named by the memory.
        /// </summary>
        [Fact]
        public void ALookupTheMemoryFailsIsReportedInTheMessages()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}", ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var editorView = (Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                editorView.ShowViewPart(editorView.ViewParts["EditorView.TranslationMemoryViewPart"]);
                var document = _program.Open(container, file);
                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                // The cast to FileBasedTranslationMemory gives the path of the memory file behind
                // the cascade's only entry.
                var memory = (LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory)document.EditorTranslationProvider.TranslationSearchCascade
                    .CascadeEntries.Single().TranslationProviderLanguageDirection.TranslationProvider;
                // Sharing ReadWrite lets the file be opened for writing while the memory may still
                // hold it open.
                using (var stream = new System.IO.FileStream(memory.FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
                {
                    // The first 4096 bytes are overwritten with 'x', so the file no longer reads
                    // as a memory.
                    stream.Write(Enumerable.Repeat((byte)'x', 4096).ToArray(), 0, 4096);
                }

                // Translated again, the segment is looked up in the broken memory.
                var translate = window.ActionService.GetAction("TranslateActiveSegmentAction");
                _program.WaitFor(() => translate.Enabled);
                translate.Execute();
                // The action runs twice, yet the assertion below expects a single message, so a
                // repeated failure is reported only once.
                translate.Execute();
                var messages = container.GetInstance<IMessagesService>();
                // The message's origin is "memory", the memory's name, which picks it out from any
                // other messages.
                var message = Assert.Single(messages.Messages, m => m.Origin == "memory");
                Assert.Equal(FileTypeSupport.Framework.NativeApi.ErrorLevel.Error, message.Level);
                Assert.StartsWith("Cascade message code translation provider threw exception: memory ", message.Text);
            });
        }

        [Fact]
        public void TheConcordanceSourceSearchSearchesTheMemoriesForTheActiveSegmentsSource()
        {
            // The segment's source is identical to the unit's source, so searching that source
            // finds the unit.
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\"}", ("Die Lampe ist aus.", "The lamp is off."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                var search = window.ActionService.GetAction("ConcordanceSourceSearchAction");
                // The source search action is enabled once a segment is active.
                Assert.True(search.Enabled);

                // Nothing is selected in the source: the active segment's source is searched.
                search.Execute();
                // Entry 0 of the provider's history holds the search the action made.
                var found = document.EditorTranslationProvider.ConcordanceSearchHistory[0];
                Assert.Equal("Die Lampe ist aus.", found.SearchText);
                Assert.Equal("The lamp is off.", Assert.Single(found.LookupResults.Results).MemoryTranslationUnit.TargetSegment.ToPlain());
            });
        }
    }
}
