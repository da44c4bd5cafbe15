/*
 * Ribbon action that opens the notifications settings screen through the ICommunitySettingsService
 * registered by the module.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	internal class CommunityNotificationsSettingsAction : AbstractAction
	{
		public CommunityNotificationsSettingsAction(ICommunitySettingsService communitySettingsService)
		{
			CommunitySettingsService = communitySettingsService;
		}

		private ICommunitySettingsService CommunitySettingsService { get; }

		public override void Execute()
		{
			// All of the settings UI work is done by the service.
			CommunitySettingsService.ShowUi();
		}
	}
}
