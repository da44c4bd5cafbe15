using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationStudio.Editor.AIAssistant.BCM;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API.Models;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's AI assistant (319) over the program's AI provider, whose companion (079) the AI companion manager
    /// (315) finds among the plug-ins; a local server answers for its connection. The assistant's search sends the
    /// active segment's translation request (with the segment before it as context) to the companion through the
    /// content model, reads the answer back as a bilingual segment and puts it in the active target segment. Its result
    /// list is drawn with WPF, which Mono lacks, so the search's steps are taken here as the assistant's searcher takes
    /// them.
    /// </summary>
    public class AIAssistantTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheAssistantsAnswerIsAppliedToTheActiveSegment()
        {
            var chat = new JObject { ["choices"] = new JArray(new JObject { ["message"] = new JObject { ["role"] = "assistant",
                ["content"] = "{\"TransUnits\":[{\"Translation\":\"Press the red button.\",\"Comment\":\"\"}]}" } }) };
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            using (var server = new Garletor.Cloud.Tests.FakeServer(chat.ToString()))
            {
                _program.Run(null, (container, window) =>
                {
                    // The studio tells that it made its window, as its start does: the window's services then hold the
                    // program's project management, which the provider's application (329's TelvoDex) reads.
                    var studio = container.GetInstance<Garletor.Desktop.Platform.IStudio>();
                    ((EventHandler)studio.GetType().GetField("WindowCreated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(studio))(studio, EventArgs.Empty);
                    var document = _program.Open(container, file);
                    var segments = document.TargetSegments.ToList();
                    document.EditingView.ActivateSegment(segments[1], true, false);
                    var configuration = OpenAI.Provider.Services.OpenAIConfigurationManagerSingletonFactory.Instance;
                    configuration.Configuration.Connections = new List<ModelConnection>
                    {
                        new ModelConnection { Id = "c-ai", Name = "local", Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions",
                            ApiKey = "k-1", Model = "gpt-x", ModelType = "Chat Completions", Temperature = 0 },
                    };
                    configuration.AIProviderSettings.Prompts = new List<ModelPrompt> { new ModelPrompt { Id = "p-ai", Name = "Translate", SystemText = "Translate [SOURCE_LANGUAGE] into [TARGET_LANGUAGE].", Text = "Keep the tags." } };
                    configuration.AIProviderSettings.UseCachedResults = false;
                    configuration.AIProviderSettings.UseTerminologyProvider = false;
                    // The integration API's host keeps one application a process: another test's program may have left its own.
                    ResetApplicationHost();
                    var companion = new AICompanionManager().GetAICompanions().Single();
                    var converter = container.GetInstance<IBcmConverterAsync>();

                    var request = document.GenerateTranslationRequest(document.EditingView.ActiveTargetSegment, 5);
                    var unit = new TranslationUnit { DocumentProperties = request.DocumentProperties, DocumentSegmentPair = request.DocumentSegments };
                    var context = request.ContextDocumentSegments.Select(pair => new TranslationUnit { DocumentProperties = request.DocumentProperties, DocumentSegmentPair = pair }).ToArray();
                    var answer = Task.Run(async () =>
                    {
                        // A pool thread on which Windows Forms made a control keeps Mono's Windows Forms context, whose
                        // posts go to a thread that no longer runs messages: the steps' continuations would never run.
                        System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                        var result = await companion.SearchAsync(new AISearchParams
                        {
                            SegmentPair = await converter.ConvertToFragmentAsync(unit), ContextSegmentPairs = await converter.ConvertToDocumentAsync(context),
                            Prompt = new Prompt { Id = "p-ai" }, Connection = new Connection { Id = "c-ai" }, TriggerSource = SearchTriggerSource.User,
                        });
                        return await converter.ConvertToBilingualAsync(result.ResultWithoutRevisions);
                    }).Result;
                    document.ReplaceActiveTargetSegmentContent(Assert.Single(answer));

                    var messages = JObject.Parse(Assert.Single(server.Requests).Body)["messages"].Select(m => m["role"] + ": " + m["content"]).ToList();
                    Assert.Contains("user: Source: Drücken Sie die rote Taste.", messages);
                    Assert.Equal("Öffnen Sie die Abdeckung.", string.Concat(Assert.Single(request.ContextDocumentSegments).Source.Select(item => item.ToString())));
                    Assert.Equal("Press the red button.", string.Concat(segments[1].Segment.Select(item => item.ToString())));
                    Assert.Equal("", string.Concat(segments[0].Segment.Select(item => item.ToString())));
                    Assert.True(document.IsDirty);
                    ResetApplicationHost();
                });
            }
        }

        internal static void ResetApplicationHost()
        {
            typeof(Garletor.Desktop.IntegrationApi.AbstractApplication).Assembly.GetType("Garletor.Desktop.IntegrationApi.Internal.ApplicationHost")
                .GetProperty("Application", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
