/*
 * Names and values from the OPC [Content_Types].xml part. They cover extensions and content types
 * for Default entries, content types of specific parts such as drawings, charts, diagram data,
 * theme and document properties, and the element and attribute names of that file.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core
{
    internal static class ContentTypesConstants
    {
        public const string RelsExtensionAttributeValue = "rels";
        public const string XmlExtensionAttributeValue = "xml";
        public const string VmlExtensionAttributeValue = "vml";

        public const string RelsExtensionContentType = "application/vnd.openxmlformats-package.relationships+xml";
        public const string XmlExtensionContentType = "application/xml";
        public const string DrawingContentType = "application/vnd.openxmlformats-officedocument.drawing+xml";
        public const string ChartContentType = "application/vnd.openxmlformats-officedocument.drawingml.chart+xml";
        public const string ChartShapesContentType = "application/vnd.openxmlformats-officedocument.drawingml.chartshapes+xml";
        public const string DiagramDataContentType = "application/vnd.openxmlformats-officedocument.drawingml.diagramData+xml";
        public const string ThemeContentType = "application/vnd.openxmlformats-officedocument.theme+xml";
        public const string CorePropertiesContentType = "application/vnd.openxmlformats-package.core-properties+xml";
        public const string ExtendedPropertiesContentType = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
        public const string CustomPropertiesContentType = "application/vnd.openxmlformats-officedocument.custom-properties+xml";

        /// <summary>
        /// Under OPC, a Default element maps a file extension to a content type for every part with
        /// that extension not named by an Override.
        /// </summary>
        public const string DefaultNode = "Default";
        public const string ExtensionAttribute = "Extension";
        public const string ContentTypesAttribute = "ContentType";
        public const string PartNameAttribute = "PartName";
        /// <summary>
        /// Under OPC, an Override element gives one part, named by its PartName, its own content
        /// type, taking precedence over any Default for that extension.
        /// </summary>
        public const string OverrideElement = "Override";
        public const string ContentTypesXml = "[Content_Types].xml";
    }
}
