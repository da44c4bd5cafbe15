/*
 * Tells which embedded content a document uses for validation: none, a schema, or a DTD.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public enum EmbeddedContentType
	{
		None,
		Schema,
		DTD
	}
}
