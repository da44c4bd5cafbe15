/*
 * Holds the XML Schema namespace URI and the names of the elements and attributes read from an XSD
 * file, such as schema, element, import, ref and schemaLocation. Being internal, these constants
 * are visible only inside this assembly.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.XsdImporter
{
	internal static class XsdFormatConstants
	{
		public const string SchemaNamespace = "http://www.w3.org/2001/XMLSchema";
		public const string TargetNamespace = "targetNamespace";
		public const string Mixed = "mixed";
		public const string Element = "element";
		public const string Attribute = "attribute";
		public const string Ref = "ref";
		public const string Name = "name";
		public const string Import = "import";
		public const string SchemaLocation = "schemaLocation";
		public const string RootElement = "schema";
		public const string Type = "type";
	}
}
