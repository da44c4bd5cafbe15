/*
 * Holds the relative path that the import service posts event batches to.
 */
namespace Garletor.ApiClientSdk.DataHubImport
{
    internal static class Constants
    {
        public const string DataHubImportEventsUrl = "/datahub-import/v1/events";
    }
}
