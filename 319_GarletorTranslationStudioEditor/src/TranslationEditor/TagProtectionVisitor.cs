using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	// Used to determine if an edit operation deletes or inserts any tag pairs or placeholders.
	// The operation is deemed "not valid" if one or more tags are deleted or inserted.
	// The problem is that in some cases the deletion of node A and insertion of node B do not
	// indicate a deletion and insertion of different tags. For example, when tags are merged
	// the returned edit operation maybe "delete node A" followed by "insert node B" when
	// the user deletes text from a tag.
	// Therefore the visitor collects a list of tags that have been deleted and a list of tags
	// that have been inserted. If any of the deleted tags can be found in the inserted list
	// then they are removed from the deleted list.
	internal class TagProtectionVisitor : IEditOperationVisitor
	{
		private readonly List<IAbstractMarkupData> _DeletedMarkup;
		private readonly List<IAbstractMarkupData> _InsertedMarkup;
		private int _GhostTagCount;

		public TagProtectionVisitor()
		{
			_DeletedMarkup = new List<IAbstractMarkupData>();
			_InsertedMarkup = new List<IAbstractMarkupData>();
		}

		public bool IsValidChange
		{
			get
			{
				// Remove markup from the deleted list if it appears in the inserted list
				PostProcessNodeLists();
				// The ghost count can go below zero when more tags are shown than hidden. Hiding
				// one tag and showing another nets to 0 and is allowed.
				return _DeletedMarkup.Count == 0 && _GhostTagCount <= 0;
			}
		}

		public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
		{
			// Tags whose start, end or placeholder properties allow hiding never change the ghost
			// count.
			if (IsHiddenNode(operation.Node))
			{
				return;
			}
			
			if (operation.StatusBefore && !operation.Node.IsGhost)
			{
				// We have shown a ghost tag
				_GhostTagCount--;
			}
			else if (!operation.StatusBefore && operation.Node.IsGhost)
			{
				// We are hiding a tag/hiding its text
				_GhostTagCount++;
			}
		}

		public void VisitChangeTextOperation(IChangeTextOperation operation)
		{
		}

		public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
		{
			DetectDeletedTags(operation.Node);
		}

		public void VisitInsertNodeOperation(IInsertNodeOperation operation)
		{
			DetectInsertedTags(operation.Node);
		}

		private void DetectDeletedTags(INode node)
		{
			AddTagsToList(_DeletedMarkup, node);
		}

		private void DetectInsertedTags(INode node)
		{
			AddTagsToList(_InsertedMarkup, node);
		}

		private void AddTagsToList(List<IAbstractMarkupData> list, INode node)
		{
			var collectTagsVisitor = new CollectTagsVisitor();
			// Tags that may be hidden are left out of both lists, matching the skip in the
			// ghost-status visit.
			collectTagsVisitor.IgnoreCanHideTags = true;
			node.AcceptNodeVisitor(collectTagsVisitor);
			list.AddRange(collectTagsVisitor.Tags.Cast<IAbstractMarkupData>());
		}

		private bool IsHiddenNode(INode node)
		{
			return node is ITagPairContainerNode tagNode
			       && (tagNode.TagPair.StartTagProperties.CanHide || tagNode.TagPair.EndTagProperties.CanHide)
			       || node is IPlaceholderTagNode placeholderNode && placeholderNode.PlaceholderTag.Properties.CanHide;
		}

		private void PostProcessNodeLists()
		{
			var comparer = new MarkupComparer();
			foreach (var inserted in _InsertedMarkup)
			{
				foreach (var deleted in _DeletedMarkup)
				{
					if (comparer.Equals(inserted, deleted))
					{
						// Removing and then breaking at once stops the loop from continuing over
						// the changed list. Each inserted tag cancels at most one matching deleted
						// tag, so duplicates pair one-for-one: two equal tags deleted and one
						// re-inserted leaves one deleted, and the change is invalid.
						_DeletedMarkup.Remove(deleted);
						break;
					}
				}
			}
		}

		// This works for comparing a node that was deleted and a node that was inserted
		// because the deleted node no longer has a parent and was therefore moved in memory
		// by the undo manager so attribute oriented methods (StartTagProperties, Text, ...)
		// may fail
		private class MarkupComparer : IEqualityComparer<IAbstractMarkupData>
		{
			public bool Equals(IAbstractMarkupData node1, IAbstractMarkupData node2)
			{
				var pair1 = node1 as ITagPair;
				var pair2 = node2 as ITagPair;
				if (pair1 != null && pair2 != null)
				{
					// Tag pairs match when they share the same property objects and start-tag
					// ghost state, not when their property contents are equal.
					return pair1.EndTagProperties == pair2.EndTagProperties &&
						   pair1.StartTagProperties == pair2.StartTagProperties &&
						   pair1.StartTagRevisionProperties == pair2.StartTagRevisionProperties &&
						   pair1.IsStartTagGhost == pair2.IsStartTagGhost;
				}

				// Anything other than two tag pairs matches only when it is the same object.
				return node1 == node2;
			}

			public int GetHashCode(IAbstractMarkupData obj)
			{
				// A constant hash puts every item in one bucket, so Equals alone decides a match.
				return 0;
			}
		}
	}
}
