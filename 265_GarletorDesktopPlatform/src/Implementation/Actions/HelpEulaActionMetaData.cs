/*
 * Describes the EULA help action to the command-bar framework: a fixed id, localized text and
 * tooltip in the window category, a small icon, and the HelpEulaAction type.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	internal class HelpEulaActionMetaData : IActionMetaData
	{
		public string Id => "helpEulaAction";
		public string Text => StringResources.HelpEulaAction_Text;
		public string TooltipText => StringResources.HelpEulaAction_ToolTip;

		public Icon Icon => ImageResources.HelpEula_Icon;
		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonContextMenu;
		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_Window;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(HelpEulaAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public HelpEulaActionMetaData()
		{
			// The location list is built once, in the constructor, and holds a single ribbon-group
			// location. Its path is the helpActionsRibbonGroup group under helpRibbon, and it is
			// placed after the item whose id is about. The other metadata classes here return an
			// empty list instead.
			Locations = new List<IActionLocation>
			{
				new RibbonGroupLocation
				{
					Path = "helpRibbon/helpActionsRibbonGroup",
					InsertAfter = "about"
				}
			};
		}
	}
}
