/*
 * Metadata for ClearTargetSegmentAction: a small, user-visible action on the EditorView document
 * site, with a shortcut users may change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ClearTargetSegmentActionInfo : IActionMetaData
    {
        public string Id => "ClearTargetSegmentAction";

        public string Text => StringResources.ClearTargetSegmentAction_Name;

        public string TooltipText => StringResources.ClearTargetSegmentAction_Description;

        public Icon Icon => ImageResources.ClearTargetSegmentAction;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;

        public string TargetCommandBarSiteId => "EditorView";

        /// <summary>
        /// Filed under the general editor category. Every other metadata class in this folder uses
        /// the translation memory window category.
        /// </summary>
        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ClearTargetSegmentAction);

        /// <summary>
        /// Declares no locations beyond the site type and site id.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public ActionSize Size => ActionSize.Small;
    }
}
