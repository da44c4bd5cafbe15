namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// A wizard page that runs a job to show what the wizard will do, before the wizard finishes.
    /// </summary>
    public interface IJobPreviewWizardPage<TWizardData> : IJobWizardPage<TWizardData> where TWizardData : IWizardData
    {
    }
}
