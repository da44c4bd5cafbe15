namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// Base of a wizard's backend service: finishing and cancelling do nothing unless a service
	/// overrides them.
	/// </summary>
	public abstract class AbstractWizardBackendService : IWizardBackendService
	{
		public abstract void SetSharedData(ISharedWizardData data);

		public virtual void ExecuteFinish()
		{
		}

		public virtual void ExecuteCancel()
		{
		}
	}
}
