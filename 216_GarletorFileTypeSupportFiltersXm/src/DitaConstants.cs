namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    internal static class DitaConstants
    {
        /// <summary>
        /// The id the sniffer, the settings and the builder key on.
        /// </summary>
        public const string FileTypeDefinitionId = "XML: DITA 1.3 v 2.0.0.0";
    }
}
