/*
 * Finds the next or previous tracked change in the target document of a side-by-side view and
 * announces it by publishing a RevisionMarkerSelectedEvent. A match must be a revision-marker
 * container whose text is non-empty and whose row in the target editor is visible. The search
 * first runs from the end of the current selection to the document edge. If nothing is found, it
 * wraps over the whole document, asking the user first only when the previous search found
 * something. The tree is walked depth-first with an explicit stack, and FindNextNode pushes a
 * node's successors so that its children are popped before its siblings.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Core.Settings;
    using Garletor.Desktop.Platform.Services;
    using Garletor.Desktop.Platform.Studio.BilingualProcessing.Visitor;
    using Garletor.DesktopEditor.EditorApi;
    using Garletor.TranslationStudio.Api.Editor;
    using Garletor.TranslationStudio.Editor.Util;
    using System;
    using System.Collections.Generic;

    internal class TrackChangesFindRevisionsHelper
    {
        /// <summary>
        /// Shared by every view and call because it is static. A value that is not null means the
        /// last search found a marker, which is what makes the wrap-around prompt appear. The field
        /// is cleared when nothing is found.
        /// </summary>
        private static IRevisionMarkerContainerNode _lastFoundRevisionMarker;

        public static void LocateAndHighlightNextRevisionMarker(SideBySideDocumentEditingView sideBySideDocumentEditingView, SearchDirection direction, IEventAggregator eventAggregator)
        {
            LocateAndHighlightNextRevisionMarker(sideBySideDocumentEditingView, direction, true, eventAggregator);
        }

        public static void LocateAndHighlightNextRevisionMarker(SideBySideDocumentEditingView sideBySideDocumentEditingView, SearchDirection direction, bool includeCurrentLocation, IEventAggregator eventAggregator)
        {
            IRevisionMarkerContainerNode revisionMarkerContainerNode = null;
            if (includeCurrentLocation && CheckCurrentLocation(sideBySideDocumentEditingView, out revisionMarkerContainerNode))
            {
                // The caret already sits in a non-empty revision marker, so the marker is selected
                // directly. No event is published and _lastFoundRevisionMarker is left unchanged.
                sideBySideDocumentEditingView.ActiveTargetRange = new ContentRange(revisionMarkerContainerNode.StartNode, revisionMarkerContainerNode.EndNode);
                return;
            }

            Position currentPosition = sideBySideDocumentEditingView.ActiveTargetRange.Last;
            // Forwards, the range runs to the document's last content node; backwards, it runs to
            // the root's start node. Both start at the end of the current selection.
            var range = direction == SearchDirection.Forwards ? new ContentRange(new Position(currentPosition), new Position(RecurseToEnd(sideBySideDocumentEditingView.TargetDocument.RootContainer))) : new ContentRange(new Position(currentPosition), new Position(sideBySideDocumentEditingView.TargetDocument.RootContainer.StartNode));
            revisionMarkerContainerNode = FindNextRevisionMarkerContainerNode(sideBySideDocumentEditingView, direction, range);

            // Visibility of null is reported as true, so a null result is caught by the null test
            // below.
            var visibility = GetRevisionMarkerNodeVisibility(sideBySideDocumentEditingView, revisionMarkerContainerNode);

            if (revisionMarkerContainerNode == null || !visibility)
            {
                string messageBoxContinueSearching = direction == SearchDirection.Forwards ? StringResources.TrackChangesRevisionSearch_ContinueSearchingStart : StringResources.TrackChangesRevisionSearch_ContinueSearchingEnd;
                // The wrap range covers the whole document, ordered start to end or end to start
                // to match the direction.
                range = direction == SearchDirection.Forwards ? new ContentRange(new Position(sideBySideDocumentEditingView.TargetDocument.RootContainer.StartNode), new Position(RecurseToEnd(sideBySideDocumentEditingView.TargetDocument.RootContainer))) : new ContentRange(new Position(RecurseToEnd(sideBySideDocumentEditingView.TargetDocument.RootContainer)), new Position(sideBySideDocumentEditingView.TargetDocument.RootContainer.StartNode));

                // On a first search, or after a "no more" result cleared the field, the wrap
                // happens without asking. Answering No returns with the stored marker unchanged.
                if (_lastFoundRevisionMarker != null)
                {
                    if (GlobalServices.MessageService.AskYesNoQuestion(messageBoxContinueSearching) == Platform.Interfaces.UI.Buttons.No)
                    {
                        return;
                    }
                }

                revisionMarkerContainerNode = FindNextRevisionMarkerContainerNode(sideBySideDocumentEditingView, direction, range);
            }

            // Stores the result even when it is null, so a failed wrapped search disables the
            // prompt next time.
            _lastFoundRevisionMarker = revisionMarkerContainerNode;

            visibility = GetRevisionMarkerNodeVisibility(sideBySideDocumentEditingView, revisionMarkerContainerNode);
            if (revisionMarkerContainerNode != null && visibility)
            {
                eventAggregator.Publish(new Events.RevisionMarkerSelectedEvent(sideBySideDocumentEditingView, revisionMarkerContainerNode));
            }
            else
            {
                // Clearing the field means the next search wraps without the yes/no question.
                GlobalServices.MessageService.ShowInformation(StringResources.TrackChangesRevisionSearch_NoMoreTrackedChanges);
                _lastFoundRevisionMarker = null;
            }
        }

        private static bool CheckCurrentLocation(SideBySideDocumentEditingView sideBySideDocumentEditingView, out IRevisionMarkerContainerNode revisionMarkerContainerNode)
        {
            revisionMarkerContainerNode = null;
            // Only the direct parent of the node at the selection's end is checked; higher
            // ancestors are not.
            if (sideBySideDocumentEditingView.ActiveTargetRange.Last.Node != null && sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent != null && sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent is IRevisionMarkerContainerNode)
            {
                revisionMarkerContainerNode = sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent as IRevisionMarkerContainerNode;
                return IsNotEmptyRevisionMarkerContainerNode(revisionMarkerContainerNode);
            }

            return false;
        }

        private static IRevisionMarkerContainerNode FindNextRevisionMarkerContainerNode(SideBySideDocumentEditingView sideBySideDocumentEditingView, SearchDirection direction, ContentRange contentRange)
        {
            // Both the visibility and non-empty tests are applied inside the walk, so hidden or
            // empty markers are skipped rather than ending the search.
            return FindNextNodeType<IRevisionMarkerContainerNode>(contentRange, direction, node => GetRevisionMarkerNodeVisibility(sideBySideDocumentEditingView, node) && IsNotEmptyRevisionMarkerContainerNode(node));
        }

        private static bool IsNotEmptyRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            // A marker counts as empty when its string form has zero length.
            return node.ToString().Length > 0;
        }

        private static bool GetRevisionMarkerNodeVisibility(SideBySideDocumentEditingView sideBySideDocumentEditingView, IRevisionMarkerContainerNode revisionMarkerContainerNode)
        {
            // Null counts as visible so that callers can treat "not found" separately.
            if (revisionMarkerContainerNode == null)
                return true;
            // The marker is visible only if the target editor has a row at its start position and
            // that row reports IsVisible.
            var rowInfo = sideBySideDocumentEditingView.SideBySideEditor.Target.FindRow(new Position(revisionMarkerContainerNode.StartNode));
            return rowInfo != null && rowInfo.IsVisible();
        }

        /// <summary>
        /// Starts at the range's From node, which is itself tested, and calls Iterate until it
        /// reports stop. It returns the first node of the requested type that passes validNode, or
        /// null if the stack empties or the Upto node is passed first.
        /// </summary>
        private static TNodeType FindNextNodeType<TNodeType>(ContentRange contentRange, SearchDirection searchDirection, Predicate<TNodeType> validNode) where TNodeType : class, IAbstractNode
        {
            var nodes = new Stack<IAbstractNode>();
            nodes.Push(contentRange.From.Node);
            TNodeType searchNode = null;

            while (Iterate(nodes, contentRange, searchDirection, ref searchNode, validNode))
            {
            }

            return searchNode;
        }

        private static bool Iterate<TNodeType>(Stack<IAbstractNode> nodes, ContentRange range, SearchDirection searchDirection, ref TNodeType searchNode, Predicate<TNodeType> validNode) where TNodeType : class, IAbstractNode
        {
            if (nodes.Count == 0)
            {
                return false;
            }

            var child = nodes.Pop();
            var frameworkNode = child as INode;
            if (frameworkNode != null)
            {
                // The match test runs before the Upto check, so the range's end node can itself be
                // returned.
                var node = frameworkNode as TNodeType;
                if (node != null && validNode(node))
                {
                    searchNode = node;
                    return false;
                }

                FindNextNode(nodes, frameworkNode, searchDirection);
                // Reaching the end node clears the stack, which ends the search even though
                // successors were just pushed.
                if (frameworkNode == range.Upto.Node)
                {
                    nodes.Clear();
                    return false;
                }
            }
            else
            {
                // Entries that are not INode are skipped by immediately processing the next stack
                // entry. A stop from that call is passed up.
                bool wasPopped = Iterate(nodes, range, searchDirection, ref searchNode, validNode);
                if (!wasPopped)
                {
                    return false;
                }
            }

            return true;
        }

        private static void FindNextNode(Stack<IAbstractNode> nodes, ITreeNode<IAbstractNode, IAbstractContainerNode> frameworkNode, SearchDirection searchDirection)
        {
            IAbstractNode nextSibling;
            IAbstractNode parentSibling;

            // When a node has no sibling in the search direction, the walk climbs to the nearest
            // ancestor that has one, so the search continues after the finished subtree.
            var ancestor = frameworkNode.Parent;
            if (searchDirection == SearchDirection.Forwards)
            {
                nextSibling = frameworkNode.NextSibling;
                while (ancestor != null && ancestor.NextSibling == null)
                    ancestor = (ancestor as ITreeNode<IAbstractNode, IAbstractContainerNode>)?.Parent;
                parentSibling = ancestor?.NextSibling;
            }
            else
            {
                nextSibling = frameworkNode.PreviousSibling;
                while (ancestor != null && ancestor.PreviousSibling == null)
                    ancestor = (ancestor as ITreeNode<IAbstractNode, IAbstractContainerNode>)?.Parent;
                parentSibling = ancestor?.PreviousSibling;
            }

            if (nextSibling != null)
            {
                nodes.Push(nextSibling);
            }
            else if (parentSibling != null)
            {
                // Example: descending into container C pushes C's next sibling S, then C's first
                // child. At C's last child the climb finds S again; S is already on top of the
                // stack, so it is not pushed twice.
                if (nodes.Count == 0 || nodes.Peek() != parentSibling)
                {
                    nodes.Push(parentSibling);
                }
            }

            // The child is pushed last so it is popped first, which makes the walk descend before
            // moving on. Only a child that is a content node is pushed: the first child when going
            // forwards (the loop breaks at once) and the last child when going backwards. If that
            // child is a container, nothing is pushed.
            var containerNode = frameworkNode as IAbstractContainerNode;
            if (containerNode != null)
            {
                var enumerator = containerNode.GetEnumerator();
                IAbstractContentNode contentNode = null;

                while (enumerator.MoveNext())
                {
                    contentNode = enumerator.Current as IAbstractContentNode;
                    if (searchDirection == SearchDirection.Forwards)
                        break;
                }
                if (contentNode != null)
                {
                    nodes.Push(contentNode);
                }
            }
        }

        public static IAbstractContentNode RecurseToEnd(IAbstractContainerNode node)
        {
            IAbstractContainerNode containerNode = null;
            IAbstractContentNode contentNode = null;

            // Keeps the last container child and the last content child of this level.
            foreach (var childNode in node)
            {
                if (childNode is IAbstractContainerNode)
                    containerNode = childNode as IAbstractContainerNode;
                if (childNode is IAbstractContentNode)
                    contentNode = childNode as IAbstractContentNode;
            }

            // The walk recurses into the last container child even when content children follow
            // it. A level's own last content child is returned only when that level has no
            // container children, and an empty container yields null.
            if (containerNode != null)
                return RecurseToEnd(containerNode);

            return contentNode;
        }

        public enum SearchDirection
        {
            /// <summary>
            /// Values start at 1, so default(SearchDirection), which is 0, is neither Forwards nor
            /// Backwards. A 0 is treated as backwards by the ternaries, which only test for
            /// Forwards.
            /// </summary>
            Forwards = 1,
            Backwards = 2
        }
    }
}
