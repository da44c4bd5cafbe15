/*
 * Fixed metadata for the customize-ribbon action. Its text, tooltip, icon and category come from
 * resources, and ActionType links it to CustomizeRibbonAction, the type that carries out the
 * command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform
{
	internal class CustomizeRibbonActionMetaData : IActionMetaData
	{
		public string Id { get { return "ViewUserInterface_CustomizeRibbon"; } }
		
		public string Text { get { return StringResources.CustomizeRibbonAction_Text; } }

		public string TooltipText { get { return StringResources.CustomizeRibbonAction_ToolTip; } }

		public Icon Icon { get { return ImageResources.CustomizeRibbonAction_Icon; } }

		public ActionSize Size { get { return ActionSize.Default; } }

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.Default; } }

		/// <summary>
		/// No specific site id is given; only the default site type above is set.
		/// </summary>
		public string TargetCommandBarSiteId { get { return null; } }

		public string Category { get { return StringResources.Category_Window; } }

		public bool CanChangeShortcut { get { return true; } }

		public bool VisibleToUsers { get { return true; } }

		public Type ActionType { get { return typeof(CustomizeRibbonAction); } }

		/// <summary>
		/// An empty sequence gives the action no explicit locations, and a new array is not
		/// allocated on each read.
		/// </summary>
		public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
	}
}
