namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// One tag or text run as the parser found it: its markup, the name it is shown under and its kind.
    /// </summary>
    internal sealed class TagInfo
    {
        public TagInfo()
        {
            IcmlTag = IcmlTags.None;
            Text = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// The markup (or, for text, the text itself).
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The name the tag is shown under.
        /// </summary>
        public string Name { get; set; }

        public IcmlTags IcmlTag { get; set; }

        /// <summary>
        /// The full markup is kept in the tag's metadata, so that the writer can put it back.
        /// </summary>
        public bool StoreTextInMetadata { get; set; }

        /// <summary>
        /// A format with one argument (the name) that gives the tag content written for the tag; null when the
        /// tag content is the markup itself.
        /// </summary>
        public string TagContentFormat { get; set; }

        public TagInfo Clone()
        {
            return (TagInfo)MemberwiseClone();
        }
    }
}
