/*
 * Export counts for exported and processed units, plus the duration as text.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestExportStatistics
    {
        public int TotalExported { get; set; }
        public int TotalProcessed { get; set; }
        public string Duration { get; set; }
    }
}
