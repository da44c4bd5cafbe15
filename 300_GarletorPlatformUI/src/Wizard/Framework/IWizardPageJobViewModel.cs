/*
 * Internal page view model that starts, cancels and clears a job and reports its status flags.
 */
namespace Garletor.Platform.UI.Wizard.Framework
{
	internal interface IWizardPageJobViewModel
	{
		bool IsFailedOrCancelled { get; }

		bool IsSuccessful { get; }

		bool IsRunning { get; }

		bool CancelJob();
		void ClearJob();
		void StartJob();
	}
}
