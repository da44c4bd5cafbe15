namespace Garletor.FileTypeSupport.Filters.Xml.DocBook
{
    /// <summary>
    /// Supporting class defining constants for use in the DocBook filter.
    /// </summary>
    internal static class DocBookConstants
    {
        /// <summary>
        /// This text must match exactly wherever the definition id is compared, including the
        /// default settings lookup.
        /// </summary>
        public const string FileTypeDefinitionId = "XML: DocBook 4.5 v 2.0.0.0";
    }
}
