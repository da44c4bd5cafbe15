/*
 * Describes the ribbon entry for UpdateFromReviewedTargetFileAction: a large EditorView button in
 * the editor category. Its text, tooltip and icon come from resources named for retrofit, the
 * shortcut can be changed, and no locations are listed.
 */
using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class UpdateFromReviewedTargetFileActionInfo : IActionMetaData
    {
        /// <summary>
        /// The id carries the EditorView prefix, like the external review action's id.
        /// </summary>
        public string Id => "EditorView.UpdateFromReviewedTargetFileAction";
        public string Text => StringResources.RetrofitAction_Name;
        public string TooltipText => StringResources.RetrofitAction_Description;
        public System.Drawing.Icon Icon => ImageResources.Retrofit;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(UpdateFromReviewedTargetFileAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
