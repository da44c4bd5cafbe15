/*
 * Registers the Move to Previous Change command and implements it for the side-by-side editor. The
 * metadata class supplies the Id, localized labels, icon, Small size and EditorView site, and
 * names MoveToPreviousTrackChangeAction as the type to create. That action passes the same Id to
 * its base constructor. On execution it asks the shared revision helper to search backwards and
 * highlight what it finds, with no check of where the caret sits. When no side-by-side view is
 * available, the command does nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesMoveToPreviousChangeActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // Matches the Id string the action passes to its base constructor.
                return "ReviewAction_TrackChanges_MoveToPreviousChange";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.TrackChangesMoveToPreviousChange;
            }
        }

        public string TooltipText
        {
            get
            {
                return StringResources.TrackChangesMoveToPreviousChange_ToolTip;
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
                return ImageResources.MoveToPreviousChange;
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
                return typeof(MoveToPreviousTrackChangeAction);
            }
        }

        /// <summary>
        /// Lets users rebind the Shift+F9 default declared on the action.
        /// </summary>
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

        public IEnumerable<IActionLocation> Locations
        {
            // A fresh empty array on each read; no extra placement locations are declared.
            get { return new IActionLocation[0]; }
        }

        #endregion
    }
    
    /// <summary>
    /// Shift+F9 pairs with the F9 default of the forward command.
    /// </summary>
    [Shortcut(Keys.F9 | Keys.Shift)]
    public class MoveToPreviousTrackChangeAction : AbstractTrackChangesCommandAction
    {
        private readonly IEventAggregator _eventAggregator;

        public MoveToPreviousTrackChangeAction(IEditorService editorService, IEventAggregator eventAggregator) : base(
            "ReviewAction_TrackChanges_MoveToPreviousChange", StringResources.TrackChangesMoveToPreviousChange,
            editorService, eventAggregator)
        {
            Style = ActionStyle.IconAndText;
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                // Always passes false as the discard flag, unlike the forward command, which works
                // it out from where the active range ends.
                TrackChangesFindRevisionsHelper.LocateAndHighlightNextRevisionMarker(
                                        SideBySideDocumentEditingView, TrackChangesFindRevisionsHelper.SearchDirection.Backwards, false, _eventAggregator);
            }
        }
    }
}
