namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// A wizard page that shows a summary of what the wizard has done or will do.
	/// </summary>
	/// <typeparam name="TWizardData">The type of wizard data handled by this page.</typeparam>
	public interface ISummaryWizardPage<TWizardData> : IWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
	}
}
