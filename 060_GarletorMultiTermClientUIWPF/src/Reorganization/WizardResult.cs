/*
 * Outcome of a reorganization wizard: either finished or canceled.
 */
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization
{
    public enum WizardResult
    {
        Finished = 0,
        Canceled = 1
    }
}
