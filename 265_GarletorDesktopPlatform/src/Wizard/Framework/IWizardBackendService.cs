namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// The work a wizard does when it ends: the wizard window calls it when the user finishes or
	/// cancels the wizard.
	/// </summary>
	public interface IWizardBackendService
	{
		/// <summary>
		/// Gives the service the data the wizard's pages share.
		/// </summary>
		void SetSharedData(ISharedWizardData data);

		void ExecuteFinish();

		void ExecuteCancel();
	}
}
