namespace Garletor.TranslationResourcesApi.TB
{
	using System.Windows.Forms;
	using Garletor.Desktop.Platform;

	/// <summary>
	/// Defines a WinForms UI control for terminology providers.
	/// </summary>
	public interface ITerminologyProviderWinFormsUI
    {
        /// <summary>
        /// The renderer for the type name
        /// </summary>
        string TypeName { get; }

        /// <summary>
        /// Indicates if this UI supports the specified terminology provider URI
        /// </summary>
        /// <param name="terminologyProviderUri">terminology provider URI</param>
        bool SupportsTerminologyProviderUri(System.Uri terminologyProviderUri);

        /// <summary>
        /// Browse the terminology provider
        /// </summary>
        /// <param name="owner">window handle</param>
        /// <returns>Returns the selected terminology providers</returns>
        ITerminologyProvider[] Browse(IWin32Window owner);

        /// <summary>
        /// Gets the name and icon that represent the provider at this URI in lists and menus.
        /// </summary>
        TerminologyProviderDisplayInfo GetDisplayInfo(System.Uri terminologyProviderUri);

        /// <summary>
        /// Terminology behaviour
        /// </summary>
        /// <typeparam name="T">terminology behaviour operation</typeparam>
        T GetBehaviour<T>() where T : Behaviours.ITerminologyProviderBehaviour;
    }
}
