namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Walks the duplicate translation units of a translation memory page by page, from one position
    /// to another, through those that pass the filter.
    /// </summary>
    public class RestDuplicateIterator
    {
        public RestFilterExpression Filter { get; set; }
        public int MaxCount { get; set; }
        public int MaxScan { get; set; }
        public bool Forward { get; set; }
        public RestPositionIterator PositionFrom { get; set; }
        public RestPositionIterator PositionTo { get; set; }
        public int ProcessedTranslationUnits { get; set; }
        public int ScannedTranslationUnits { get; set; }
    }
}
