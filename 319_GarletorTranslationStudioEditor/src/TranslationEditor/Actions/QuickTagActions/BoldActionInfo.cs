/*
 * Registers the bold action with the command bar framework and gives it the bold captions, icon
 * and quick-tag category. It is placed in the home ribbon's formatting group of the editor view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class BoldActionInfo : IActionMetaData
	{
		public string Id => "Bold";

		public string Text => StringResources.QuickTagBold_Name;

		public string TooltipText => StringResources.QuickTagBold_Name;

		public Icon Icon => ImageResources.quickTagBold;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBar;

		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor_QuickTags;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(BoldAction);

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var locations = new List<IActionLocation>();
				// No InsertAfter is given, so the position within the formatting group is left to
				// the framework.
				var boldRibbonLocation = new RibbonGroupLocation
				{
					Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup"
				};
				locations.Add(boldRibbonLocation);
				return locations;
			}
		}
		public BoldActionInfo() { }
	}
}
