using System;
using System.Windows.Forms;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a terminology provider Windows forms interface. This class is meant to be MEF exposed.
    /// </summary>
    public interface ITerminologyProviderWinFormsUI
    {
        #region Properties

        /// <summary>
        /// Gets the termbase name.
        /// </summary>
        string TypeName { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the provider supports the specified terminology provider URI.
        /// </summary>
        /// <param name="terminologyProviderUri">The terminology provider URI.</param>
        /// <returns>
        ///   <c>true</c> if the specified terminology provider is supported; otherwise, <c>false</c>.
        /// </returns>
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        /// <summary>
        /// Displays a browser window of terminology providers.
        /// </summary>
        /// <param name="owner">The window to use as the owner of the browser that is displayed.</param>
        /// <returns>One or more terminology providers or null if not providers are selected or found.</returns>
        ITerminologyProvider[] Browse(IWin32Window owner);

        /// <summary>
        /// Returns information for the provided terminology provider uri, if supported.
        /// </summary>
        /// <param name="terminologyProviderUri">The terminology provider uri to return display info for.</param>
        /// <returns>The terminology provider display info for the provided uri or null if the provider uri is not the type of provider this factory supports.</returns>
        TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri);

        #endregion
    }
}
