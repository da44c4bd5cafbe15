using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class CopyrightActionInfo : IActionMetaData
	{
		public string Id => "Copyright";

		public string Text => StringResources.QuickTagCopyright_Name;

		public string TooltipText => StringResources.QuickTagCopyright_Name;
		
		public Icon Icon => ImageResources.quickTagCopyright;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBar;

		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor_QuickTags;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(CopyrightAction);

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var locations = new List<IActionLocation>();
				// The action goes right after the EmDash entry. A new list is created on each read
				// of Locations.
				var quickTagRibbonGroupLocation = new RibbonGroupLocation
				{
					Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
					InsertAfter = "EmDash"
				};
				locations.Add(quickTagRibbonGroupLocation);
				return locations;
			}
		}

		public CopyrightActionInfo() { }
	}
}
