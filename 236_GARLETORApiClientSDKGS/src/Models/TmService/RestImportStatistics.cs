namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// The counts of a finished import, as the statistics of its background task's detail.
    /// </summary>
    public class RestImportStatistics
    {
        public int TotalRead { get; set; }
        public int TotalImported { get; set; }
        public int AddedTranslationUnits { get; set; }
        public int MergedTranslationUnits { get; set; }
        public int OverwrittenTranslationUnits { get; set; }
        public int DiscardedTranslationUnits { get; set; }
        public int BadTranslationUnits { get; set; }
        public int Errors { get; set; }
        public int RawTUs { get; set; }
    }
}
