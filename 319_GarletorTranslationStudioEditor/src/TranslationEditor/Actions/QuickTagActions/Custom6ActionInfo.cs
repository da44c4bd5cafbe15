/*
 * Registers the sixth custom quick-tag command with the command-bar system. It supplies the
 * resource-backed texts, the default quick-tag icon and small size, and files the command under
 * the quick-tag category. ActionType points to Custom6Action, and Locations places its button in
 * the quick-insert ribbon group after the Trademark item.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom6ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "Custom6";

        public string Text => StringResources.QuickTagCustom6_Name;

        public string TooltipText => StringResources.QuickTagCustom6_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        /// <summary>
        /// The site id EditorView is paired with the Editor site type, and every quick-tag info
        /// class in these files uses this same pair.
        /// </summary>
        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom6Action);
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                var list = new List<IActionLocation>();
                // Trademark is the anchor; this button is inserted after it within the
                // quick-insert group.
                list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "Trademark" });
                return list;
            }
        }

        #endregion
    }
}
