using System;
using System.IO;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Xunit;

namespace Garletor.Foundation.Tests
{
    /// <summary>
    /// Points the telemetry database (App.config: |DataDirectory|/ProductTelemetrics.sqlite) at a folder of the tests'
    /// own, once per process; the tests that use it run one at a time.
    /// </summary>
    public static class TelemetryDatabase
    {
        public static readonly string Directory = Use();

        private static string Use()
        {
            var directory = Path.Combine(Path.GetTempPath(), "telemetry-tests-" + Guid.NewGuid());
            System.IO.Directory.CreateDirectory(directory);
            AppDomain.CurrentDomain.SetData("DataDirectory", directory);
            return directory;
        }

        public static TmData Report(string provider, UsageCategory category = UsageCategory.TmBatchOperation)
        {
            var unused = Directory;
            return new TmData
            {
                Application = new ApplicationData { Name = "Studio", Version = "17.1" },
                Timestamp = new DateTime(2024, 5, 6, 13, 14, 15),
                TmProviderId = provider,
                SourceLanguage = "en-US",
                TargetLanguage = "de-DE",
                UsageCategory = category,
                SegmentCount = 3,
                WordCount = 42,
                UserId = "anna",
                UserUILanguage = "en-GB"
            };
        }
    }

    [CollectionDefinition("telemetry database", DisableParallelization = true)]
    public class TelemetryDatabaseCollection
    {
    }
}
