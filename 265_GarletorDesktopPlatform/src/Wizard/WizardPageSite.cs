namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Gives one wizard page access to its wizard, the shared wizard data and its own reference.
	/// </summary>
	internal class WizardPageSite<TWizardData> : IWizardPageSite<TWizardData> where TWizardData : IWizardData
	{
		public WizardPageSite(IWizard<TWizardData> wizard, IWizardPageReference<TWizardData> pageReference)
		{
			Wizard = wizard;
			WizardPageReference = pageReference;
		}

		/// <summary>
		/// Set once the page has been shown, so that OnShow tells its first showing apart.
		/// </summary>
		internal bool HasBeenShown { get; set; }

		public IWizard<TWizardData> Wizard { get; }

		public TWizardData Data => Wizard.Data;

		public IWizardPageReference<TWizardData> WizardPageReference { get; }

		public void UpdatePageState()
		{
			Wizard.UpdateCurrentPageState();
		}

		/// <summary>
		/// Closes the whole wizard with a Cancel result, not just this page.
		/// </summary>
		public void Cancel()
		{
			Wizard.Close(WizardDialogResult.Cancel);
		}
	}
}
