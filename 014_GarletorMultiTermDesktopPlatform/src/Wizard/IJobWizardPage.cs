using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// A wizard page that runs a job.
    /// </summary>
    public interface IJobWizardPage<TWizardData> : IWizardPage<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Starts the page's job again.
        /// </summary>
        void Restart();

        IJob Job { get; }
    }
}
