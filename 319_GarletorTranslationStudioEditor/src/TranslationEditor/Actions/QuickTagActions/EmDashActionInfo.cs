/*
 * Describes the em dash quick-tag command to the command-bar system: id, label and tooltip from
 * QuickTagEmDash_Name, its own em dash icon, small size, editor site and quick-tag category.
 * ActionType links this metadata to EmDashAction, and Locations puts the button into the home
 * ribbon's quick-insert group.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class EmDashActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "EmDash";

        public string Text => StringResources.QuickTagEmDash_Name;

        public string TooltipText => StringResources.QuickTagEmDash_Name;

        /// <summary>
        /// Unlike the custom slots, which share the default quick-tag icon, this entry uses its own
        /// em dash image.
        /// </summary>
        public System.Drawing.Icon Icon => ImageResources.quickTagEMDash;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(EmDashAction);
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                var list = new List<IActionLocation>();
                // No InsertAfter is set here, unlike every Custom info class in these files, so
                // this location gives only the group path.
                list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup" });
                return list;
            }
        }

        #endregion
    }
}
