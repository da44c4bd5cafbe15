/*
 * Holds the definition id shared by the RESX builder, sniffer and settings.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Resx
{
    internal static class ResxConstants
    {
        public const string FileTypeDefinitionId = "XML: RESX v 2.0.0.0";
    }
}
