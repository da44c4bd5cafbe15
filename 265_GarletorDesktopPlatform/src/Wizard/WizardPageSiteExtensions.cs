namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// What a page asks its wizard through its site about the pages' validity.
	/// </summary>
	public static class WizardPageSiteExtensions
	{
		/// <summary>
		/// Shows the page's validity (its IsValid) in the wizard's progress header.
		/// </summary>
		public static void UpdateProgressHeader<TWizardData>(this IWizardPageSite<TWizardData> site) where TWizardData : IWizardData
		{
			(site.Wizard as AbstractWizard<TWizardData>)?.UpdateProgressHeader();
		}

		/// <summary>
		/// True when every available page of the wizard is valid.
		/// </summary>
		public static bool VerifyPageValidations<TWizardData>(this IWizardPageSite<TWizardData> site) where TWizardData : IWizardData
		{
			return (site.Wizard as AbstractWizard<TWizardData>)?.VerifyPageValidations() ?? true;
		}
	}
}
