using System.Windows.Forms;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a terminology provider Windows forms interface with support for editing providers.
    /// </summary>
    public interface ITerminologyProviderWinFormsUIWithEdit : ITerminologyProviderWinFormsUI
    {
        #region Methods

        /// <summary>
        /// Edits the specified terminology provider.
        /// </summary>
        /// <param name="owner">The window to use as the owner of the edit that is displayed.</param>
        /// <param name="terminologyProvider">The terminology provider to edit.</param>
        /// <returns>True if the provider was edited successfully, false otherwise or if the process was cancelled by the user.</returns>
        bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider);

        #endregion
    }
}
