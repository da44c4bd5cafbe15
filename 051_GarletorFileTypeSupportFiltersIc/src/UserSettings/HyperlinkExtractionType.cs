namespace Garletor.FileTypeSupport.Filters.Icml.UserSettings
{
    /// <summary>
    /// Which hyperlinks are extracted for translation.
    /// </summary>
    public enum HyperlinkExtractionType
    {
        None,
        Common,
        All
    }
}
