/*
 * Describes the small settings button in the same ribbon group as the community button. It names
 * CommunityNotificationsSettingsAction as the action to run, uses the settings icon and sits in
 * the Help category.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	internal class CommunityNotificationsSettingsMetaData : IActionMetaData
	{
		public string Id => "CommunityNotificationsSettingsAction";

		public string Text => StringResources.NotificationsSettingsAction_Name;

		public string TooltipText => StringResources.NotificationsSettingsAction_Description;

		public Icon Icon => StringResources.Settings;

		/// <summary>
		/// Small, while the community button is Large, so the settings entry shows as the secondary
		/// control in the group.
		/// </summary>
		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_Help;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(CommunityNotificationsSettingsAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public CommunityNotificationsSettingsMetaData()
		{
			Locations = new List<IActionLocation>
			{
				new RibbonGroupLocation
				{
					// Must match the community button's path, so that both actions share the
					// CommunityInsideRibbonGroup.
					Path = "helpRibbon/CommunityInsideRibbonGroup"
				}
			};
		}
	}
}
