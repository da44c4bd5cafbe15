namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    /// <summary>
    /// Names the translation origin metadata a segment pair keeps its project translation hash in; a perfect match
    /// carries it over to the new segment pair, as its document model counterparts (BcmData) do.
    /// </summary>
    internal static class SegmentPairProcessor
    {
        public const string RdMetaDataPropertyId = "GARLETOR:ProjectTranslationHash";
    }
}
