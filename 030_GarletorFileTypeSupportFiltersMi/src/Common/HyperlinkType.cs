namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    /// <summary>
    /// What a hyperlink's address is made of, which decides the context information of its
    /// translatable parts.
    /// </summary>
    public enum HyperlinkType
    {
        /// <summary>
        /// Not known hyperlink type.
        /// </summary>
        None,

        /// <summary>
        /// A web site address.
        /// </summary>
        Site,

        /// <summary>
        /// A web site address with a search query.
        /// </summary>
        SiteSearch,

        /// <summary>
        /// The recipient of a mail hyperlink.
        /// </summary>
        EmailRecipient,

        /// <summary>
        /// The recipient of a mail hyperlink given with a display name.
        /// </summary>
        EmailRecipientQualifiedName,

        /// <summary>
        /// The subject of a mail hyperlink.
        /// </summary>
        EmailSubject,

        /// <summary>
        /// A place in the document itself.
        /// </summary>
        Bookmark,

        /// <summary>
        /// A file.
        /// </summary>
        File
    }
}
