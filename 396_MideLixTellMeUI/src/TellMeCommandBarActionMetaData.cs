using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace MideLix.TellMe.UI
{
	/// <summary>
	/// Places the TellMe box on the ribbon's right-side toolbar; other actions there name its id to keep their place
	/// beside it.
	/// </summary>
	internal class TellMeCommandBarActionMetaData : IActionMetaData
	{
		public string Id => "TellMeCommandBarAction";

		public string Text => "Tell me";

		public string TooltipText => "Tell me what you want to do";

		public Icon Icon => null;

		public ActionSize Size => ActionSize.Medium;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.SiteContainer;

		public string TargetCommandBarSiteId => null;

		public string Category => "Window";

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(TellMeCommandBarAction);

		public IEnumerable<IActionLocation> Locations { get; } = new List<IActionLocation>
		{
			new RibbonRightSideTabItemsToolbarLocationAttribute()
		};
	}
}
