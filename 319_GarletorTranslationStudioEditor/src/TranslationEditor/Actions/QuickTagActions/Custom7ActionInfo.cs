/*
 * Describes the Custom7 quick-tag command for the editor's ribbon: id, label and tooltip from one
 * resource, default quick-tag icon, small size, editor site and quick-tag category. ActionType
 * links to Custom7Action, and Locations chains its button after another custom slot rather than
 * after a named symbol.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom7ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "Custom7";

        public string Text => StringResources.QuickTagCustom7_Name;

        public string TooltipText => StringResources.QuickTagCustom7_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom7Action);
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                var list = new List<IActionLocation>();
                // Custom0 follows the same CustomN id pattern these info classes report as Id, so
                // the custom buttons line up one after another in the group.
                list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "Custom0" });
                return list;
            }
        }

        #endregion
    }
}
