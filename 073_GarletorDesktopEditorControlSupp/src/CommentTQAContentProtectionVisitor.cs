/*
 * Checks a batch of edit operations and rejects the whole batch at once when it breaks comment or
 * locked-content protection. Each Visit method first asks whether the edited node's parent lies
 * under a comment container, or under a file that has comments, while the editor's target is in
 * TQA mode. If so, it flags a violation and records nothing more. Otherwise it records the nearest
 * locked-content container above the edit, and deletes also record a deleted locked container
 * itself. Evaluate must be called after all operations are visited, because it reads the state the
 * visits gathered.
 */
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control.Support
{
	public class CommentTQAContentProtectionVisitor : IEditOperationVisitor
	{
		private bool _rangeCommentViolated;
		private readonly List<ILockedContentContainerNode> _deletedLockedContainers;
		private readonly List<ILockedContentContainerNode> _lockedContainersWithModifiedContent;
		private readonly ISideBySideEditor _sideBySideEditor;

		public CommentTQAContentProtectionVisitor(ISideBySideEditor sideBySideEditor)
		{
			_rangeCommentViolated = false;
			_deletedLockedContainers = new List<ILockedContentContainerNode>();
			_lockedContainersWithModifiedContent = new List<ILockedContentContainerNode>();
			_sideBySideEditor = sideBySideEditor;
		}

		public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
		{
			if (IsInCommentAndReviewModeIsOn(operation.Parent))
			{
				_rangeCommentViolated = true;
				return;
			}

			// A deleted locked container is recorded so that edits made inside it in the same
			// batch can be excused later.
			var matchingParent = operation.Node as ILockedContentContainerNode;
			if (matchingParent != null)
			{
				_deletedLockedContainers.Add(matchingParent);
			}

			ValidateParentNodes(operation.Parent);
		}

		public void VisitInsertNodeOperation(IInsertNodeOperation operation)
		{
			if (IsInCommentAndReviewModeIsOn(operation.Node.Parent))
			{
				_rangeCommentViolated = true;
				return;
			}
			ValidateParentNodes(operation.Node.Parent);
		}

		public void VisitChangeTextOperation(IChangeTextOperation operation)
		{
			if (IsInCommentAndReviewModeIsOn(operation.Node.Parent))
			{
				_rangeCommentViolated = true;
				return;
			}
			ValidateParentNodes(operation.Node.Parent);
		}

		public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
		{
			if (IsInCommentAndReviewModeIsOn(operation.Node.Parent))
			{
				_rangeCommentViolated = true;
				return;
			}
			ValidateParentNodes(operation.Node.Parent);
		}

		public void Evaluate()
		{
			// Throws when a comment range was touched in TQA mode, or when some locked container
			// was modified without being deleted.
			if (!EvaluateResults())
			{
				throw new InvalidEditOperationException(EditControlResources.CommentTQAContentProtectionVisitor_Title, EditControlResources.CommentTQAContentProtectionVisitor_Error);
			}
		}

		private bool EvaluateResults()
		{
			if (_rangeCommentViolated)
			{
				return false;
			}
			// Example: deleting locked container L plus changing text inside L puts L in both
			// lists and passes. Changing text inside L alone leaves L only in the modified list
			// and fails.
			foreach (var lockedContainer in _lockedContainersWithModifiedContent)
			{
				if (!_deletedLockedContainers.Contains(lockedContainer))
				{
					return false;
				}
			}

			return true;
		}

		private void ValidateParentNodes(IAbstractContainerNode parentNode)
		{
			// The search starts at parentNode itself, so a locked container that is the direct
			// parent counts.
			var matchingParent = parentNode.FindMatchingParent<ILockedContentContainerNode>();
			if (matchingParent != null)
			{
				_lockedContainersWithModifiedContent.Add(matchingParent);
			}
		}

		private bool IsInCommentAndReviewModeIsOn(IAbstractNode toCheck)
		{
			var node = toCheck;
			// With TQA mode off this returns false at once, so no edit is treated as a
			// comment-range violation.
			if (!_sideBySideEditor.Target.TQAMode)
			{
				return false;
			}
			while (node != null)
			{
				if (node is ICommentContainerNode)
				{
					return true;
				}

				// A file whose Comments are non-null makes every node under it count as commented,
				// so in TQA mode any edit in that file is flagged.
				if (node is IFileContainerNode fileContainerNode && fileContainerNode.FileProperties.Comments != null)
				{
					return true;
				}
				node = node.Parent;
			}
			return false;
		}
	}
}
