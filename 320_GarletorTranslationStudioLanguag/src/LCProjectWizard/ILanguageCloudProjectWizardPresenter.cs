/*
 * Declares how the cloud project wizard is started. Wizard data can be built from a cloud service
 * and a subscription license, and the wizard can be shown with or without that data. It can also
 * be opened behind a login check that returns a bool.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
	public interface ILanguageCloudProjectWizardPresenter
	{
		ILanguageCloudProjectWizardData CreateNewLanguageCloudProjectWizardData(ILanguageCloudService languageCloudService, ISubscriptionLicense subscriptionLicense);

		/// <summary>
		/// wizardData defaults to null, so callers may open the wizard without passing prepared
		/// data.
		/// </summary>
		IWizard<ILanguageCloudProjectWizardData> ShowLanguageCloudProjectWizard(IExceptionHandlingService exceptionHandlingService, ILanguageCloudProjectWizardData wizardData = null);

		bool ShowLanguageCloudProjectWizardWithLoginVerification(IExceptionHandlingService exceptionHandlingService);
	}
}
