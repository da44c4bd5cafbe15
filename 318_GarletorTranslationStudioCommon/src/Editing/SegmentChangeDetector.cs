using Garletor.DesktopEditor.EditorApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.Editing
{
	/// <summary>
	/// Used for tracking segment changes.<br/>
	/// Collects the segments affected by the visited edit operations in <see cref="AffectedSegments"/>.
	/// </summary>
	public class SegmentChangeDetector : IEditOperationVisitor
	{
		#region Public properties
		/// <summary>
		/// Dictionary containing the affected segments with the segment container as key.
		/// </summary>
		public Dictionary<ISegmentContainerNode, ISegmentContainerNode> AffectedSegments { get; set; } = new Dictionary<ISegmentContainerNode, ISegmentContainerNode>();
		#endregion

		#region Public methods
		/// <summary>
		/// Removes any invalid segments from the <see cref="AffectedSegments"/> list based
		/// on the provided <paramref name="validRows"/>.
		/// </summary>
		/// <param name="validRows">Represents the valid segment rows in the editor</param>
		public void RemoveInValidSegments(IList<IRowInfo> validRows)
		{
			// Removals are gathered first, because removing from the dictionary while enumerating
			// it throws.
			var inValid = new List<ISegmentContainerNode>();
			foreach (KeyValuePair<ISegmentContainerNode, ISegmentContainerNode> affectedSegment in AffectedSegments)
			{
				// Matching uses the segment id, not the node instance, since rows may hold other
				// container objects for the same segment.
				var segmentId = affectedSegment.Key.Segment.Properties.Id.Id;
				var found = false;
				// Linear search for each affected segment: cost is affected segments times rows.
				foreach (IRowInfo validRow in validRows)
				{
					// Only segment rows have a segment container to compare.
					if (validRow.IsSegment)
					{
						if (validRow.SegmentContainer.Segment.Properties.Id.Id == segmentId)
						{
							found = true;
							break;
						}
					}
				}

				if (!found)
				{
					inValid.Add(affectedSegment.Key);
				}
			}

			foreach (var segmentContainerNode in inValid)
			{
				AffectedSegments.Remove(segmentContainerNode);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Climbs from the node to the closest ISegmentContainerNode; changes outside any segment
		/// are ignored.
		/// </summary>
		private void AddAffectedSegment(INode node)
		{
			if (node == null)
			{
				return;
			}

			var segment = node as ISegmentContainerNode;
			var parent = node.Parent;
			while (segment == null && parent != null)
			{
				segment = parent as ISegmentContainerNode;
				parent = parent.Parent;
			}
			if (segment != null)
			{
				// Assigning by indexer makes repeated edits to one segment a no-op rather than a
				// duplicate key error.
				AffectedSegments[segment] = segment;
			}
		}
		#endregion

		#region IEditOperationVisitor Members
		public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
		{
			AddAffectedSegment(operation.Node);
		}

		public void VisitChangeTextOperation(IChangeTextOperation operation)
		{
			AddAffectedSegment(operation.Node);
		}

		public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
		{
			// The deleted node is no longer in the tree, so the change is recorded against its
			// parent.
			AddAffectedSegment(operation.Parent);
		}

		public void VisitInsertNodeOperation(IInsertNodeOperation operation)
		{
			AddAffectedSegment(operation.Node);
		}
		#endregion
	}
}
