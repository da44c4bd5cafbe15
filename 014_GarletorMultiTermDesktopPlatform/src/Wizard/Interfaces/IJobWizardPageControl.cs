using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces
{
    /// <summary>
    /// The control of a wizard page that runs a job and shows its progress.
    /// </summary>
    public interface IJobWizardPageControl
    {
        /// <summary>
        /// The job whose progress the control shows.
        /// </summary>
        IJob Job { get; set; }

        IWizardControl Control { get; }
    }
}
