namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Walks the units of a memory in batches, through a filter; the service sends it back moved on.
    /// </summary>
    public class RestRegularIterator
    {
        public RestFilterExpression Filter { get; set; }

        public int MaxCount { get; set; }

        public int MaxScan { get; set; }

        public bool Forward { get; set; }

        public int PositionFrom { get; set; }

        public int PositionTo { get; set; }

        public int ProcessedTranslationUnits { get; set; }

        public int ScannedTranslationUnits { get; set; }
    }
}
