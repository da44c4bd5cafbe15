namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// states for handling name portion of attribute
    /// </summary>
    public enum NameState
    {
        /// <summary>
        /// before start of name
        /// </summary>
        Before,
        /// <summary>
        /// reading a name that might be either a prefix or a local name.
        /// </summary>
        InPrefixOrLocalName,
        /// <summary>
        /// reading local name.
        /// </summary>
        InLocalName,
        /// <summary>
        /// at end of name.
        /// </summary>
        Ended
    } //NameState
}
