/*
 * Describes the Custom4 quick-tag command for the editor's command bars. It gives the id, the
 * label and tooltip from one shared resource string, the default quick-tag icon, small size and
 * the quick-tag category. ActionType connects this metadata to Custom4Action, and Locations
 * returns its single ribbon position.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom4ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "Custom4";

        public string Text => StringResources.QuickTagCustom4_Name;

        public string TooltipText => StringResources.QuickTagCustom4_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom4Action);
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                var list = new List<IActionLocation>();
                list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "Copyright" });
                return list;
            }
        }

        #endregion
    }
}
