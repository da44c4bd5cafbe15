/*
 * Describes the normal tag display command to the command bar framework with fixed IActionMetaData
 * values: id, localized text and tooltip, icon, and a small ribbon button in the EditorView view
 * site under the editor category. ActionType links it to NormalTagDisplayModeAction, which sets
 * tags to the DisplayText mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class NormalTagDisplayModeActionInfo : IActionMetaData
    {
        public string Id
        {
            // Differs from the minimal mode id, EditorView.MinimalTagDisplayAction, only in the
            // mode word.
            get { return "EditorView.NormalTagDisplayAction"; }
        }

        public string Text
        {
            get { return StringResources.NormalTagDisplayModeAction; }
        }

        public string TooltipText
        {
            get { return StringResources.NormalTagDisplayModeAction_ToolTipText; }
        }

        public Icon Icon
        {
            get { return ImageResources.NormalTagDisplayModeAction; }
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
            // Users may rebind this command's shortcut.
            get { return true; }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }

        public Type ActionType
        {
            get { return typeof (NormalTagDisplayModeAction); }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // Empty array rather than null.
            get { return Array.Empty<IActionLocation>(); }
        }
    }
}
