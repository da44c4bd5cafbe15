/*
 * Runs the editor program with a termbase plug-in that GlossaryModule registers, and checks term
 * recognition, the termbase search window, the termbase viewer, quick add and the AI assistant's
 * use of terms. UseGlossary writes the project's termbases as "glossary" paths, and
 * GlossaryFactory creates a new Glossary for each such URI. Every Glossary answers searches from
 * entry 7 and the static Added list. Glossary's static fields hold the state shared by all
 * instances and the tests: searched texts, the gate that holds a search, the count of openings and
 * the container's viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.MultiTerm.Core.Settings;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectAutomation.Core;
using Xunit;
using TB = Garletor.TranslationResourcesApi.TB;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's term recognition window (319) in the program as its bootstrapper builds it: the project's termbase
    /// (a plug-in's, at "glossary://printers/": "Drucker" in German is "printer" in English) is searched for the terms of
    /// the active segment's source, and the window's hit list shows them with their translations; the termbase search
    /// window searches it for the text typed in its search box.
    /// </summary>
    public class TerminologyTests : IDisposable
    {
        /// <summary>
        /// A new instance and program for each test, released by Dispose afterwards.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheTermRecognitionWindowShowsTheProjectTermbasesTermsOfTheActiveSegment()
        {
            // In every test here that uses a termbase, ConfigureProject is assigned before the
            // file is prepared.
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\", \"b\": \"Der Drucker ist bereit.\"}");
            // Adding the module lets the container create the glossary's factory and viewer.
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                // The editor view is made active and the recognition view part shown, so that its
                // control and hit list exist before the document opens.
                window.ActiveView = editorView;
                var recognition = editorView.ViewParts["EditorView.MultiTermRecognitionViewPart"];
                editorView.ShowViewPart(recognition);
                var control = (System.Windows.Forms.Control)recognition.ViewPart.GetControl();
                var hitList = control.Controls.OfType<Garletor.TranslationStudio.Terminology.HitList.HitList>().Single();
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();

                document.EditingView.ActivateSegment(segments[0], true, false);
                // Searches records each text the glossary was asked about. Waiting for the first
                // segment's whole source means recognition has run for it, so the empty hit list
                // is checked only after that search. The text holds no German term of the
                // glossary.
                _program.WaitFor(() => Glossary.Searches.Contains("Die Lampe ist aus."));
                Assert.Empty(hitList.Hits);

                document.EditingView.ActivateSegment(segments[1], true, false);
                // "Der Drucker ist bereit." contains "Drucker", entry 7's German term, so a hit
                // arrives.
                _program.WaitFor(() => hitList.Hits.Count > 0);
                var hit = Assert.Single(hitList.Hits);
                Assert.Equal("Drucker", hit.Text);
                Assert.Equal("Glossary", hit.TermbaseName);
                Assert.Equal("German", hit.SourceIndex.Name);
                var tree = hitList.Controls.OfType<TreeView>().Single();
                // Texts collects the text of every node at every level, so the English term is
                // found wherever the tree puts it.
                Assert.Contains("printer", Texts(tree.Nodes));
            });
        }

        [Fact]
        public void TheDocumentsTermbaseProviderFindsTheTermOfTheActiveSegmentInTheProjectTermbase()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"b\": \"Der Drucker ist bereit.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var document = _program.Open(container, file);
                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                var provider = document.TermbaseProvider;
                // The provider is connected to the project's one termbase, with the German index
                // as its source.
                Assert.True(provider.IsConnected);
                Assert.Equal("Glossary", provider.ActiveTermbase.Name);
                Assert.Equal("German", provider.SourceIndex);
                var lookup = provider.GetTermLookup();
                // The lookup gets the active segment's source text and a limit of 10, and must
                // return one hit.
                var hit = Assert.Single(lookup.RecognizeTerms(document.GetActiveSegmentPair().Source.ToString(), 10));
                Assert.Equal("Drucker", hit.Text);
                // Start and length index the text: "Der " takes 4 characters, so "Drucker" starts
                // at 4 and runs 7 characters.
                Assert.Equal(new[] { 4, 7 }, new[] { hit.Positions[0].Start, hit.Positions[0].Length });
                // The hit's entry is the glossary's entry 7, whose English term is "printer".
                Assert.Contains(hit.Entry.Languages, language => language.Name == "English" && language.Terms[0].Value == "printer");
            });
        }

        /// <summary>
        /// The document's termbase provider recognises a term written in another case, unless the project's recognition
        /// options ask for the case to match.
        /// </summary>
        [Fact]
        public void TheTermbaseProviderMatchesTheCaseOfTermsWhereTheProjectAsksForIt()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"b\": \"Der drucker ist bereit.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var document = _program.Open(container, file);
                var provider = document.TermbaseProvider;
                // Glossary.Search compares without regard to case, so "drucker" finds the stored
                // term; the hit's text is the termbase's spelling, "Drucker", not the segment's.
                Assert.Equal("Drucker", Assert.Single(provider.GetTermLookup().RecognizeTerms("Der drucker ist bereit.", 10)).Text);

                // With MatchCaseTerms set on the project's recognition options, a fresh lookup
                // drops the hit whose case differs.
                document.Descriptor.Project.TermbaseConfiguration.RecognitionOptions.MatchCaseTerms = true;
                Assert.Empty(provider.GetTermLookup().RecognizeTerms("Der drucker ist bereit.", 10));
            });
        }

        /// <summary>
        /// Two terms of one entry in the text are one hit of the document's termbase provider, unless the project's
        /// recognition options ask for synonyms to be shown.
        /// </summary>
        [Fact]
        public void TheTermbaseProviderShowsSynonymsWhereTheProjectAsksForThem()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"b\": \"Das Papier ist ein Blatt.\"}");
            // NewEntry numbers the entry 8 plus the count of Added, here 8 while the list is
            // empty, with "paper" and "Papier".
            var entry = Glossary.NewEntry("Papier", "paper");
            var german = entry.Languages.Single(language => language.Name == "German");
            // A second German term makes "Blatt" a synonym in the same entry; ParentLanguage ties
            // it to its language, as NewEntry does for the first term.
            german.Terms.Add(new TB.EntryTerm { Value = "Blatt", ParentLanguage = german });
            // Every Glossary's search reads the static Added list, so the entry must be there
            // before the program runs; the finally block takes it out whatever the test's outcome.
            Glossary.Added.Add(entry);
            try
            {
                _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
                {
                    var document = _program.Open(container, file);
                    var provider = document.TermbaseProvider;
                    // The glossary returns two results with the same entry id, one per German
                    // term; the provider reports them as a single hit, "Papier".
                    Assert.Equal("Papier", Assert.Single(provider.GetTermLookup().RecognizeTerms("Das Papier ist ein Blatt.", 10)).Text);

                    document.Descriptor.Project.TermbaseConfiguration.RecognitionOptions.ShowSynonyms = true;
                    // With ShowSynonyms set, each term is its own hit, "Papier" and then "Blatt".
                    Assert.Equal(new[] { "Papier", "Blatt" }, provider.GetTermLookup().RecognizeTerms("Das Papier ist ein Blatt.", 10).Select(hit => hit.Text));
                });
            }
            finally
            {
                Glossary.Added.Remove(entry);
            }
        }

        /// <summary>
        /// The document's termbase provider recognises the terms of the active segment as the segment changes; a plug-in
        /// reads them (with their entries) through the editor controller's term recognition results (329), which tell it
        /// when a recognition completes.
        /// </summary>
        [Fact]
        public void APlugInReadsTheTermsRecognisedInTheActiveSegment()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\", \"b\": \"Der Drucker ist bereit.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                // The results controller comes from the plug-in application's editor controller,
                // the path a plug-in uses to reach it.
                var results = Garletor.Desktop.IntegrationApi.ApplicationHost<IntegrationApiTests.PlugInApplication>.Application
                    .GetController<Garletor.TranslationStudioAutomation.IntegrationApi.EditorController>().TermRecognitionResultsController;
                var completed = 0;
                // The handler counts completions, so the test sees that the event fired at least
                // once; how often it fired is not checked.
                results.TermRecognitionCompleted += (sender, e) => completed++;
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();

                document.EditingView.ActivateSegment(segments[1], true, false);
                // Activating the second segment starts recognition, and the wait ends once results
                // are there.
                _program.WaitFor(() => results.HasTermRecognitionResults());
                Assert.True(completed > 0);
                var result = Assert.Single(results.GetTermRecognitionResults());
                Assert.Equal("Drucker", result.Text);
                Assert.Equal("Glossary", result.Termbase.Name);
                Assert.Equal("German", result.SourceIndex.Name);
                Assert.Contains(result.Entry.Languages, language => language.Name == "English" && language.Terms[0].Value == "printer");

                document.EditingView.ActivateSegment(segments[0], true, false);
                // The first segment holds no term, so its recognition leaves no results; the wait
                // lets that recognition finish.
                _program.WaitFor(() => !results.HasTermRecognitionResults());
                Assert.Empty(results.GetTermRecognitionResults());
            });
        }

        /// <summary>
        /// The term recognition window action (Ctrl+Shift+L) offers the translations of the terms the document's termbase
        /// provider recognised in the active segment; accepting one inserts it into the target, the caret after it (or the
        /// term selected, put in place of a selection).
        /// </summary>
        [Fact]
        public void TheTermRecognitionWindowActionInsertsTheTranslationOfATermOfTheActiveSegment()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"b\": \"Der Drucker ist bereit.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var launch = window.ActionService.GetAction("Intellisense.LaunchTermRecognitionWindow");
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);
                // The action is run only once recognition has hits and the action is enabled.
                _program.WaitFor(() => document.TermbaseProvider.TermRecognitionHits.Count > 0 && launch.Enabled);

                launch.Execute();
                var suggestions = document.EditingView.Intellisense;
                Assert.True(suggestions.IsSuggestionWindowActive);
                // The suggestion window is read by reflection from the Intellisense object's
                // SuggestionWindow property.
                var suggestionWindow = (Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.SuggestionWindow)suggestions.GetType().GetProperty("SuggestionWindow").GetValue(suggestions);
                // Press calls the protected OnKeyDown of the target edit control's Windows Forms
                // control by reflection, handing it a key without keyboard input.
                void Press(Keys key) => typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(document.EditingView.TargetEditControl.Control, new object[] { new KeyEventArgs(key) });
                // Home moves to the first suggestion, "printer", and Return accepts it.
                Press(Keys.Home);
                Assert.Equal("printer", suggestionWindow.SelectedSuggestion.Text);
                Press(Keys.Return);
                // After the insertion the segment's items read just "printer".
                Assert.Equal("printer", string.Concat(segment.Segment.Select(item => item.ToString())));
                // The caret is after the term; a term put in place of a selection stays selected.
                var selection = document.EditingView.TargetEditControl.Selection;
                var end = segment.EndNode;
                Assert.True(selection.IsEmpty);
                // An empty selection at the segment's end node puts the caret after the inserted
                // term.
                Assert.Same(end, selection.From.Node);
                var text = segment.OfType<Garletor.DesktopEditor.EditorApi.ITextNode>().Single();
                // The selection now runs from offset 0 of the term's text node to the end node, so
                // the next accepted suggestion replaces "printer" with the same term.
                selection.MoveTo(new Garletor.DesktopEditor.EditorApi.ContentRange(new Garletor.DesktopEditor.EditorApi.Position(text, 0), new Garletor.DesktopEditor.EditorApi.Position(end)));
                launch.Execute();
                Press(Keys.Return);
                Assert.Equal("printer", string.Concat(segment.Segment.Select(item => item.ToString())));
                // The range is taken from the selection after the second insertion.
                var range = new Garletor.DesktopEditor.EditorApi.ContentRange(selection);
                Assert.Same(segment.OfType<Garletor.DesktopEditor.EditorApi.ITextNode>().Single(), range.First.Node);
                Assert.Equal(0, range.First.TextOffset);
                // The range starts at offset 0 of the one text node and ends at the end node, so
                // the inserted term stays selected.
                Assert.Same(end, range.Last.Node);
            });
        }

        /// <summary>
        /// The AI provider's assistant (079), its terminology on, gives the model the terms the editor recognised in the
        /// active segment, with their translations (329's term recognition results, through the provider's application).
        /// The search's steps are taken as in <see cref="AIAssistantTests"/>.
        /// </summary>
        [Fact]
        public void TheAIAssistantGivesTheModelTheTermsRecognisedInTheActiveSegment()
        {
            // UseGlossary replaces the whole configuration, so the language indexes are added
            // afterwards. They map de-DE to the termbase's "German" index and en-US to its
            // "English" one, and UpdateTermbaseConfiguration writes them back.
            _program.ConfigureProject = project =>
            {
                UseGlossary(project);
                var termbases = project.GetTermbaseConfiguration();
                termbases.LanguageIndexes.Add(new TermbaseLanguageIndex(new Language("de-DE"), new TermbaseIndex("German")));
                termbases.LanguageIndexes.Add(new TermbaseLanguageIndex(new Language("en-US"), new TermbaseIndex("English")));
                project.UpdateTermbaseConfiguration(termbases);
            };
            // A chat completion reply with one assistant message, whose content is a JSON object
            // of translation units; the test server is given it as its response.
            var chat = new Newtonsoft.Json.Linq.JObject { ["choices"] = new Newtonsoft.Json.Linq.JArray(new Newtonsoft.Json.Linq.JObject { ["message"] = new Newtonsoft.Json.Linq.JObject { ["role"] = "assistant",
                ["content"] = "{\"TransUnits\":[{\"Translation\":\"The printer is ready.\",\"Comment\":\"\"}]}" } }) };
            var file = _program.PreparedFile("{\"b\": \"Der Drucker ist bereit.\"}");
            // The server lives until the program has ended and its recorded requests have been
            // read.
            using (var server = new Garletor.Cloud.Tests.FakeServer(chat.ToString()))
            {
                _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
                {
                    var studio = container.GetInstance<IStudio>();
                    ((EventHandler)studio.GetType().GetField("WindowCreated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(studio))(studio, EventArgs.Empty);
                    var document = _program.Open(container, file);
                    document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                    // The assistant takes the terms from the editor's recognition results, so the
                    // test waits for hits before building the request.
                    _program.WaitFor(() => document.TermbaseProvider.TermRecognitionHits.Count > 0);
                    var configuration = OpenAI.Provider.Services.OpenAIConfigurationManagerSingletonFactory.Instance;
                    // The one connection points at the test server's chat completions path; its id
                    // "c-ai" and the prompt's id "p-ai" are the ones the search parameters name
                    // below.
                    configuration.Configuration.Connections = new List<OpenAI.Provider.API.Models.ModelConnection>
                    {
                        new OpenAI.Provider.API.Models.ModelConnection { Id = "c-ai", Name = "local", Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions",
                            ApiKey = "k-1", Model = "gpt-x", ModelType = "Chat Completions", Temperature = 0 },
                    };
                    configuration.AIProviderSettings.Prompts = new List<OpenAI.Provider.API.Models.ModelPrompt> { new OpenAI.Provider.API.Models.ModelPrompt { Id = "p-ai", Name = "Translate", SystemText = "Translate.", Text = "Keep the tags." } };
                    // With cached results off the search sends a request, and
                    // UseTerminologyProvider makes the assistant add the recognised terms to it.
                    configuration.AIProviderSettings.UseCachedResults = false;
                    configuration.AIProviderSettings.UseTerminologyProvider = true;
                    // Called after the settings change, and again in the finally block after
                    // terminology is turned off.
                    AIAssistantTests.ResetApplicationHost();
                    try
                    {
                        // Exactly one AI companion is expected from the manager.
                        var companion = new Garletor.TranslationResourcesApi.AICompanion.AICompanionManager().GetAICompanions().Single();
                        var converter = container.GetInstance<Garletor.TranslationStudio.Editor.AIAssistant.BCM.IBcmConverterAsync>();
                        var request = document.GenerateTranslationRequest(document.EditingView.ActiveTargetSegment, 5);
                        // The unit carries the request's document properties and segment pair; the
                        // converter turns it into the fragment the search takes, and an empty
                        // array into the context.
                        var unit = new Garletor.LanguagePlatform.TranslationMemory.TranslationUnit { DocumentProperties = request.DocumentProperties, DocumentSegmentPair = request.DocumentSegments };
                        // Without the Windows Forms context a pool thread may keep (see AIAssistantTests).
                        var search = Task.Run(async () => { System.Threading.SynchronizationContext.SetSynchronizationContext(null); return await companion.SearchAsync(new Garletor.TranslationResourcesApi.AICompanion.Models.AISearchParams
                        {
                            SegmentPair = await converter.ConvertToFragmentAsync(unit), ContextSegmentPairs = await converter.ConvertToDocumentAsync(new Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[0]),
                            Prompt = new Garletor.TranslationResourcesApi.AICompanion.Models.Prompt { Id = "p-ai" }, Connection = new Garletor.TranslationResourcesApi.AICompanion.Models.Connection { Id = "c-ai" },
                            TriggerSource = Garletor.TranslationResourcesApi.AICompanion.Models.SearchTriggerSource.User,
                        }); });
                        // IsCompleted also holds for a faulted task, so the wait ends whether the
                        // search succeeded or failed.
                        _program.WaitFor(() => search.IsCompleted);

                        // The server must have seen exactly one request; the content of each
                        // message in its body's "messages" array is collected.
                        var messages = Newtonsoft.Json.Linq.JObject.Parse(Assert.Single(server.Requests).Body)["messages"].Select(m => (string)m["content"]).ToList();
                        // The terms arrive as one message: "Terms: " followed by one line per term
                        // with its translation.
                        Assert.Contains("Terms: \n- Drucker: printer", messages);
                    }
                    finally
                    {
                        // The configuration comes from a static Instance, so the terminology
                        // setting is turned off again for other tests.
                        configuration.AIProviderSettings.UseTerminologyProvider = false;
                        AIAssistantTests.ResetApplicationHost();
                    }
                });
            }
        }

        /// <summary>
        /// The termbase settings action is enabled while there is a current project and opens that project's settings
        /// dialog (325) at its termbase category: activating it adds the host's blank general page, whose WPF view
        /// Mono can't load.
        /// </summary>
        [Fact]
        public void TheTermbaseSettingsActionOpensTheCurrentProjectsSettings()
        {
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\"}");
            _program.Run(null, (container, window) =>
            {
                // With no current project the action is disabled; setting one through the project
                // management service enables it.
                var action = window.ActionService.GetAction("MultiTermSettingsAction");
                Assert.False(action.Enabled);
                container.GetInstance<Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService>().CurrentProject = file.Project;
                Assert.True(action.Enabled);

                var blank = Assert.Throws<TypeLoadException>(() => action.Execute());
                Assert.Contains("PresentationFramework", blank.Message);
            });
        }

        /// <summary>
        /// The termbase viewer's view model (its view part's WPF view stays out under Mono, and so does the platform's WPF
        /// dispatcher: the window's thread stands in for it) loads the project's termbase, whose plug-in's viewer it
        /// initialises; asked to show the term the term recognition window found for the active segment, the viewer shows
        /// its entry and the document's termbase provider holds it as the selected term.
        /// </summary>
        [Fact]
        public void TheTermbaseViewerShowsTheEntryOfTheTermFoundForTheActiveSegment()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"b\": \"Der Drucker ist bereit.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var recognition = editorView.ViewParts["EditorView.MultiTermRecognitionViewPart"];
                editorView.ShowViewPart(recognition);
                var control = (System.Windows.Forms.Control)recognition.ViewPart.GetControl();
                var hitList = control.Controls.OfType<Garletor.TranslationStudio.Terminology.HitList.HitList>().Single();
                var document = _program.Open(container, file);
                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                _program.WaitFor(() => hitList.Hits.Count > 0);
                // Termbases builds the view model inside the window's callback, so its dispatcher
                // posts to the window's thread.
                var viewer = Termbases(container);
                // Loading runs in the background; the test waits until the plug-in's viewer is
                // initialised and the selected termbase is no longer loading.
                _program.WaitFor(() => Glossary.Viewer.Initialized && viewer.SelectedTermbase?.IsLoading == false);

                // JumpToTerm gets the hit the recognition window found; the viewer lists its
                // entry's languages, sorted by name.
                viewer.JumpToTerm(hitList.Hits.Single());
                _program.WaitFor(() => Glossary.Viewer.Shown.Count > 0);
                Assert.Equal(new[] { "English: printer", "German: Drucker" }, Glossary.Viewer.Shown);
                Assert.Same(hitList.Hits.Single(), document.TermbaseProvider.SelectedTerm);
                // The module stores each viewer the container creates in Glossary.Viewer, so the
                // container's wrapper holds that same instance.
                Assert.Same(Glossary.Viewer, container.GetInstance<TB.ITerminologyProviderViewerWrapper>().Viewer);
            });
        }

        /// <summary>
        /// Quick add (as the concordance window's actions ask the termbase viewer): a term the project's termbase doesn't
        /// hold is added through its viewer and saved at once; the document's termbase provider then finds it.
        /// </summary>
        [Fact]
        public void QuickAddAddsANewTermToTheProjectTermbaseThroughItsViewer()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"a\": \"Die Birne ist hell.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var document = _program.Open(container, file);
                var viewer = Termbases(container);
                _program.WaitFor(() => Glossary.Viewer.Initialized && viewer.SelectedTermbase?.IsLoading == false);

                // The last argument asks for a quick add. The viewer makes the entry in AddTerm,
                // and saving it moves it into Glossary.Added.
                viewer.AddTerm(document.TermbaseProvider, "Birne", "bulb", true);
                var added = Assert.Single(Glossary.Added);
                // NewEntry adds English before German, so the terms read "bulb" then "Birne".
                Assert.Equal(new[] { "bulb", "Birne" }, added.Languages.Select(language => language.Terms.Single().Value));
                // The glossary's next search includes Added, so the provider now recognises
                // "Birne" under the new entry's id.
                var hit = Assert.Single(document.TermbaseProvider.GetTermLookup().RecognizeTerms("Die Birne ist hell.", 10));
                Assert.Equal(added.Id, hit.Id);
            });
        }

        /// <summary>
        /// Text selected in the source of a concordance hit enables the concordance window's quick add term, which adds
        /// it (with the text selected in the hit's target) to the project's termbase through the termbase viewer.
        /// </summary>
        [Fact]
        public void QuickAddInTheConcordanceWindowAddsTheTextSelectedInAHit()
        {
            _program.ConfigureProject = UseGlossary;
            // The pair is what the concordance search finds: source "Die Birne ist aus." with
            // target "The bulb is off.".
            var file = _program.PreparedFile("{\"a\": \"Die Birne ist hell.\"}", ("Die Birne ist aus.", "The bulb is off."));
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                // Added is static, and the quick add test leaves its "Birne" entry there, so the
                // list is emptied before this test expects exactly one entry.
                Glossary.Added.Clear();
                var document = _program.Open(container, file);
                var viewer = Termbases(container);
                _program.WaitFor(() => Glossary.Viewer.Initialized && viewer.SelectedTermbase?.IsLoading == false);
                // The termbase viewer's view part hands the add term event (internal) to its view model, as here.
                container.GetInstance<Garletor.Desktop.Platform.Services.IEventAggregator>().GetEvent<object>().Subscribe(e =>
                {
                    // Value returns null when the event has no property of that name.
                    object Value(string name) => e.GetType().GetProperty(name)?.GetValue(e);
                    if (e.GetType().Name == "TermbaseWindowAddTermEvent")
                    {
                        viewer.AddTerm((Garletor.ProjectApi.Translation.Api.ITermbaseProvider)Value("TermbaseProvider"), (string)Value("Source"), (string)Value("Target"), (bool)Value("QuickAdd"));
                    }
                });
                var editorService = container.GetInstance<Garletor.TranslationStudio.Api.Editor.IEditorService>();
                editorService.ShowConcordanceSearchWindow(false);
                // The search must start; its hit comes from the prepared pair.
                Assert.True(editorService.ConcordanceSearchWindow.TryPerformSearch("Birne"));
                var control = (System.Windows.Forms.Control)((AbstractDockingView)window.Views["EditorView"]).ViewParts["EditorView.ConcordanceSearchViewPart"].ViewPart.GetControl();
                var quickAdd = window.ActionService.GetAction("QuickAddNewTermAction");
                // Quick add stays disabled until text is selected in a hit.
                Assert.False(quickAdd.Enabled);

                // The hit is a row of the window's results grid: its source beside its target.
                var grid = (Garletor.TranslationStudio.Common.TranslationMemory.SearchResultTranslationMemoryControl)control.Controls["resultsGrid"];
                // Selecting "Birne" in the hit's source enables quick add, and "bulb" in its
                // target becomes the added term's translation.
                Select(grid.SideBySideEditor.Source, "Birne");
                Select(grid.SideBySideEditor.Target, "bulb");
                Assert.True(quickAdd.Enabled);
                // Running the action raises the add term event, which the handler above passes to
                // the view model.
                quickAdd.Execute();
                var added = Assert.Single(Glossary.Added);
                // Same order as in the quick add test: English first, then German.
                Assert.Equal(new[] { "bulb", "Birne" }, added.Languages.Select(language => language.Terms.Single().Value));
            });
        }

        /// <summary>
        /// Selects the first occurrence of a text in one side of a side-by-side editor, in the
        /// first text node of a row with a segment container whose text holds it. For "Birne" in
        /// "Die Birne ist aus." the range runs from offset 4 to 9, and for "bulb" in "The bulb is
        /// off." from 4 to 8. First throws when no such node exists.
        /// </summary>
        private static void Select(global::FrameworkEditControl side, string text)
        {
            var node = side.Rows.Where(row => row.SegmentContainer != null).SelectMany(row => row.SegmentContainer.OfType<Garletor.DesktopEditor.EditorApi.ITextNode>())
                .First(textNode => textNode.Text.Properties.Text.Contains(text));
            var at = node.Text.Properties.Text.IndexOf(text);
            side.Selection.MoveTo(new Garletor.DesktopEditor.EditorApi.ContentRange(new Garletor.DesktopEditor.EditorApi.Position(node, at), new Garletor.DesktopEditor.EditorApi.Position(node, at + text.Length)));
        }

        [Fact]
        public void TheTermbaseSearchWindowFindsTheTermTypedInItsSearchBox()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var search = editorView.ViewParts["Editor.MultiTermSearchViewPart"];
                editorView.ShowViewPart(search);
                var control = (System.Windows.Forms.Control)search.ViewPart.GetControl();
                var hitList = control.Controls.OfType<Garletor.TranslationStudio.Terminology.HitList.HitList>().Single();
                _program.Open(container, file);

                // The search window's one text box; Enter, sent through OnKeyDown by reflection,
                // starts the search as a key press would.
                var box = control.Controls.OfType<TextBox>().Single();
                box.Text = "Drucker";
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                _program.WaitFor(() => hitList.Hits.Count > 0);
                Assert.Equal("Drucker", Assert.Single(hitList.Hits).Text);
                // The English term appears at some level of the hit list's tree.
                Assert.Contains("printer", Texts(hitList.Controls.OfType<TreeView>().Single().Nodes));
            });
        }

        /// <summary>
        /// The fuzzy search action on the termbase search window's tool bar, enabled while the active document's termbase
        /// is connected: its button, clicked, checks it and runs it, and the window searches fuzzily; clicked again, exactly.
        /// </summary>
        [Fact]
        public void TheFuzzySearchActionTurnsTheTermbaseSearchWindowsFuzzyModeOnAndOff()
        {
            _program.ConfigureProject = UseGlossary;
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var search = editorView.ViewParts["Editor.MultiTermSearchViewPart"];
                editorView.ShowViewPart(search);
                _program.Open(container, file);
                var fuzzy = window.ActionService.GetAction("MultiTermFuzzySearchAction");
                // FuzzySearch is read from the view part by reflection.
                var fuzzyMode = search.ViewPart.GetType().GetProperty("FuzzySearch");
                // Enabled because the opened document's termbase is connected.
                Assert.True(fuzzy.Enabled);

                fuzzy.Checked = true;
                // The run follows the Checked value set just before it: true turns fuzzy mode on,
                // and false below turns it off.
                window.ActionService.ExecuteAction(fuzzy);
                Assert.True((bool)fuzzyMode.GetValue(search.ViewPart));
                fuzzy.Checked = false;
                window.ActionService.ExecuteAction(fuzzy);
                Assert.False((bool)fuzzyMode.GetValue(search.ViewPart));
            });
        }

        [Fact]
        public void ANewTermbaseSearchStopsTheOneBeforeItBetweenTermbases()
        {
            _program.ConfigureProject = project => UseGlossary(project, @"glossary://more/\%\More");
            var file = _program.PreparedFile("{\"a\": \"Die Lampe ist aus.\"}");
            _program.Run(modules => modules.Add(new GlossaryModule()), (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var search = editorView.ViewParts["Editor.MultiTermSearchViewPart"];
                editorView.ShowViewPart(search);
                var control = (System.Windows.Forms.Control)search.ViewPart.GetControl();
                var hitList = control.Controls.OfType<Garletor.TranslationStudio.Terminology.HitList.HitList>().Single();
                _program.Open(container, file);
                var box = control.Controls.OfType<TextBox>().Single();
                // Opened is reset so that only this test's openings count, and Reset closes the
                // gate so the search of "Lampe" blocks.
                Glossary.Opened = 0;
                Glossary.Gate.Reset();
                // State sums up the searched texts, the openings and the hits, and is handed to
                // WaitFor alongside each condition.
                string State() => string.Join(",", Glossary.Searches) + " opened " + Glossary.Opened + " hits " + hitList.Hits.Count;

                // The search of "Lampe" waits in the first termbase while "Drucker" is searched in both.
                Enter(box, "Lampe");
                _program.WaitFor(() => Glossary.Searches.Contains("Lampe"), State);
                Enter(box, "Drucker");
                // Two hits, one per termbase, while "Lampe" still waits in the first termbase.
                _program.WaitFor(() => hitList.Hits.Count == 2, State);
                // Opening the gate lets the held search return.
                Glossary.Gate.Set();
                // Each search opens each termbase once, so two searches over two termbases make 4.
                _program.WaitFor(() => Glossary.Opened == 4, State);
                // The pause gives the stopped search time to reach the second termbase if it were
                // still going on; "Lampe" must still have been searched only once.
                System.Threading.Thread.Sleep(300);
                Assert.Single(Glossary.Searches, text => text == "Lampe");
                // No hit from the stopped search reaches the list.
                Assert.All(hitList.Hits, hit => Assert.Equal("Drucker", hit.Text));
            });
        }

        /// <summary>
        /// The termbase viewer's view model as the editor's module makes it, over a dispatcher of the window's thread.
        /// </summary>
        private static Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.TermbasesViewModel Termbases(IContainer container)
        {
            // Every dependency except the dispatcher comes from the container; WindowDispatcher
            // captures the synchronisation context of the calling thread, so this runs on the
            // window's thread.
            return new Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.TermbasesViewModel(
                container.GetInstance<Garletor.Desktop.Platform.Services.IMessageService>(), container.GetInstance<TB.ITerminologyProviderViewerWrapper>(),
                container.GetInstance<Garletor.TranslationStudio.Api.Editor.IEditorService>(), new WindowDispatcher(),
                container.GetInstance<Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.ITerminologyProviderViewerInitializer>(),
                container.GetInstance<Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.IProviderTermbasesObserver>(),
                container.GetInstance<Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.IProjectTerminologyProvidersLoader>());
        }

        /// <summary>
        /// Runs the view model's dispatched work through the synchronisation context of the thread
        /// that created the dispatcher.
        /// </summary>
        private sealed class WindowDispatcher : Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher
        {
            /// <summary>
            /// Captured once, when the dispatcher is constructed.
            /// </summary>
            private readonly System.Threading.SynchronizationContext _window = System.Threading.SynchronizationContext.Current;
            /// <summary>
            /// Runs the action synchronously through Send and returns an already completed task.
            /// </summary>
            public System.Threading.Tasks.Task InvokeAsync(Action a) { Invoke(a); return System.Threading.Tasks.Task.CompletedTask; }
            public void BeginInvoke(Action a) => _window.Post(state => a(), null);
            /// <summary>
            /// The priority is ignored: every posted action goes through the same context.
            /// </summary>
            public void BeginInvoke(Action a, System.Windows.Threading.DispatcherPriority priority) => BeginInvoke(a);
            public void Invoke(Action a) => _window.Send(state => a(), null);
            /// <summary>
            /// Access is granted only while the current context is the very instance captured.
            /// </summary>
            public bool CheckAccess() => System.Threading.SynchronizationContext.Current == _window;
        }

        /// <summary>
        /// Types a text into a box and sends Enter through the protected OnKeyDown by reflection,
        /// so a new search starts as a key press would start it.
        /// </summary>
        private static void Enter(TextBox box, string text)
        {
            box.Text = text;
            typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// The project's termbase is the glossary (and the others named by their paths).
        /// </summary>
        private static void UseGlossary(Garletor.ProjectAutomation.FileBased.FileBasedProject project)
        {
            // With no other paths, the project gets only the glossary.
            UseGlossary(project, new string[0]);
        }

        /// <summary>
        /// Replaces the project's termbase configuration with a new one holding custom server
        /// termbases, the glossary's path first and then each other path.
        /// </summary>
        private static void UseGlossary(Garletor.ProjectAutomation.FileBased.FileBasedProject project, params string[] otherPaths)
        {
            var termbases = new TermbaseConfiguration();
            foreach (var path in new[] { @"glossary://printers/\%\Glossary" }.Concat(otherPaths))
            {
                termbases.Termbases.Add(new ServerTermbase(path.Substring(path.LastIndexOf('\\') + 1), new TermbaseSettings { Path = path, IsCustom = true }.ToXml()));
            }
            project.UpdateTermbaseConfiguration(termbases);
        }

                /// <summary>
                /// Flattens a tree depth-first: each node's text, then its children's, at every
                /// level.
                /// </summary>
                private static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node.Text }.Concat(Texts(node.Nodes)));
        }

        /// <summary>
        /// A termbase a plug-in's module registers: its entry 7 holds "Drucker" (German) and "printer" (English); its
        /// search finds the German terms the text holds.
        /// </summary>
        private sealed class Glossary : TB.ITerminologyProvider
        {
            /// <summary>
            /// Every searched text is appended here, under a lock on the list itself.
            /// </summary>
            public static readonly List<string> Searches = new List<string>();
            /// <summary>The plug-in's termbase viewer.</summary>
            public static GlossaryViewer Viewer = new GlossaryViewer();
            /// <summary>A search of "Lampe" waits until the gate is open.</summary>
            public static readonly System.Threading.ManualResetEventSlim Gate = new System.Threading.ManualResetEventSlim(true);
            /// <summary>How often a termbase was opened (each search opens each termbase once).</summary>
            public static int Opened;
            private static readonly TB.DefinitionLanguage English = new TB.DefinitionLanguage { Name = "English", Locale = new CultureCode("en-US") };
            private static readonly TB.DefinitionLanguage German = new TB.DefinitionLanguage { Name = "German", Locale = new CultureCode("de-DE") };

            public string Name => "Glossary";
            public string Description => "";
            public string Id => "glossary";
            public Uri Uri => new Uri("glossary://printers/");
            public TB.TerminologyProviderType Type => TB.TerminologyProviderType.Custom;
            public bool IsReadOnly => false;
            public bool SearchEnabled => true;
            public TB.Definition Definition => new TB.Definition(new TB.DescriptiveField[0], new[] { English, German });
            public TB.FilterDefinition ActiveFilter { get; set; }
            public bool IsInitialized { get; private set; }
            /// <summary>
            /// Initialize sets the flag and returns true; Uninitialize clears it and also returns
            /// true.
            /// </summary>
            public bool Initialize() => IsInitialized = true;
            public bool Uninitialize() => !(IsInitialized = false);
            /// <summary>
            /// Each check counts as an opening: Opened goes up by one atomically, and the answer is
            /// true for any positive count.
            /// </summary>
            public bool IsProviderUpToDate() => System.Threading.Interlocked.Increment(ref Opened) > 0;
            public IList<TB.FilterDefinition> GetFilters() => new List<TB.FilterDefinition>();
            public void SetDefault(bool value) { }
            public void Dispose() { }
            public IList<TB.ILanguage> GetLanguages() => new TB.ILanguage[] { English, German };

            /// <summary>
            /// Records the text and holds a search of "Lampe" until the gate opens. It then returns
            /// one result, scored 100 and carrying the entry's id, for each source-language term of
            /// entry 7 or of Added that the text contains, ignoring case. For "Das Papier ist ein
            /// Blatt." with the synonym entry in Added, it returns "Papier" and "Blatt", both with
            /// id 8.
            /// </summary>
            public IList<TB.SearchResult> Search(string text, TB.ILanguage source, TB.ILanguage destination, int maxResultsCount, TB.SearchMode mode, bool targetRequired)
            {
                lock (Searches)
                {
                    Searches.Add(text);
                }
                if (text == "Lampe")
                {
                    // The wait ends after a minute even if the gate stays closed, and the search
                    // goes on.
                    Gate.Wait(TimeSpan.FromMinutes(1));
                }
                return new[] { GetEntry(7) }.Concat(Added).SelectMany(entry => entry.Languages.Where(language => language.Name == source.Name).SelectMany(language => language.Terms)
                    .Where(term => text.IndexOf(term.Value, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(term => new TB.SearchResult { Id = entry.Id, Text = term.Value, Score = 100, Language = source })).ToList();
            }

            /// <summary>The entries the viewer added (8 on).</summary>
            public static readonly List<TB.Entry> Added = new List<TB.Entry>();

            /// <summary>
            /// Numbers new entries from 8 by the count of Added at creation: the first added gets
            /// 8, the next 9. The English language comes first, then German.
            /// </summary>
            public static TB.Entry NewEntry(string german, string english)
            {
                var entry = new TB.Entry { Id = 8 + Added.Count };
                entry.Languages.Add(Language(entry, English, english));
                entry.Languages.Add(Language(entry, German, german));
                return entry;
            }

            /// <summary>
            /// An id found in Added returns that entry; any other id gets a newly built entry
            /// holding "printer" and "Drucker".
            /// </summary>
            public TB.Entry GetEntry(int id)
            {
                var added = Added.FirstOrDefault(e => e.Id == id);
                if (added != null)
                {
                    return added;
                }
                var entry = new TB.Entry { Id = id };
                entry.Languages.Add(Language(entry, English, "printer"));
                entry.Languages.Add(Language(entry, German, "Drucker"));
                return entry;
            }

            /// <summary>
            /// Builds a language of the entry with one term, linked both ways: the language to its
            /// entry and the term to its language.
            /// </summary>
            private static TB.EntryLanguage Language(TB.Entry entry, TB.ILanguage language, string term)
            {
                var entryLanguage = new TB.EntryLanguage { Name = language.Name, Locale = language.Locale, ParentEntry = entry };
                entryLanguage.Terms.Add(new TB.EntryTerm { Value = term, ParentLanguage = entryLanguage });
                return entryLanguage;
            }
        }

        /// <summary>
        /// The plug-in's termbase viewer: it shows an entry's terms, language by language.
        /// </summary>
        private sealed class GlossaryViewer : TB.ITerminologyProviderViewerWinFormsUI
        {
            /// <summary>
            /// Filled by JumpToTerm, one line per language of the shown entry.
            /// </summary>
            public readonly List<string> Shown = new List<string>();
            public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => terminologyProviderUri.Scheme == "glossary";
            public void Initialize(TB.ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target) => Initialized = true;
            public void Release() => Initialized = false;
            public bool Initialized { get; private set; }
            public Garletor.Desktop.Platform.IInternalUIControl Control { get; } = new ViewerControl();
            public TB.Entry SelectedTerm { get; set; }
            /// <summary>
            /// Adding is possible only while the viewer is initialised; IsEditing holds while an
            /// added entry waits to be saved.
            /// </summary>
            public bool CanAddTerm => Initialized;
            public bool IsEditing => _added != null;
            private TB.Entry _added;
            public event EventHandler TermChanged;
            /// <summary>
            /// The accessors do nothing, so handlers are never stored or called.
            /// </summary>
            public event EventHandler<TB.EntryEventArgs> SelectedTermChanged { add { } remove { } }

            public void JumpToTerm(TB.Entry entry)
            {
                SelectedTerm = entry;
                Shown.Clear();
                // Languages sorted by name, each written as "Name: terms" with the terms
                // comma-separated, so entry 7 gives "English: printer" and "German: Drucker".
                Shown.AddRange(entry.Languages.OrderBy(language => language.Name).Select(language => language.Name + ": " + string.Join(", ", language.Terms.Select(term => term.Value))));
            }

            public void EditTerm(TB.Entry term) => JumpToTerm(term);
            /// <summary>A new entry of the two terms, saved by <see cref="SaveTerm"/>.</summary>
            public void AddTerm(string source, string target) => _added = Glossary.NewEntry(source, target);
            /// <summary>
            /// The given entry is ignored; a new entry is made exactly as AddTerm makes it.
            /// </summary>
            public void AddAndEditTerm(TB.Entry term, string source, string target) => AddTerm(source, target);
            public void CancelTerm() => _added = null;

            /// <summary>
            /// Moves the pending entry into Glossary.Added, where every Glossary's search finds it,
            /// and raises TermChanged; with nothing pending it does nothing.
            /// </summary>
            public void SaveTerm()
            {
                if (_added != null)
                {
                    Glossary.Added.Add(_added);
                    _added = null;
                    TermChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// An empty user control that serves as the viewer's control.
            /// </summary>
            private sealed class ViewerControl : UserControl, Garletor.Desktop.Platform.IInternalUIControl
            {
            }
        }

        private sealed class GlossaryFactory : TB.ITerminologyProviderFactory
        {
            public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => terminologyProviderUri.Scheme == "glossary";
            /// <summary>
            /// Each supported URI gets a new Glossary: instance members such as IsInitialized
            /// belong to that provider, while the static fields are shared.
            /// </summary>
            public TB.ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri) => new Glossary();
        }

        private sealed class GlossaryModule : IModule
        {
            public void Initialize(IContainer container)
            {
                // Both registrations are singletons appended to their collections; the viewer's
                // factory also stores its instance in Glossary.Viewer for the tests to read.
                container.AppendCollection<TB.ITerminologyProviderFactory>(() => new GlossaryFactory(), Lifestyle.Singleton);
                container.AppendCollection<TB.ITerminologyProviderViewerWinFormsUI>(() => Glossary.Viewer = new GlossaryViewer(), Lifestyle.Singleton);
            }

            public void MinimumAPIFunctionality(IContainer container)
            {
            }

            public void StartServices(IContainer container)
            {
            }
        }
    }
}
