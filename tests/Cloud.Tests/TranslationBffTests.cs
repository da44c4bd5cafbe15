/*
 * Tests that the translation back end's REST client posts a term lookup to the fake server. It
 * checks the request's path and JSON body, and that it parses the server's canned term matches
 * back into typed results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The translation back end's REST client (242), pointed at the fake server.</summary>
    public class TranslationBffTests
    {
        [Fact]
        public async Task Term_lookup_sends_the_segment_and_reads_the_servers_terms()
        {
            // The canned reply has one match: "printer" found at offset 9, with one preferred
            // translation, "Drucker".
            const string reply = "{\"termMatches\":[{\"source\":{\"termDocument\":{\"termText\":\"printer\"},\"startOffsets\":[9]},"
                + "\"translations\":[{\"termText\":\"Drucker\",\"status\":\"preferred\"}]}]}";
            // The server answers every request with this reply and keeps each request for
            // inspection. It is disposed at the end of the block.
            using (var server = new FakeServer(reply))
            {
                var client = new ApiClientFactory<TranslationBFFService>(server.Url).Build();

                var response = await client.LookupTermsAsync(new LookupTermsRequest
                {
                    SegmentText = "Load the printer", TermbaseIds = new List<string> { "tb1" },
                    SourceLanguageId = "en-US", TargetLanguageId = "de-DE", SearchType = SearchType.FUZZY,
                }, default);

                // Last formats as "METHOD path". Only the path's start comes from the base URL,
                // and the rest is fixed by the client.
                Assert.Equal("POST /studio-translationbff/v1/term-identification/lookup-terms", server.Last.ToString());
                var body = JObject.Parse(server.Last.Body);
                // The request fields are joined into one string, so one assertion checks all of
                // them. The search type is sent as its enum name, FUZZY.
                Assert.Equal("Load the printer|tb1|en-US>de-DE|FUZZY",
                    $"{body["segmentText"]}|{body["termbaseIds"][0]}|{body["sourceLanguageId"]}>{body["targetLanguageId"]}|{body["searchType"]}");
                var match = Assert.Single(response.TermMatches);
                // Each parsed field is put back into one line, such as "printer@9 -> Drucker
                // (preferred)", to check the reply's JSON was read into the typed model.
                Assert.Equal("printer@9 -> Drucker (preferred)",
                    $"{match.Source.TermDocument.TermText}@{match.Source.StartOffsets.Single()} -> {match.Translations.Single().TermText} ({match.Translations.Single().Status})");
            }
        }
    }
}
