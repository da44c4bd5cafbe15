namespace Garletor.TranslationResourcesApi.TB
{
    using System.Windows.Forms;

    /// <summary>
    /// This defines the factory that creates <see cref="P:ITerminologyProvider"/> objects.
    /// </summary>
    public interface ITerminologyProviderFactory
	{
		/// <summary>
		/// Indicates if this factory supports the specified terminologyProvider URI
		/// </summary>
		/// <param name="terminologyProviderUri">terminology provider URI</param>
		/// <returns>Boolean value if the terminologyProvider URI is supported by this factory</returns>
		bool SupportsTerminologyProviderUri(System.Uri terminologyProviderUri);

		/// <summary>
		/// Create the terminology provider at given URI
		/// </summary>
		/// <param name="terminologyProviderUri">terminology provider URI</param>
		/// <returns>Creates the terminology provider at given URI</returns>
		ITerminologyProvider CreateTerminologyProvider(System.Uri terminologyProviderUri);
	}

	/// <summary>
	/// This factory creates <see cref="P:ITerminologyProviderWinFormsUI"/> objects.
	/// </summary>
	public interface ITerminologyProviderWinFormsUIFactory
	{
		/// <summary>
		/// Indicates if this factory supports the specified terminologyProvider URI
		/// </summary>
		/// <param name="terminologyProviderUri">terminology provider URI</param>
		/// <returns>Boolean value if the terminologyProvider URI is supported by this factory</returns>
		bool SupportsTerminologyProviderUri(System.Uri terminologyProviderUri);

		/// <summary>
		/// Returns a new UI object; call SupportsTerminologyProviderUri first to choose the right
		/// factory.
		/// </summary>
		ITerminologyProviderWinFormsUI CreateTerminologyProviderWinFormsUI();
	}
}
