namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// The tag properties.
    /// </summary>
    internal sealed class TagProperties
    {
        /// <summary>
        /// Determines whether this instance is formatting.
        /// </summary>
        /// <value><c>true</c> if this instance is formatting; otherwise, <c>false</c>.</value>
        public bool IsFormatting { get; private set; }

        /// <summary>
        /// Determines whether this instance is start formatting.
        /// </summary>
        /// <value><c>true</c> if this instance is start formatting; otherwise, <c>false</c>.</value>
        public bool StartFormatting { get; private set; }

        /// <summary>
        /// Determines whether this instance is adding to buffer.
        /// </summary>
        /// <value>The is adding to buffer.</value>
        public bool IsNeedsToBeAddedToBuffer { get; private set; }

        /// <summary>
        /// Determines whether this instance is is stored in the XLIFF part.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is stored in the XLIFF part; otherwise, <c>false</c>.
        /// </value>
        public bool IsNeedsToBeStoredInXliff { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Inits the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isFormatting">if set to <c>true</c> [is formatting].</param>
        /// <param name="startFormatting">if set to <c>true</c> [start formatting].</param>
        /// <param name="isNeedsToBeAddedToBuffer">if set to <c>true</c> [is needs to be added to buffer].</param>
        /// <param name="isNeedsToBeStoredInXliff">if set to <c>true</c> [is needs to be stored in XLIFF].</param>
        public TagProperties(
            string name,
            bool isFormatting,
            bool startFormatting,
            bool isNeedsToBeAddedToBuffer,
            bool isNeedsToBeStoredInXliff)
        {
            // All five values are fixed here; the setters are private, so an instance never
            // changes after construction and can be shared between lookups.
            Name = name;
            IsFormatting = isFormatting;
            // StartFormatting only matters together with IsFormatting; it tells an opening
            // formatting tag from a closing one.
            StartFormatting = startFormatting;
            IsNeedsToBeAddedToBuffer = isNeedsToBeAddedToBuffer;
            // Buffering and storing in the XLIFF part are independent flags, so a tag may be
            // buffered without being stored, or the reverse.
            IsNeedsToBeStoredInXliff = isNeedsToBeStoredInXliff;
        }
    }
}
