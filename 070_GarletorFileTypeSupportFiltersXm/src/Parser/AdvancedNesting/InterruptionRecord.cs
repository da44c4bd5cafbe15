/*
 * Records a piece of markup data, its node id and the node that interrupted it. The queries return
 * false when InterruptedBy or InterruptedElement is null; otherwise they compare by Equals or test
 * the element's type.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting
{
	public class InterruptionRecord
	{
		public IAbstractMarkupData InterruptedElement { get; set; }
		public INodeIdentifier NodeId { get; set; }
		public INodeIdentifier InterruptedBy { get; set; }

		public bool IsInterruptedBy(INodeIdentifier nodeId)
		{
			return InterruptedBy != null && InterruptedBy.Equals(nodeId);
		}

		public bool IsTagPair()
		{
			return InterruptedElement is ITagPair;
		}

		public bool IsLockedContent()
		{
			return InterruptedElement is ILockedContent;
		}
	}
}
