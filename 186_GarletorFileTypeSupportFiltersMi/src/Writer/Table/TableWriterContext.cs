namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
    /// <summary>
    /// </summary>
    internal class TableWriterContext
    {
        /// <summary>
        /// Gets or sets a value indicating whether [table properties] entity exists inside the current table item.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [table properties entity exists]; otherwise, <c>false</c>.
        /// </value>
        public bool TablePropertiesEntityExists { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the table is hidden
        /// </summary>
        public bool IsHiddenTable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating that the table paragraph entity has been already updated.
        /// </summary>
        public bool TableParagraphPropertiesWasUpdated { get; set; }
    }
}
