namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Hyperlinks
{
    /// <summary>
    /// A URL destination of the document's hyperlinks.
    /// </summary>
    internal sealed class HyperlinkDestination
    {
        /// <summary>
        /// The URL as the document writes it (entities not decoded).
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The DestinationUniqueKey, by which the writer finds the destination again.
        /// </summary>
        public string UniqueKey { get; set; }

        /// <summary>
        /// Its URL has been given for translation once already.
        /// </summary>
        public bool IsUsed { get; set; }
    }
}
