using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection
{
	/// <summary>
	/// Finds the nodes of a document an XPath selects.
	/// </summary>
	public interface INodeSelector
	{
		/// <summary>
		/// The ids of the elements and attributes the XPath selects, in document order.
		/// </summary>
		IEnumerable<INodeIdentifier> SelectNodes(string xPath);

		/// <summary>
		/// The string value of an XPath evaluated on the node with the id (empty when it selects
		/// nothing).
		/// </summary>
		string EvaluateOnNode(INodeIdentifier nodeId, string xPath);
	}
}
