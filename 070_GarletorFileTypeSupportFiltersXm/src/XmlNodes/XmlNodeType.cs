namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// The kinds of node the filter reads from an XML document.
	/// </summary>
	public enum XmlNodeType
	{
		None,
		Element,
		Attribute,
		Text,
		CDATA,
		Entity,
		ProcessingInstruction,
		Comment,
		DocumentType,
		Whitespace,
		SignificantWhitespace,
		EndElement,
		XmlDeclaration
	}
}
