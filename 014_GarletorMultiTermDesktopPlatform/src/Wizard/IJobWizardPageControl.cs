using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// The control of a wizard page that runs a job and shows its progress.
    /// </summary>
    public interface IJobWizardPageControl : IWizardControl
    {
        /// <summary>
        /// The job whose progress the control shows.
        /// </summary>
        ICompoundJob Job { get; set; }

        IWizardControl Control { get; }
    }
}
