namespace Garletor.FileTypeSupport.Filters.Word.Common.TrackChangesExtraction
{
    /// <summary>
    /// How tracked changes are extracted: not at all, merged, or in full.
    /// </summary>
    public enum ExtractionLevel
    {
        DontExtract = 0,
        Merge = 1,
        Full = 2
    }
}
