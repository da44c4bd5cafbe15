/*
 * Opens a server-based translation memory by its URI through the translation provider manager.
 * Before that, it points the plugin manager at an empty temporary install folder and registers the
 * plugin registry with the container. The fake server returns the memory's id from the resource
 * lookup only for /Org/Main, and returns the memory itself by that id. The test checks the factory
 * picked for the URI, the memory's id and name, and the lookup's body and bearer token. It also
 * checks that a path the server does not know throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// A server-based translation memory opened by its URI through the program's translation provider factories,
    /// where the project server module appends its factory.
    /// </summary>
    public class ServerTranslationMemoriesTests
    {
        [Fact]
        public void A_server_memory_is_opened_by_its_uri_as_the_user_signed_in_to_its_server()
        {
            var container = ServerProjectsTests.Container();
            string installPath = Path.Combine(Path.GetTempPath(), "ProjectServer.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(installPath, "Plugins"));
            // The plugin manager's non-public static InstallPath is set by reflection to a fresh
            // folder holding an empty Plugins directory, so plugin discovery runs against that
            // folder.
            typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, installPath);
            StudioPluginManager.SetPluginRegistryAtAPI(container);
            // A fresh id per run shows that the memory's id comes from the server's answer.
            var tmId = Guid.NewGuid();
            using (var server = ServerProjectsTests.Server(request => Answer(request, tmId)))
            {
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                // Builds the memory's URI from the server address and the memory's path within the
                // organization.
                var uri = ServerBasedTranslationMemory.GetServerBasedTranslationMemoryUri(new Uri(server.Url), "/Org/Main");

                var factory = TranslationProviderManager.GetTranslationProviderFactory(uri);
                Assert.IsType<ServerBasedTranslationMemoryFactory>(factory);
                Assert.Equal("Main", factory.GetTranslationProviderInfo(uri, null).Name);
                var memory = Assert.IsType<ServerBasedTranslationMemory>(factory.CreateTranslationProvider(uri, null, null));

                Assert.Equal(tmId, memory.Id);
                Assert.Equal("Main", memory.Name);
                // Exactly one lookup must have reached the server at this point, carrying the path
                // in its body and the cached token as a bearer header; the failing create below
                // adds its own lookup only after this check.
                var lookup = server.Requests.Single(r => r.Path == "/api/resource-management/v1/retrievebypath/resource");
                Assert.Contains("/Org/Main", lookup.Body);
                Assert.Equal("Bearer a0", lookup.Headers["Authorization"]);
                Assert.Throws<InvalidOperationException>(() => factory.CreateTranslationProvider(
                    ServerBasedTranslationMemory.GetServerBasedTranslationMemoryUri(new Uri(server.Url), "/Org/Gone"), null, null));
            }
        }

        private static (int, string) Answer(ServerConnection.Tests.FakeServer.Request request, Guid tmId)
        {
            // Answers the v1 health check with a TM service version; this server's v2 health path
            // gets 404.
            if (request.Path == "/api/resource-management/v1/health")
            {
                return (200, "{\"Status\":\"Healthy\",\"VersionInfo\":{\"TmService\":\"3.2.0\"}}");
            }
            if (request.Path == "/api/resource-management/v1/retrievebypath/resource")
            {
                // The lookup returns the memory's id as a JSON string only when the body names
                // /Org/Main; /Org/Gone gets 404, and creating that memory throws
                // InvalidOperationException.
                return request.Body.Contains("/Org/Main") ? (200, "\"" + tmId + "\"") : (404, "");
            }
            if (request.Path == "/api/tm-service/v1/tms/" + tmId)
            {
                // The memory's record by id gives the name Main, the location /Org and one en-US
                // to de-DE direction.
                return (200, "{\"TranslationMemoryId\":\"" + tmId + "\",\"Name\":\"Main\",\"OwnerId\":\"" + Guid.NewGuid() + "\",\"Location\":\"/Org\","
                    + "\"LanguageDirections\":[{\"LanguageDirectionId\":\"" + Guid.NewGuid() + "\",\"Source\":\"en-US\",\"Target\":\"de-DE\",\"TuCount\":1}],"
                    + "\"Recognizers\":\"RecognizeDates\",\"FuzzyIndexes\":\"SourceWordBased\",\"WordCountFlags\":\"BreakOnHyphen\",\"FuzzyIndexTuningSettings\":{}}");
            }
            return (404, "");
        }
    }
}
