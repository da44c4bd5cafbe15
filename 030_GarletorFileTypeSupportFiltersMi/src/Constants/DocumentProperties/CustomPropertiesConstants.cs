/*
 * Fixed strings for finding and reading the custom properties part: its relationship types, its
 * XML namespace, its property element and attributes, and metadata keys for a property's name and
 * id.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties
{
    internal static class CustomPropertiesConstants
    {
        public const string CustomPropertiesRelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties";
        /// <summary>
        /// Strict Open XML form of the relationship type above, so the custom properties part can
        /// be found in packages of either form.
        /// </summary>
        public const string StrictCustomPropertiesRelationshipNamespace = "http://purl.oclc.org/ooxml/officeDocument/relationships/customProperties";

        public const string CustomPropertiesNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";

        public const string CustomProperty = "property";

        public const string PropertyNameAttribute = "name";
        public const string PropertyIdAttribute = "pid";

        public const string CustomPropertyNameMetaKey = "CustomPropertyName";
        public const string CustomPropertyIdMetaKey = "CustomPropertyId";
    }
}
