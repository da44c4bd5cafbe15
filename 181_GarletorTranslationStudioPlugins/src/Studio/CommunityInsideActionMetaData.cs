/*
 * Describes the large Help-category ribbon button that opens the community window, giving its id,
 * localized text, tooltip and icon, and naming CommunityInsideRibbonAction as the action that runs
 * when it is clicked.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	internal class CommunityInsideActionMetaData : IActionMetaData
	{
		public string Id => "CommunityInsideRibbonAction";

		public string Text => StringResources.CommunityInsideAction_Name;

		public string TooltipText => StringResources.CommunityInsideAction_Description;

		public Icon Icon => StringResources.AppIcon;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_Help;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(CommunityInsideRibbonAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public CommunityInsideActionMetaData()
		{
			// The path is the ribbon tab id followed by the group Id from
			// CommunityInsideRibbonGroup, so the button only appears if both segments match those
			// values exactly.
			Locations = new List<IActionLocation>
			{
				new RibbonGroupLocation
				{
					Path = "helpRibbon/CommunityInsideRibbonGroup"
				}
			};
		}
	}
}
