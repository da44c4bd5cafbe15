using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.Control.Support;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// The purpose of this class is to add in the range of targets it to a quality element
	/// It makes extensive use of Editor API deep magic
	/// </summary>
	public class TQAContentInjector
	{
		private readonly IBilingualDocument _bilingualDocument;

		public TQAContentInjector(IBilingualDocument bilingualDocument)
		{
			_bilingualDocument = bilingualDocument;
		}

		/// <summary>
		/// Add quality element including range of content with the help of Editor API.
		/// The location marker disappears as an effect of this operation, but we need to remove the location data node
		/// from the target as well.
		/// </summary>
		public void AddOnRange(IDocumentFragment prefixText, ContentRange finalRange, List<ContentRange> ranges, IRevisionProperties tqa,
			LocationMarkerId locationMarkerId)
		{
			IDocumentFragment documentFragment = _bilingualDocument.Target.CreateDocumentFragment();
			//create the revision container that will be added into the target
			IChangeableRevisionMarkerContainerNode revisionContainerNode = documentFragment.NodeFactory.CreateRevision(tqa);

			IDocumentFragment visitedContentFragment = documentFragment.NodeFactory.CreateDocumentFragment();
			//we need to add the prefix text before the content because of the limitation in editor api
			IChangeableNode[] prefixArray = new IChangeableNode[prefixText.Count];
			// Snapshot the prefix nodes into an array first, because moving a node out of the
			// fragment changes the fragment's own collection while it is being iterated.
			prefixText.CopyTo(prefixArray, 0);
			foreach (var changeableNode in prefixArray)
			{
				changeableNode.MoveTo(revisionContainerNode, null);
			}
			//move to the range and perform visitor pattern in order to convert all tags (including location marker) to text
			if (ranges.Count == 1)
			{
				_bilingualDocument.Target.MoveActiveRange(ranges[0]);
				visitedContentFragment = ConvertAllNodesToText(revisionContainerNode, visitedContentFragment);
			}
			else
			{
				for (var i = 1; i < ranges.Count; i++)
				{
					if (!ranges[i].IsValid)
					{
						continue;
					}

					_bilingualDocument.Target.MoveActiveRange(ranges[i]);
					visitedContentFragment = ConvertAllNodesToText(revisionContainerNode, visitedContentFragment);
				}
			}

			visitedContentFragment = documentFragment.NodeFactory.CreateDocumentFragment();
			// The new fragment holds only the revision container, so the replace inserts one
			// revision that carries the prefix and all converted content.
			visitedContentFragment.Add(revisionContainerNode);
			/*if finalRange in not null then we need to remove the first node and this is the location
			marker we need to remove its corresponding location data node in the case of the target*/
			if (finalRange != null)
			{
				// Find the paragraph container before anything is deleted, since the walk goes up
				// through parents of the final range's start node.
				var node = finalRange.From.Node.Parent as IChangeableNode;
				// Climb until a paragraph unit container is found or the root is reached; at the
				// root the cast below gives null and marker removal is skipped.
				while (node != null && node.Parent != null && !(node is IParagraphUnitContainerNode))
				{
					node = node.Parent;
				}

				var paragraphContainer = node as IParagraphUnitContainerNode;

				// Delete the active range first, then select the final range and replace it with
				// the wrapped revision.
				_bilingualDocument.Target.Delete();
				_bilingualDocument.Target.MoveActiveRange(finalRange);
				_bilingualDocument.Target.Replace(visitedContentFragment);
				if (paragraphContainer != null)
				{
					RemoveLocationMarkerNode(_bilingualDocument.Target,
						paragraphContainer.ParagraphUnit.Properties.ParagraphUnitId, locationMarkerId);
				}
			}
			else
			{
				_bilingualDocument.Target.Replace(visitedContentFragment);
			}
		}

		private IDocumentFragment ConvertAllNodesToText(IChangeableRevisionMarkerContainerNode revisionContainerNode, IDocumentFragment visitedContent)
		{
			using (var copiedRange = _bilingualDocument.Target.Copy())
			{
				var copyFragmentVisitor = new CopyContentToRevisionVisitor(visitedContent);

				foreach (var changeableNode in copiedRange)
				{
					changeableNode.AcceptNodeVisitor(copyFragmentVisitor);
				}

				visitedContent = copyFragmentVisitor.Fragment;
				// The nodes are copied to an array before moving them, because MoveTo removes each
				// one from the fragment.
				var fragmentArray = new IChangeableNode[visitedContent.Count];
				visitedContent.CopyTo(fragmentArray, 0);

				foreach (var changeableNode in fragmentArray)
				{
					changeableNode.MoveTo(revisionContainerNode, null);
				}
			}

			return visitedContent;
		}

		private void RemoveLocationMarkerNode(IFrameworkDocument document, ParagraphUnitId paragraphUnitId,
			params LocationMarkerId[] locationMarkerIds)
		{
			var paragraphNode = document.GetParagraph(paragraphUnitId);
			// If the paragraph is not found, there is no marker to remove.
			if (paragraphNode == null)
			{
				return;
			}

			foreach (var locationMarkerId in locationMarkerIds)
			{
				var locationMarkerNode = GetLocationMarkerNode(paragraphNode, locationMarkerId);
				if (locationMarkerNode != null)
				{
					// The range runs from the marker to the next content node, so deleting it
					// removes the marker node.
					var rangeMarker = new ContentRange(locationMarkerNode, GetNextContentNode(locationMarkerNode));
					document.MoveActiveRange(rangeMarker);
					document.Delete();
				}
			}
		}

		private ILocationMarkerNode GetLocationMarkerNode(IAbstractContainerNode containerNode, LocationMarkerId locationMarkerId)
		{
			// A null id matches nothing, so no search is made.
			if (locationMarkerId == null)
			{
				return null;
			}

			// Siblings are scanned from StartNode up to EndNode, and EndNode itself is not
			// checked; nested containers are searched depth first.
			for (var node = containerNode.StartNode; node != containerNode.EndNode; node = node.NextSibling)
			{
				if (node is ILocationMarkerNode)
				{
					var locationMarkerNode = (ILocationMarkerNode)node;
					// Markers are matched by Id value, not by reference.
					if (locationMarkerNode.LocationMarker.MarkerId.Id == locationMarkerId.Id)
					{
						return locationMarkerNode;
					}
				}
				else if (node is IAbstractContainerNode)
				{
					var foundNode = GetLocationMarkerNode((IAbstractContainerNode)node, locationMarkerId);
					if (foundNode != null)
					{
						return foundNode;
					}
				}
			}

			return null;
		}

		private IAbstractContentNode GetNextContentNode(IAbstractNode node)
		{
			node = node.NextSibling;
			while (node != null)
			{
				if (node is IAbstractContentNode)
				{
					return (IAbstractContentNode)node;
				}

				// A following container yields its StartNode, not the container itself.
				var containerNode = node as IAbstractContainerNode;
				if (containerNode != null)
				{
					return containerNode.StartNode;
				}

				node = node.NextSibling;
			}

			// Null when no content follows the marker inside the same parent.
			return null;
		}
	}
}
