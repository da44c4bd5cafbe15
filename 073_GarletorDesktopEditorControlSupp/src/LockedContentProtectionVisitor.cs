using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control.Support
{
    /// <summary>
    /// Validates that an edit operation hasn't attempted to modify locked content
    /// or more specifcally that a content node modification does not edit content
    /// that is inside a readonly segment or paragraph.
    /// </summary>
    public class LockedContentProtectionVisitor : IEditOperationVisitor
    {
        /// <summary>
        /// A collection of locked containers that have been removed by the current 
        /// edit operation.
        /// </summary>
        readonly List<ILockedContentContainerNode> _deletedLockedContainers;
        
        /// <summary>
        /// Locked content containers that enclose a node changed by this edit. The edit is only
        /// allowed when every one of them is also in the deleted list.
        /// </summary>
        readonly List<ILockedContentContainerNode> _lockedContainersWithModifiedContent;
        /// <summary>
        /// Set by any operation that touches a locked segment or a locked paragraph. Once set it is
        /// never cleared, so Evaluate always fails for this instance.
        /// </summary>
        bool _segmentLockViolated;

        /// <summary>
        /// Creates a new instance of the <see cref="LockedContentProtectionVisitor"/>
        /// </summary>
        public LockedContentProtectionVisitor()
        {
            _segmentLockViolated = false;
            _deletedLockedContainers = new List<ILockedContentContainerNode>();
            _lockedContainersWithModifiedContent = new List<ILockedContentContainerNode>();
        }

        #region IEditOperationVisitor Members

        /// <summary>
        /// Visit a delete node operation
        /// </summary>
        /// <param name="operation"></param>
        public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
        {
            // A delete is checked against the parent, since the removed node is no longer attached
            // to the tree.
            if (IsInLockedSegment(operation.Parent))
            {
                _segmentLockViolated = true;
            }
            else
            {
                // A deleted locked container is recorded so that edits inside it, recorded through
                // ValidateParentNodes, are accepted when the whole container goes.
                ILockedContentContainerNode node = operation.Node as ILockedContentContainerNode;
                if (node != null)
                {
                    _deletedLockedContainers.Add(node);
                }
                
                // Removing a node from inside a locked container also counts as modifying that
                // container.
                ValidateParentNodes(operation.Parent);
            }
        }

        /// <summary>
        /// Visit an insert node operation
        /// </summary>
        /// <param name="operation"></param>
        public void VisitInsertNodeOperation(IInsertNodeOperation operation)
        {
            // The new node is already attached, so its parent gives the insertion point.
            if (IsInLockedSegment(operation.Node.Parent))
            {
                _segmentLockViolated = true;
            }
            else
            {
                ValidateParentNodes(operation.Node.Parent);
            }
        }

        /// <summary>
        /// Visit a change text operation
        /// </summary>
        /// <param name="operation"></param>
        public void VisitChangeTextOperation(IChangeTextOperation operation)
        {
            if (IsInLockedSegment(operation.Node.Parent))
            {
                _segmentLockViolated = true;
            }
            else
            {
                ValidateParentNodes(operation.Node.Parent);
            }
        }

        /// <summary>
        /// Visit a change ghost status operation
        /// </summary>
        /// <param name="operation"></param>
        public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
        {
            if (IsInLockedSegment(operation.Node.Parent))
            {
                _segmentLockViolated = true;
            }
            else
            {
                ValidateParentNodes(operation.Node.Parent);
            }
        }

        /// <summary>
        /// Evaluate the visited operations if any violations where found throw a invalid
        /// edit operation exception.
        /// </summary>
        public void Evaluate()
        {
            // Evaluate should be called once, after every operation of the edit has been visited.
            // The order of visits does not matter because deletions are only matched at this
            // point.
            if (this.EvaluateResults() == false)
            {
                throw new InvalidEditOperationException(EditControlResources.LockedContentProtectionVisitor_Title,
                    EditControlResources.LockedContentProtectionVisitor_Error);
            }
        }

        #endregion

        /// <summary>
        /// Evaluate the current results from the visited operations
        /// </summary>
        /// <returns></returns>
        bool EvaluateResults()
        {
            if (_segmentLockViolated)
            {
                return false;
            }
            else
            {
                // For example, if text changes inside locked container A and A itself is deleted,
                // the edit passes. If only the text changes, it fails.
                foreach (ILockedContentContainerNode modifiedContainer in _lockedContainersWithModifiedContent)
                {
                    // List.Contains uses default equality, so the match is by reference unless the
                    // node type overrides Equals.
                    if (_deletedLockedContainers.Contains(modifiedContainer) == false)
                    {
                        return false;
                    }
                }
                
                return true;
            }
        }

        /// <summary>
        /// Record the locked content container enclosing the given node, if any.
        /// </summary>
        /// <param name="parentNode"></param>
        private void ValidateParentNodes(IAbstractContainerNode parentNode)
        {
            // Only the nearest enclosing locked container is recorded. A container repeated across
            // operations is added again, which does not affect the result.
            ILockedContentContainerNode node = parentNode.FindMatchingParent<ILockedContentContainerNode>();
            if (node != null)
            {
                _lockedContainersWithModifiedContent.Add(node);
            }
        }

        /// <summary>
        /// Walks up from the node toward the root. A segment that is locked or read-only, or a
        /// paragraph unit with a non-zero lock type, rejects the edit. A null node returns false.
        /// </summary>
        private bool IsInLockedSegment(IAbstractNode toCheck)
        {
            while (toCheck != null)
            {
                ISegmentContainerNode node = toCheck as ISegmentContainerNode;
                if(node != null)
                {
                    if ((node.Segment.Properties.IsLocked) || (node.IsReadOnly))
                    {
                        return true;
                    }
                }

                IParagraphUnitContainerNode puNode = toCheck as IParagraphUnitContainerNode;
                if (puNode != null)
                {
                    //if the pu is not locked stop checking for locked segments...
                    if (puNode.ParagraphUnit.Properties.LockType == 0)
                    {
                        // The first paragraph unit ends the walk, so segments above an unlocked
                        // paragraph unit are never checked.
                        break;
                    }
                    
                    //segments are readonly when the pu is locked.
                    return true;
                }

                toCheck = toCheck.Parent;
            }

            return false;
        }
    }
}
