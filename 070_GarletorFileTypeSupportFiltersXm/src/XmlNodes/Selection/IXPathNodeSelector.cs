/*
 * A disposable node selector that can also tell whether a node exists for an XPath.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection
{
	public interface IXPathNodeSelector : INodeSelector, IDisposable
	{
		bool HasNode(string xPath);
	}
}
