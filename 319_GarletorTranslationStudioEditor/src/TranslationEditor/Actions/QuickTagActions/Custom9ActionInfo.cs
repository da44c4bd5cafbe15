/*
 * Describes the Custom9 quick-tag command: id, label and tooltip from the QuickTagCustom9
 * resource, default quick-tag icon, small size, editor site and quick-tag category. ActionType
 * names Custom9Action as the class to build, and Locations anchors its button after the Custom2
 * item in the home ribbon's quick-insert group.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom9ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "Custom9";

        public string Text => StringResources.QuickTagCustom9_Name;

        public string TooltipText => StringResources.QuickTagCustom9_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom9Action);
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                var list = new List<IActionLocation>();
                // Custom2 is the Id reported by Custom2ActionInfo, so this button sits right after
                // that one; renaming that Id would leave this anchor pointing at a name no item
                // reports.
                list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "Custom2" });
                return list;
            }
        }

        #endregion
    }
}
