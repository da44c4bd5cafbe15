namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Walks the groups of units that share a segment; its positions are a group's hash and a unit's id.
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
