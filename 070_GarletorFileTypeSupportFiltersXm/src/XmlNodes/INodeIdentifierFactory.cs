/*
 * Makes node identifiers from a line and position, or from a metadata string.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	public interface INodeIdentifierFactory
	{
		INodeIdentifier FromMetadataValue(string metaValue);
		INodeIdentifier Create(int lineNumber, int linePosition);
	}
}
