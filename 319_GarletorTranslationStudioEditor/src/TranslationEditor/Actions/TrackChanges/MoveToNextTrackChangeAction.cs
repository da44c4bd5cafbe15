/*
 * Registers the Move to Next Change command and implements it for the side-by-side editor. The
 * metadata class ties the command Id, labels, icon and EditorView site to the action type, and the
 * action passes the same Id string to its base constructor. When run, the action checks whether
 * the active target range ends at the very start of a tracked change's content. It hands that
 * result, with a forward direction, to the shared revision helper, which does the locating and
 * highlighting. Nothing happens when no side-by-side view is available.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesMoveToNextChangeActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                return "ReviewAction_TrackChanges_MoveToNextChange";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.TrackChangesMoveToNextChange;
            }
        }

        public string TooltipText
        {
            get
            {
                return StringResources.TrackChangesMoveToNextChange_ToolTip;
            }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_Editor_TrackChanges;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.ViewPart;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                return "EditorView";
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.MoveToNextChange;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.Small;
            }
        }

        public System.Type ActionType
        {
            get
            {
                return typeof(MoveToNextTrackChangeAction);
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a new empty array on each read, so no extra placement locations are declared.
        /// </summary>
        public IEnumerable<IActionLocation> Locations
        {
            get { return new IActionLocation[0]; }
        }

        #endregion
    }
    
    /// <summary>
    /// F9 is the default key, and users may rebind it; Shift+F9 belongs to the backward command.
    /// </summary>
    [Shortcut(Keys.F9)]
    public class MoveToNextTrackChangeAction : AbstractTrackChangesCommandAction
    {
        /// <summary>
        /// Kept so the aggregator handed to the base can also be passed on to the revision helper.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        public MoveToNextTrackChangeAction(IEditorService editorService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_MoveToNextChange", StringResources.TrackChangesMoveToNextChange, editorService, eventAggregator)
        {
            Style = ActionStyle.IconAndText;
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                // Check if the end of range is in the middle of a tracked change and at the end of the current segment
                bool discardRevisionMarker = false;
                ContentRange activeContentRange = SideBySideDocumentEditingView.ActiveTargetRange;
                // Only a range ending inside a revision marker container whose start node has a
                // following sibling can set the flag; each link is null-checked before the chain
                // is walked.
                if (activeContentRange.Last.Node != null &&
                    activeContentRange.Last.Node.Parent != null &&
                    activeContentRange.Last.Node.Parent is IRevisionMarkerContainerNode &&
                    activeContentRange.Last.Node.Parent.StartNode != null &&
                    activeContentRange.Last.Node.Parent.StartNode.NextSibling != null)
                {
                    IAbstractContainerNode abstractContainerNode = activeContentRange.Last.Node.Parent;
                    // The first node after the container's start, the first content of the
                    // revision; the as-cast leaves it null when that sibling is not a content
                    // node, and then no match can occur.
                    IAbstractContentNode nextSibling = abstractContainerNode.StartNode.NextSibling as IAbstractContentNode;
                    IAbstractNode currentNode = null;

                    // A start or end tag is stepped over to the node right after it, while a text
                    // node is compared as itself; any other node type leaves currentNode null and
                    // the flag false.
                    if (activeContentRange.Last.Node is IStartEndNode)
                    {
                        currentNode = activeContentRange.Last.Node.NextSibling;
                    }
                    else if (activeContentRange.Last.Node is ITextNode)
                    {
                        currentNode = activeContentRange.Last.Node;
                    }

                    // Example: a range ending at offset 0 of the first text node inside a revision
                    // matches, so true is passed; the same node at offset 3, or a later text node,
                    // keeps false.
                    if (currentNode != null &&
                        activeContentRange.Last.TextOffset == 0 && currentNode.Equals(nextSibling))
                    {
                        discardRevisionMarker = true;
                    }
                }

                TrackChangesFindRevisionsHelper.LocateAndHighlightNextRevisionMarker(SideBySideDocumentEditingView, TrackChangesFindRevisionsHelper.SearchDirection.Forwards, discardRevisionMarker, _eventAggregator);
            }
        }
    }
}
