namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Whether a translated file written as UTF-8 starts with a byte-order mark.
    /// </summary>
    public enum WriteUtf8BomType
    {
        /// <summary>
        /// As the original file: with a mark when it had one.
        /// </summary>
        Preserve,
        AddIfMissing,
        RemoveIfPresent
    }
}
