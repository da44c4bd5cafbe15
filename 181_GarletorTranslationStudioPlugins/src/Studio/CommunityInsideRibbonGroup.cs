/*
 * Declares the "CommunityInsideRibbonGroup" ribbon group on the help tab, placed after
 * "videosRibbonGroup". Both action metadata classes target it with the path
 * "helpRibbon/CommunityInsideRibbonGroup".
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	internal class CommunityInsideRibbonGroup : IRibbonGroupDescriptor, IPluginCommandBarItemDescriptor
	{
		public string Name => StringResources.CommunityInsideRibbon_Name;

		/// <summary>
		/// A new list is built on every read, so callers never share or modify a stored instance.
		/// </summary>
		public List<RibbonGroupLocation> RibbonGroupLocations => new List<RibbonGroupLocation>
		{
			new RibbonGroupLocation{Path="helpRibbon", InsertAfter="videosRibbonGroup"}
		};

		/// <summary>
		/// This Id is the second segment of the actions' location paths; renaming it leaves both
		/// buttons without a group.
		/// </summary>
		public string Id => "CommunityInsideRibbonGroup";
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

		public string TargetCommandBarSiteId => null;
	}
}
