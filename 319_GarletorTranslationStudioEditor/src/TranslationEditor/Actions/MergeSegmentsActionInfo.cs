/*
 * Describes the merge-segments editor action as fixed metadata: its id, localized text and
 * tooltip, icon, small size, and placement in the editor view, with user-changeable shortcut and
 * user visibility.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class MergeSegmentsActionInfo : IActionMetaData
    {

        #region ActionMetaData
        public string Id => "MergeSegmentsAction";

        public string Text => StringResources.MergeSegmentsAction;

        public string TooltipText => StringResources.MergeSegmentsAction_Tooltip;

        public string Category => StringResources.Category_Editor;

        public System.Drawing.Icon Icon => ImageResources.segments_merge;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;

        /// <summary>
        /// Site id string that goes with the EditorView site type above.
        /// </summary>
        public string TargetCommandBarSiteId => "EditorView";

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Links this metadata to the MergeSegmentsAction type it describes.
        /// </summary>
        public Type ActionType => typeof(MergeSegmentsAction);
        /// <summary>
        /// Declares no extra locations; Array.Empty hands back a shared empty array instead of
        /// allocating a new one on each read.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion


    }
}
