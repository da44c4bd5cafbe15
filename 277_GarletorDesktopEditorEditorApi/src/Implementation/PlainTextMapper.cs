using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Maps the plain text in the BilingualDocument to the node structure
	/// </summary>
	/// <remarks>To avoid unnecessary memory usage this class should be compatible with being a singleton</remarks>
	public class PlainTextMapper
	{
		/// <summary>
		/// Replaced on each BuildMappings, so mappings from an earlier container are discarded.
		/// </summary>
		private PlainTextMapperVisitor _visitor;

		/// <summary>
		/// Constructor
		/// </summary>
		public PlainTextMapper()
		{		
			// Deleted revision content is left out of the plain text by default.
			IgnoreDeletedRevisonContent = true;
		}

		/// <summary>
		/// Gets the plain text created after mappings were built
		/// </summary>
		public string PlainText
		{
			get
			{
				if (_visitor == null)
				{
					// Offsets have no meaning until a container has been mapped.
					throw new InvalidOperationException("Must first call BuildMappings()");
				}
				return _visitor.PlainText;
			}
		}

		/// <summary>
		/// Gets or sets whatever the mapper should ignore deleted revision content
		/// </summary>
		public bool IgnoreDeletedRevisonContent
		{
			get;
			set;
		}
		
		/// <summary>
		/// Builds the string mapping to the node structure
		/// </summary>
		public void BuildMappings(IAbstractContainerNode container)
		{
			_visitor = new PlainTextMapperVisitor();
			// Visits the container's descendants, not the container itself.
			RecurseFrameworkNodeVisitor(container);		
		}

		private void RecurseFrameworkNodeVisitor(IAbstractContainerNode container)
		{
			IEnumerator<IAbstractNode> nodeEnumerator = container.GetEnumerator();

			while (nodeEnumerator.MoveNext())
			{
				var node = nodeEnumerator.Current as INode;
				if (node != null)
				{
					// Each node is visited before its children, so parent spacing precedes child
					// text.
					node.AcceptNodeVisitor(_visitor);

					var containerNode = node as IAbstractContainerNode;
					if (containerNode != null && CheckIfShouldRecurseContainer(containerNode))
					{
						RecurseFrameworkNodeVisitor(containerNode);
					}
				}
			}
		}
		
		
		protected bool CheckIfShouldRecurseContainer(IAbstractContainerNode nodeContainer)
		{
			if (nodeContainer is IRevisionMarkerContainerNode)
			{
				var revisionContainer = nodeContainer as IRevisionMarkerContainerNode;
				// Deleted revisions are skipped only while the option is on; their text is then
				// absent from the plain text and its offsets.
				if (revisionContainer.RevisionMarker.Properties.RevisionType == RevisionType.Delete && IgnoreDeletedRevisonContent)
				{
					// ignore items in revision containers that are marked as deleted - they are not really there in the final document
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Gets a <see cref="IContentRange"/> given the start and end index values for a substring of the plain text
		/// </summary>
		/// <param name="startIndex">The start index of the plain text substring</param>
		/// <param name="endIndex">The end index of the plain text substring</param>
		/// <returns>The <see cref="ContentRange"/> or null if none can be found</returns>
		public ContentRange GetRangeFromPlainTextOffsets(int startIndex, int endIndex)
		{
			if (_visitor == null)
			{
				throw new InvalidOperationException("Must first call BuildMappings()");
			}
			return _visitor.GetRangeFromPlainTextOffsets(startIndex, endIndex);
		}
	}
}
