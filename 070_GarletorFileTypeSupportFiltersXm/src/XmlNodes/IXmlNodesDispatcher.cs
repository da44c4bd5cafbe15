/*
 * One call that reads XML nodes and dispatches them onward.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	public interface IXmlNodesDispatcher
	{
	    void ReadAndDispatchNodes();
	}
}
