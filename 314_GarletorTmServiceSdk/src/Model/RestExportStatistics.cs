/*
 * Counts the TUs an export wrote and processed, and gives its duration as text.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class RestExportStatistics
    {
        public int TotalExported { get; set; }
        public int TotalProcessed { get; set; }
        public string Duration { get; set; }
    }
}
