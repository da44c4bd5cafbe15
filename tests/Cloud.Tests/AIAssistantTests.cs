using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Drarovex.Terminology.API.Model;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Services;
using Xunit;
using core = Garletor.Core.Bcm.BcmModel;
using lite = MideLix.BcmLite;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The AI provider's companion (079), found by the program's AI companion manager (315) among the plug-ins in
    /// bin/, asked for a segment with the connection pointing at the fake server.
    /// </summary>
    [Collection("LanguageCloud")]
    public class AIAssistantTests
    {
        private static string Chat(string content) =>
            new JObject { ["choices"] = new JArray(new JObject { ["message"] = new JObject { ["role"] = "assistant", ["content"] = content } }) }.ToString();

        /// <summary>"Load the printer", its target empty.</summary>
        private static core.Fragment SegmentPair()
        {
            var source = new core.Segment("1") { Id = "s1" };
            source.Add(new core.TextMarkup("Load the printer"));
            var target = new core.Segment("1") { Id = "s2" };
            var file = new core.File("f1");
            file.ParagraphUnits.Add(new core.ParagraphUnit("pu1", new core.Paragraph { Id = "p1", Children = { source } }, new core.Paragraph { Id = "p2", Children = { target } }));
            return new core.Fragment
            {
                DocumentId = "doc", Index = 1, SourceLanguageCode = "en-US", TargetLanguageCode = "de-DE",
                SourceContent = source, TargetContent = target, Skeleton = file.Skeleton,
            };
        }

        [Fact]
        public async Task The_assistant_answers_a_search_with_the_servers_translation_as_an_inserted_change()
        {
            using (var server = new FakeServer(Chat("{\"TransUnits\":[{\"Translation\":\"Drucker laden\",\"Comment\":\"\"}]}")))
            {
                FakeTermbase.StartApi();
                var configuration = OpenAIConfigurationManagerSingletonFactory.Instance;
                configuration.Configuration.Connections = new List<ModelConnection>
                {
                    new ModelConnection
                    {
                        Id = "c-ai", Name = "local", Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions", ApiKey = "k-1",
                        Model = "gpt-x", ModelType = "Chat Completions", Temperature = 0,
                    },
                };
                configuration.AIProviderSettings.Prompts = new List<ModelPrompt>
                {
                    new ModelPrompt { Id = "p-ai", Name = "Translate", SystemText = "Translate [SOURCE_LANGUAGE] into [TARGET_LANGUAGE].", Text = "Keep the tags." },
                };
                configuration.AIProviderSettings.UseCachedResults = false;
                configuration.AIProviderSettings.UseTerminologyProvider = false;

                var companion = new AICompanionManager().GetAICompanions().Single();
                var result = await companion.SearchAsync(new AISearchParams
                {
                    Prompt = new Prompt { Id = "p-ai" }, Connection = new Connection { Id = "c-ai" },
                    SegmentPair = SegmentPair(), TriggerSource = SearchTriggerSource.Search,
                });

                Assert.Equal("POST /v1/chat/completions", server.Last.ToString());
                Assert.Contains("user: Source: Load the printer", JObject.Parse(server.Last.Body)["messages"].Select(m => m["role"] + ": " + m["content"]));
                // The suggestion is the target with the answer as a tracked insertion; accepted, it is the plain text.
                var suggested = (core.Segment)result.ResultWithRevisions.Files.Single().ParagraphUnits.Single().Target.Children.Single();
                var inserted = Assert.IsType<core.RevisionContainer>(suggested.Children.Single());
                Assert.Equal(core.RevisionType.Insert, inserted.RevisionType);
                Assert.Equal("Drucker laden", ((core.TextMarkup)inserted.Children.Single()).Text);
                var accepted = (core.Segment)result.ResultWithoutRevisions.Files.Single().ParagraphUnits.Single().Target.Children.Single();
                Assert.Equal("Drucker laden", ((core.TextMarkup)accepted.Children.Single()).Text);
            }
        }

        [Fact]
        public void The_servers_translation_becomes_an_inserted_change_of_the_empty_target()
        {
            var source = new lite.Segment("1");
            source.Add(new lite.TextMarkup("Load the printer"));
            var extractor = new LiteSegmentExtractorService();
            var sourceExtracted = extractor.Extract(new lite.Paragraph(source), true);
            var targetExtracted = extractor.Extract(new lite.Paragraph(new lite.Segment("1")), true);
            Assert.Equal("Load the printer", sourceExtracted.Xml);

            var builder = new LiteSegmentStateBuilder(new LiteSegmentVisitor());
            Assert.Equal("Drucker laden", string.Concat(builder.UpdateSegment(sourceExtracted.Segment, targetExtracted.Segment, "Drucker <b>laden</b>")
                .Children.OfType<lite.TextMarkup>().Select(text => text.Text)));
            var compared = new LiteSegmentProcessorService().ProcessSegment(
                new LiteSegmentComparerService().GetComparisonResult(builder.OriginalElements, builder.UpdatedElements, true),
                "1", new List<TermEntry>(), builder.TagMappings);

            var inserted = Assert.IsType<lite.RevisionContainer>(compared.Children.Single());
            Assert.Equal(core.RevisionType.Insert, inserted.RevisionType);
            Assert.Equal("Drucker laden", ((lite.TextMarkup)inserted.Children.Single()).Text);
        }

        /// <summary>
        /// The assistant's settings window adds or edits a prompt through its view model: a prompt needs a name and a
        /// text, and no other prompt of its name; an edited prompt may keep its own.
        /// </summary>
        [Fact]
        public void A_prompt_of_the_assistants_settings_needs_a_text_and_a_name_no_other_prompt_has()
        {
            var prompts = new List<ModelPrompt> { new ModelPrompt { Name = "Formal", Text = "Be formal.", SystemText = "You translate." }, new ModelPrompt { Name = "Casual", Text = "Be casual." } };

            var added = new OpenAI.Provider.TranslationProvider.ViewModel.AppendPromptViewModel(null, prompts, true, false) { Name = "Formal", Text = "Short." };
            Assert.False(added.IsValid);
            added.Name = "Short";
            Assert.True(added.IsValid);
            added.Text = "";
            Assert.False(added.IsValid);

            var edited = new OpenAI.Provider.TranslationProvider.ViewModel.AppendPromptViewModel(prompts[0], prompts, true, true);
            Assert.Equal("You translate.", edited.SystemText);
            Assert.True(edited.IsValid);
            edited.Name = "Casual";
            Assert.False(edited.IsValid);
        }
    }
}
