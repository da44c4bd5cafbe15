/*
 * Describes the show-license-dialog command to the command-bar system: its id, its caption and
 * tooltip from string resources, its icon and category, that it may appear on any command-bar
 * site, and that users see it and may rebind its shortcut. ActionType links this description to
 * ShowLicenseDialogAction, which does the work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.Licensing
{
	internal class ShowLicenseDialogActionInfo : IActionMetaData
	{
		public string Id => "ShowLicenseDialogAction";

		public string Text => StringResources.ShowLicenseDialogAction_Name;

		public string TooltipText => StringResources.ShowLicenseDialogAction_Description;

		public System.Drawing.Icon Icon => ImageResources.Shield_tick;

		public ActionSize Size => ActionSize.Default;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Any;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_Window;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(ShowLicenseDialogAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public ShowLicenseDialogActionInfo()
		{
			var actionLocations = new List<IActionLocation>
			{
				new RibbonGroupLocation
				{
					// Places the command in the actions group of the help ribbon, directly after
					// the item whose id is CheckForUpdatesAction.
					Path = @"helpRibbon/helpActionsRibbonGroup",
					InsertAfter = "CheckForUpdatesAction"
				}
			};

			Locations = actionLocations;
		}
	}
}
