/*
 * Supplies fixed command bar metadata for MoveToNextSegmentAction: its id, localized name and
 * description, the Continue icon, and a small ribbon button in the EditorView view site under the
 * editor category, with a shortcut users may rebind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class MoveToNextSegmentActionInfo : IActionMetaData
    {
        public string Id
        {
            // The id equals the action class name, unlike the tag display commands whose ids carry
            // an EditorView prefix.
            get { return "MoveToNextSegmentAction"; }
        }

        public string Text
        {
            get { return StringResources.MoveToNextSegmentAction_Name; }
        }

        public string TooltipText
        {
            get { return StringResources.MoveToNextSegmentAction_Description; }
        }

        public Icon Icon
        {
            get { return ImageResources.Continue; }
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
            // Links this metadata to the action class it describes.
            get { return typeof (MoveToNextSegmentAction); }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // Returns an empty array, never null, so enumeration needs no null check.
            get { return Array.Empty<IActionLocation>(); }
        }

        public ActionSize Size
        {
            get { return ActionSize.SmallRibbon; }
        }
    }
}
