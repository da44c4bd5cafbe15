namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
    /// <summary>
    /// Lets the provider show and hide an activity bar while it works.
    /// </summary>
    public interface IUIHelper
    {
        /// <summary>
        /// Displays the Activity Bar.
        /// </summary>
        void ShowActivityBar();

        /// <summary>
        /// Destroys the Appliation Activity Bar.
        /// </summary>
        void HideActivityBar();
    }
}
