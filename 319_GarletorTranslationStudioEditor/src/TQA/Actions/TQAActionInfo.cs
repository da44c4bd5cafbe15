/*
 * Holds the command-bar metadata for TQAAction: an Id, localized text and tooltip, an icon, the
 * track-changes editor category, and a context-menu placement on the EditorView site. All values
 * are fixed or read from resources.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    internal class TQAActionInfo : IActionMetaData
    {
        #region IActionMetaData Members
		
        public string Id => "TQAAction_Sub";

        public string Text => StringResources.TrackChangesToolBar_TQAAction;

        public string TooltipText => StringResources.TranslationQualityAssessmentsToolBar_ToggleTranslationQualityAssessments_ToolTip;

        public Icon Icon => ImageResources.ballpen_red;

        /// <summary>
        /// The other TQA action entries use default(ActionSize), but this one combines the Image
        /// and Text values.
        /// </summary>
        public ActionSize Size => ActionSize.Image | ActionSize.Text;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_TrackChanges;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(TQAAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion
    }
}
