/*
 * Registers the second custom quick-tag slot with the command bar framework. Its initial caption
 * and icon are generic placeholders, which the action replaces with the matched tag's description
 * and icon once the handler reports quick tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom1ActionInfo : IActionMetaData
	{
		public string Id => "Custom1";

		public string Text => StringResources.QuickTagCustom1_Name;

		public string TooltipText => StringResources.QuickTagCustom1_Name;
		
		public Icon Icon => ImageResources.quickTagDefault;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBar;

		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor_QuickTags;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(Custom1Action);

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var locations = new List<IActionLocation>();
				// The slot goes right after NonBreakingSpace in the quick insert group. A new list
				// is built on each read of Locations.
				var quickTagRibbonGroupLocation = new RibbonGroupLocation
				{
					Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
					InsertAfter = "NonBreakingSpace"
				};
				locations.Add(quickTagRibbonGroupLocation);
				return locations;
			}
		}

		public Custom1ActionInfo() { }
	}
}
