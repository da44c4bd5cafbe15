using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
	/// <summary>
	/// The contexts a node gives the paragraphs inside it; when it inherits, the contexts of the
	/// nodes around it apply as well.
	/// </summary>
	public class NodeContextInformation
	{
		public INodeIdentifier NodeIdentifier { get; set; }

		public IContextProperties ContextProperties { get; set; }

		public bool InheritContextFromParent { get; set; }
	}
}
