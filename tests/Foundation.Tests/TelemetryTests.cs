using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Garletor.Desktop.ProductTelemetrics.Client;
using Garletor.Desktop.ProductTelemetrics.Common;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.Desktop.ProductTelemetrics.DataSynchronization;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite;
using Garletor.Desktop.ProductTelemetrics.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.Foundation.Tests
{
    [Collection("telemetry database")]
    public class TelemetryTests
    {
        private static ReportTmData Stored(string provider)
        {
            return new ProductTelemetricsSqliteRepository().GetTmData().SingleOrDefault(r => r.TmProviderId == provider);
        }

        private static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        [Fact]
        public void SettingsNameTheLocalServiceAndKeepTheConfiguredInstance()
        {
            Assert.Equal("net.pipe://localhost/Garletor/ProductTelemetrics/service/v1", Settings.GetLocalAddress());
            Assert.Equal("Garletor.ProductTelemetrics.v1", Settings.GetServiceName());
            Assert.Equal("tests-instance", Settings.InstanceId);
            Assert.Equal(ProtectionLevel.EncryptAndSign, ((NetNamedPipeBinding)Settings.SetUpLocalBinding()).Security.Transport.ProtectionLevel);
        }

        [Fact]
        public void ClientChannelIsClosedAndAnythingElseIsLeftAlone()
        {
            // Mono has no named-pipe channels, so the local client's factory is shown with an HTTP binding.
            var client = new ChannelFactory<IProductTelemetrics>(new BasicHttpBinding()).CreateChannel(new EndpointAddress("http://127.0.0.1:9/telemetrics"));

            client.Close();
            Assert.Equal(CommunicationState.Closed, ((ICommunicationObject)client).State);
            new NotAChannel().Close();
        }

        private class NotAChannel : IProductTelemetrics
        {
            public void AddTmTelemetrics(TmData tmData) { }
        }

        [Fact]
        public void RepositoryStoresReportsUntilTheyAreDeleted()
        {
            var repository = new ProductTelemetricsSqliteRepository();
            repository.PersistTmData(TelemetryDatabase.Report("repository", UsageCategory.TmConcordanceSearch));

            var stored = Stored("repository");
            Assert.Equal("TmConcordanceSearch", stored.UsageCategoryName);
            Assert.Equal(new DateTime(2024, 5, 6), stored.CreationDate);
            Assert.Equal(42m, stored.WordCount);
            Assert.Equal("Studio 17.1 anna en-GB tests-instance",
                string.Join(" ", stored.ApplicationName, stored.ApplicationVersion, stored.UserId, stored.UserUILanguage, stored.InstanceId));

            Assert.True(repository.DeleteTmData(stored.Id));
            Assert.Null(Stored("repository"));
            Assert.True(repository.DeleteTmData(stored.Id));
        }

        [Fact]
        public void ServiceStoresReportsWhileStartedAndDropsThemAfterStop()
        {
            var service = new ProductTelemetricsService();
            service.AddTmTelemetrics(TelemetryDatabase.Report("service"));
            Assert.True(WaitFor(() => Stored("service") != null));

            using (var stopped = new ManualResetEventSlim())
            {
                service.OnServiceStopped = stopped.Set;
                service.Stop();
                Assert.True(stopped.Wait(15000));
            }
            service.AddTmTelemetrics(TelemetryDatabase.Report("after stop"));
            Thread.Sleep(200);
            Assert.Null(Stored("after stop"));
            new ProductTelemetricsSqliteRepository().DeleteTmData(Stored("service").Id);
        }

        [Fact]
        public void SynchronizationPostsEachReportAndDeletesTheAcceptedOnes()
        {
            new ProductTelemetricsSqliteRepository().PersistTmData(TelemetryDatabase.Report("sync"));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new LCSynchronization("test-key", "http://127.0.0.1:" + port, (int)TimeSpan.FromHours(1).TotalMilliseconds).Start();

                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                    body = reader.ReadToEnd();
                var bytes = Encoding.UTF8.GetBytes("{\"success\":true}");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();

                var message = JObject.Parse(body);
                Assert.Equal("/data-collector", context.Request.Url.AbsolutePath);
                Assert.Equal("test-key", context.Request.Headers["Translate-App-Key"]);
                Assert.Equal("Studio:TmUsage", (string)message["event_name"]);
                Assert.Equal("Studio v17.1", (string)message["app_version"]);
                Assert.Equal("sync", (string)message["event_body"]["tmProvider"]);
                Assert.Equal("2024-05-06 00:00:00", (string)message["event_body"]["creationDate"]);
                Assert.Equal("42", (string)message["event_body"]["wordCount"]);
                Assert.True(WaitFor(() => Stored("sync") == null));
            }
        }

        [Fact]
        public void DatabaseOfTheFormerSchemaIsMigratedOnFirstUse()
        {
            var directory = Path.Combine(TelemetryDatabase.Directory, "former");
            Directory.CreateDirectory(directory);
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(directory, "ProductTelemetrics.sqlite")))
            {
                connection.Open();
                new SQLiteCommand(
                    "CREATE TABLE ApplicationData (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, version TEXT);" +
                    "CREATE TABLE UsageCategory (id INTEGER PRIMARY KEY, name TEXT NOT NULL); INSERT INTO UsageCategory VALUES (1, 'TmBatchOperation');" +
                    "CREATE TABLE TmUserData (user_id TEXT PRIMARY KEY);" +
                    "CREATE TABLE TmData (id INTEGER PRIMARY KEY AUTOINCREMENT, application_id INTEGER NOT NULL, timestamp datetime NOT NULL, tm_provider_id TEXT NOT NULL," +
                    " source_language TEXT NOT NULL, target_language TEXT NOT NULL, usage_category_id INTEGER NOT NULL, segment_count numeric NOT NULL, word_count numeric NOT NULL);" +
                    "CREATE TRIGGER TmData_AfterInsert AFTER INSERT ON TmData BEGIN SELECT 1; END;", connection).ExecuteNonQuery();
            }

            // The deployer runs once a process, so the former database gets a domain of its own.
            var domain = AppDomain.CreateDomain("former schema", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var store = (FormerSchemaStore)domain.CreateInstanceAndUnwrap(typeof(FormerSchemaStore).Assembly.FullName, typeof(FormerSchemaStore).FullName);
                Assert.Equal("anna en-GB", store.StoreAndRead(directory));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(directory, "ProductTelemetrics.sqlite")))
            {
                connection.Open();
                Assert.Equal("anna", new SQLiteCommand("SELECT user_id FROM TmUserData", connection).ExecuteScalar());
            }
        }

        public class FormerSchemaStore : MarshalByRefObject
        {
            public string StoreAndRead(string directory)
            {
                var report = TelemetryDatabase.Report("former");
                AppDomain.CurrentDomain.SetData("DataDirectory", directory);
                var repository = new ProductTelemetricsSqliteRepository();
                repository.PersistTmData(report);
                var stored = repository.GetTmData().Single();
                return stored.UserId + " " + stored.UserUILanguage;
            }
        }
    }
}
