using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// The paragraph units the writer got, each with the nodes of the document it stands for, in
	/// document order.
	/// </summary>
	public class ParagraphUnitsWriterContext
	{
		private readonly List<NodeParagraphUnit> _paragraphUnits = new List<NodeParagraphUnit>();

		public IEnumerable<NodeParagraphUnit> ParagraphUnits => _paragraphUnits;

		public void Add(NodeParagraphUnit nodeParagraphUnit)
		{
			// Units come in document order; a unit out of order goes where it belongs.
			var index = _paragraphUnits.Count;
			while (index > 0 && _paragraphUnits[index - 1].StartNodeId.CompareTo(nodeParagraphUnit.StartNodeId) > 0)
			{
				index--;
			}
			_paragraphUnits.Insert(index, nodeParagraphUnit);
		}

		/// <summary>
		/// The unit whose nodes include the node, or null.
		/// </summary>
		public NodeParagraphUnit GetParagraphUnitContaining(INodeIdentifier nodeId)
		{
			var low = 0;
			var high = _paragraphUnits.Count - 1;
			var candidate = -1;
			while (low <= high)
			{
				var middle = (low + high) / 2;
				if (_paragraphUnits[middle].StartNodeId.CompareTo(nodeId) <= 0)
				{
					candidate = middle;
					low = middle + 1;
				}
				else
				{
					high = middle - 1;
				}
			}
			for (var index = candidate; index >= 0; index--)
			{
				if (_paragraphUnits[index].Contains(nodeId))
				{
					return _paragraphUnits[index];
				}
			}
			return null;
		}

		/// <summary>
		/// The unit written where the target position is, or null.
		/// </summary>
		public NodeParagraphUnit GetParagraphUnitByTargetPosition(INodeIdentifier targetPosition)
		{
			return _paragraphUnits.LastOrDefault(unit => unit.StartNodeIdInTarget != null && unit.EndNodeIdInTarget != null
				&& targetPosition.IsBetweenInclusive(unit.StartNodeIdInTarget, unit.EndNodeIdInTarget));
		}
	}
}
