/*
 * Supplies fixed command bar metadata for MoveToPreviousSegmentAction: id, localized name and
 * description, the MoveToPreviousSegment icon, and a small ribbon button in the EditorView view
 * site within the editor category. Users may rebind its shortcut, and the command is listed for
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class MoveToPreviousSegmentActionInfo : IActionMetaData
    {
        public string Id
        {
            // The id equals the action class name, following the same pattern as the next-segment
            // metadata.
            get { return "MoveToPreviousSegmentAction"; }
        }

        public string Text
        {
            get { return StringResources.MoveToPreviousSegmentAction_Name; }
        }

        public string TooltipText
        {
            get { return StringResources.MoveToPreviousSegmentAction_Description; }
        }

        public Icon Icon
        {
            get { return ImageResources.MoveToPreviousSegment; }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.ViewSite; }
        }

        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }

        public string Category
        {
            get { return StringResources.Category_Editor; }
        }

        public bool CanChangeShortcut
        {
            get { return true; }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }

        public Type ActionType
        {
            // Connects this metadata to the action type that performs the navigation.
            get { return typeof(MoveToPreviousSegmentAction); }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // Empty array, not null.
            get { return Array.Empty<IActionLocation>(); }
        }

        public ActionSize Size
        {
            get { return ActionSize.SmallRibbon; }
        }
    }
}
