/*
 * Describes the Exit action to the action system. Its text, tooltip, icon and category come from
 * resources, and it targets the window's command bar site. It has a single location, the ribbon
 * application menu. ActionType names the action class this metadata describes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// The Exit entry at the end of the ribbon's application menu.
	/// </summary>
	internal class ExitRibbonActionMetaData : IActionMetaData
	{
		public string Id => nameof(ExitRibbonAction);
		public string Text => StringResources.ExitAction_Name;
		public string TooltipText => StringResources.ExitAction_Description;
		public Icon Icon => ImageResources.ExitRibbonAction_Icon;
		public ActionSize Size => ActionSize.Default;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Window;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_Window;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(ExitRibbonAction);

		/// <summary>
		/// The list is built once per metadata instance and holds only the application menu
		/// location.
		/// </summary>
		public IEnumerable<IActionLocation> Locations { get; } = new List<IActionLocation> { new RibbonApplicationMenuLocation() };
	}
}
