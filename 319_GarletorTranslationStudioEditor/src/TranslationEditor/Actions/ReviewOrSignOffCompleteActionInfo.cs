/*
 * Provides fixed registration data for the review or sign-off completion command. The label and
 * tooltip here come from generic resources. ReviewOrSignOffCompleteAction swaps in stage-specific
 * text and icons once a document becomes active.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ReviewOrSignOffCompleteActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // ReviewOrSignOffCompleteAction's constructor passes no id, so this string is the
                // only id shown for the command.
                return "ReviewOrSignOffCompleteAction";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.ReviewOrSignOffCompleteAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.ReviewOrSignOffCompleteAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                // No default icon is given. The action sets CompleteReview or CompleteSignOff
                // itself, according to the document's stage.
                return null;
            }
        }
        public ActionSize Size
        {
            get
            {
                // ExtraLarge, as for the reject-segment command.
                return ActionSize.ExtraLarge;
            }
        }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.ContextMenu;
            }
        }
        public string TargetCommandBarSiteId
        {
            get
            {
                return "EditorView";
            }
        }
        public string Category
        {
            get
            {
                return StringResources.Category_Editor;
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
            get
            {
                return true;
            }
        }
        public Type ActionType
        {
            get
            {
                // The action type whose instance holds the stage-dependent text and state.
                return typeof(ReviewOrSignOffCompleteAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
