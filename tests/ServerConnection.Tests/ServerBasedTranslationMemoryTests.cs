/*
 * Lists and searches server-based memories against a FakeServer whose Answer method plays the
 * health, memory list and masked search endpoints, answering 404 to anything else. The test builds
 * a translation provider server over the administration client the factory makes for the fake
 * address. The credentials hold an unexpired token, so no sign-in request is made. The test then
 * checks the memory read from the list reply and the match read from the search reply. It also
 * checks the single POST the search sent: its path, that it holds the source text, and that it
 * carries the stored token as a bearer header.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// Server-based translation memories as the program opens them: a translation provider server over
    /// the translation memory client the server connection builds for the server's address.
    /// </summary>
    public class ServerBasedTranslationMemoryTests
    {
        [Fact]
        public void The_servers_memories_are_listed_and_searched()
        {
            TestContainer.StartApi();
            // A fresh id each run; the list reply embeds it, and the search path must contain it.
            var tmId = Guid.NewGuid();
            using (var server = new FakeServer(r => Answer(r, tmId)))
            {
                var credentials = new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) };
                // The token is valid for an hour, and the search request carries it as its bearer
                // token, as the last assert checks.
                var tmServer = new TranslationProviderServer(new Uri(server.Url), TranslationMemoryAdminstrationClientFactory.Create(server.Url, credentials));

                var tm = Assert.Single(tmServer.GetTranslationMemories(TranslationMemoryProperties.None));
                Assert.Equal(tmId, tm.Id);
                Assert.Equal("Main", tm.Name);
                // The path joins the list reply's Location and Name: /Org plus Main gives
                // /Org/Main.
                Assert.Equal("/Org/Main", ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(tm.Uri));
                var segment = new Segment(new CultureInfo("en-US"));
                segment.Add("Hello world");
                SearchResults results = tm.GetLanguageDirection(new LanguagePair("en-US", "de-DE")).SearchSegment(new SearchSettings(), segment);

                SearchResult result = Assert.Single(results.Results);
                Assert.Equal("Hallo Welt", result.MemoryTranslationUnit.TargetSegment.ToPlain());
                // Resource id 7 comes from the tu:id metadata of the paragraph unit in the search
                // reply, and base score 95 from its ScoringResult.
                Assert.Equal(7, result.MemoryTranslationUnit.ResourceId.Id);
                Assert.Equal(95, result.ScoringResult.BaseScore);
                // The search is the only POST the fake server received.
                var search = server.Requests.Single(r => r.Method == "POST");
                Assert.Equal("POST /api/tm-service/v1/tms/" + tmId + "/search/doc/masked", search.ToString());
                Assert.Contains("\"Hello world\"", search.Body);
                Assert.Equal("Bearer a0", search.Headers["Authorization"]);
            }
        }

        private static (int, string) Answer(FakeServer.Request request, Guid tmId)
        {
            // The health reply carries a version for the memory service, and is given for any
            // method on this path.
            if (request.Path == "/api/resource-management/v1/health")
            {
                return (200, "{\"Status\":\"Healthy\",\"VersionInfo\":{\"TmService\":\"3.2.0\"}}");
            }
            // The list is requested with a query string, hence the prefix match on tms followed by
            // a question mark.
            if (request.Method == "GET" && request.Path.StartsWith("/api/tm-service/v1/tms?"))
            {
                // One memory with one en-US to de-DE direction; the owner and direction ids are
                // new each call, since the test does not check them.
                return (200, "{\"Items\":[{\"TranslationMemoryId\":\"" + tmId + "\",\"Name\":\"Main\",\"OwnerId\":\"" + Guid.NewGuid() + "\",\"Location\":\"/Org\","
                    + "\"LanguageDirections\":[{\"LanguageDirectionId\":\"" + Guid.NewGuid() + "\",\"Source\":\"en-US\",\"Target\":\"de-DE\",\"TuCount\":1}],"
                    + "\"Recognizers\":\"RecognizeDates\",\"FuzzyIndexes\":\"SourceWordBased\",\"WordCountFlags\":\"BreakOnHyphen\",\"FuzzyIndexTuningSettings\":{}}],\"Count\":1}");
            }
            if (request.Method == "POST" && request.Path.EndsWith("/search/doc/masked"))
            {
                // An array of result sets, each with a sort order and results; the translation
                // unit is a document of files, paragraph units and segments whose text nodes hold
                // Hello world and Hallo Welt.
                return (200, "[{\"SortOrder\":{\"Criteria\":[]},\"Results\":[{\"ScoringResult\":{\"BaseScore\":95},\"ContextData\":{},\"MemoryTranslationUnit\":"
                    + "{\"sourceLanguageCode\":\"en-US\",\"targetLanguageCode\":\"de-DE\",\"files\":[{\"id\":\"f\",\"paragraphUnits\":[{\"id\":\"1\",\"metadata\":{\"tu:id\":\"7\"},"
                    + "\"source\":{\"type\":\"paragraph\",\"children\":[{\"type\":\"segment\",\"segmentNumber\":\"1\",\"children\":[{\"type\":\"text\",\"text\":\"Hello world\"}]}]},"
                    + "\"target\":{\"type\":\"paragraph\",\"children\":[{\"type\":\"segment\",\"segmentNumber\":\"1\",\"children\":[{\"type\":\"text\",\"text\":\"Hallo Welt\"}]}]}}]}]}}]}]");
            }
            // Any other request gets 404 with an empty body.
            return (404, "");
        }
    }
}
