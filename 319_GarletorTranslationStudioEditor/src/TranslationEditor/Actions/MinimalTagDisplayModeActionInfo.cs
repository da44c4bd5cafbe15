/*
 * Describes the minimal tag display command to the command bar framework through fixed
 * IActionMetaData values: a string id, localized text and tooltip, an icon, and a small ribbon
 * button in the view site named EditorView under the editor category. ActionType ties this
 * description to MinimalTagDisplayModeAction, which switches tags to the NoText display mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class MinimalTagDisplayModeActionInfo : IActionMetaData
    {
        public string Id
        {
            // Differs from the normal mode id, EditorView.NormalTagDisplayAction, only in the mode
            // word, so both commands get separate identities.
            get { return "EditorView.MinimalTagDisplayAction"; }
        }

        public string Text
        {
            get { return StringResources.MinimalTagDisplayModeAction; }
        }

        public string TooltipText
        {
            get { return StringResources.MinimalTagDisplayModeAction_ToolTipText; }
        }

        public Icon Icon
        {
            get { return ImageResources.MinimalTagDisplayModeAction; }
        }

        public ActionSize Size
        {
            get { return ActionSize.SmallRibbon; }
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
            get { return typeof (MinimalTagDisplayModeAction); }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // An empty array rather than null, so callers can enumerate it without a null check.
            get { return Array.Empty<IActionLocation>(); }
        }
    }
}
