/*
 * Names and namespace URIs for finding schemas from XML instance documents: the XSD schema
 * element, the noNamespaceSchemaLocation and schemaLocation attributes, the http and https
 * prefixes, and the label used as the error origin.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public static class ValidationConstants
	{
		public const string SchemaElementName = "schema";
		public const string SchemaNamespace = "http://www.w3.org/2001/XMLSchema";
		public const string NoNamespaceSchemaLocationName = "noNamespaceSchemaLocation";
		public const string SchemaLocationElementName = "schemaLocation";
		public const string SchemaLocationInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";
		public const string Http = "http:";
		public const string Https = "https:";
		public const string ErrorOrigin = "XML Validator";
	}
}
