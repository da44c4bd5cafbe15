/*
 * Supplies the command-bar metadata for the Custom3 quick-tag command: identity, resource-backed
 * label and tooltip, default quick-tag icon, small size, editor target site and quick-tag
 * category. ActionType ties these values to Custom3Action, and Locations puts its button into the
 * quick-insert ribbon group on the home ribbon.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom3ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		public string Id => "Custom3";

        public string Text => StringResources.QuickTagCustom3_Name;

        public string TooltipText => StringResources.QuickTagCustom3_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom3Action);

        public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var list = new List<IActionLocation>();
				// Euro is the id of the item this button follows, and the getter builds a fresh
				// one-element list on each read.
				list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "Euro" });
				return list;
			}
		}

		#endregion
	}
}
