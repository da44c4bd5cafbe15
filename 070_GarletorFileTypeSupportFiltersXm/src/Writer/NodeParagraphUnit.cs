/*
 * Links one paragraph unit to the span of XML node ids it came from and answers whether a node
 * falls inside that span or on either edge. The target-side ids are not set by the constructor and
 * are assigned later through their setters.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class NodeParagraphUnit
	{
		private readonly INodeIdentifier _startNodeId;
		private readonly INodeIdentifier _endNodeId;
		private readonly IParagraphUnit _paragraphUnit;

		public INodeIdentifier StartNodeId { get { return _startNodeId; } }
		public INodeIdentifier EndNodeId { get { return _endNodeId; } }
		public INodeIdentifier StartNodeIdInTarget { get; set; }
		public INodeIdentifier EndNodeIdInTarget { get; set; }
		public IParagraphUnit ParagraphUnit { get { return _paragraphUnit; } }

		public NodeParagraphUnit(INodeIdentifier startNodeId, INodeIdentifier endNodeId, IParagraphUnit paragraphUnit)
		{
			_startNodeId = startNodeId;
			_endNodeId = endNodeId;
			_paragraphUnit = paragraphUnit;
		}

		public bool Contains(INodeIdentifier nodeId)
		{
			// Both ends count, so a unit whose start and end are the same id contains exactly that
			// one node.
			return nodeId.IsBetweenInclusive(_startNodeId, _endNodeId);
		}

		public bool StartsWith(INodeIdentifier nodeId)
		{
			return _startNodeId.Equals(nodeId);
		}

		public bool EndsWith(INodeIdentifier nodeId)
		{
			return _endNodeId.Equals(nodeId);
		}

		public bool IsMarkerForEmbeddedContent()
		{
			return _paragraphUnit.IsStructure;
		}
	}
}
