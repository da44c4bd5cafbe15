/*
 * Registers and implements the command that accepts every tracked change in the active
 * side-by-side editor. The metadata class gives the command Id, a label reused as its tooltip, an
 * icon, Small size and the EditorView site, and points to TrackChangesAcceptAllAction as the type
 * to create. The action relies on the inherited AcceptAllTrackChanges for the work itself and only
 * reacts to its result, showing an information message when that call returns false.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesAcceptAllActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                return "ReviewAction_TrackChanges_AcceptAllChanges";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.TrackChangesAcceptAllChanges;
            }
        }

        public string TooltipText
        {
            get
            {
                // Reuses the command label as the tooltip text rather than a separate resource.
                return StringResources.TrackChangesAcceptAllChanges;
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
                return ImageResources.TrackChanges_AcceptAllChanges;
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

        public IEnumerable<IActionLocation> Locations
        {
            get { return new IActionLocation[0]; }
        }

        public System.Type ActionType
        {
            get
            {
                return typeof(TrackChangesAcceptAllAction);
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.Small;
            }
        }

        #endregion
    }

    public class TrackChangesAcceptAllAction : AbstractTrackChangesCommandAction
    {
        /// <summary>
        /// Used only to tell the user that nothing was accepted; the event aggregator goes to the
        /// base constructor alone and is not kept here.
        /// </summary>
        readonly IMessageService _messageService;

        public TrackChangesAcceptAllAction(IEditorService editorService, IMessageService messageService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_AcceptAllChanges", StringResources.TrackChangesAcceptAllChanges, editorService, eventAggregator)
        {
            Style = ActionStyle.IconAndText;
            _messageService = messageService;
        }

        public override void Execute()
        {
            // Without a side-by-side view the command returns silently, with no message.
            if (SideBySideDocumentEditingView == null)
            {
                return;
            }

            //if there are no changes to accept
            if (!AcceptAllTrackChanges())
            {
                // Reached only when the inherited accept call returns false; a true result ends
                // the command with no feedback from this method.
                _messageService.ShowInformation(StringResources.TrackChangesMessage_NoChangesToAccept);
            }
        }
    }
}
