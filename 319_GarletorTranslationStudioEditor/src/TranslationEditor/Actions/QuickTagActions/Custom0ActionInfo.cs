/*
 * Registers the first custom quick-tag slot with the command bar framework. It starts with the
 * generic Custom0 caption and the default icon, which the action swaps for the matched tag's
 * description and icon at runtime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	#region Custom0

	public class Custom0ActionInfo : IActionMetaData
	{
		public string Id => "Custom0";

		public string Text => StringResources.QuickTagCustom0_Name;

		public string TooltipText => StringResources.QuickTagCustom0_Name;
		
		public Icon Icon => ImageResources.quickTagDefault;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBar;

		public string TargetCommandBarSiteId => "EditorView";
		
		public string Category => StringResources.Category_Editor_QuickTags;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(Custom0Action);

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var locations = new List<IActionLocation>();
				// The slot goes right after OptionalHyphen in the quick insert group.
				// Custom1ActionInfo places its slot after NonBreakingSpace.
				var quickTagRibbonGroupLocation = new RibbonGroupLocation
				{
					Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
					InsertAfter = "OptionalHyphen"
				};
				locations.Add(quickTagRibbonGroupLocation);
				return locations;
			}
		}

		public Custom0ActionInfo() { }
	}

	#endregion
}
