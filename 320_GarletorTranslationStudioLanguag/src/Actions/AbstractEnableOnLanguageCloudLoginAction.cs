/*
 * Base for actions that need a Language Cloud login. It fetches the cloud service once from the
 * global service context and offers a login check that may show login and subscription dialogs but
 * skips the quota check.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	abstract class AbstractEnableOnLanguageCloudLoginAction : AbstractAction
	{
		private ILanguageCloudService _languageCloudService;

		/// <summary>
		/// Resolved on first use and then cached in the field.
		/// </summary>
		protected ILanguageCloudService LanguageCloudService => _languageCloudService ?? (_languageCloudService = GlobalServices.Context.GetService<ILanguageCloudService>());

		protected virtual bool EnsureLanguageCloudServiceAvailableAndLoggedIn()
		{
			return LanguageCloudService.EnsureLoggedIn(new LoginInformation { SkipSubscriptionCheck = false, ShowSubscriptionDialog = true, ShowLoginDialog = true, SkipQuotaCheck = true });
		}
	}
}
