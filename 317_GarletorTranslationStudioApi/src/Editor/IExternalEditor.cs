namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This is the base interface for all external editor implementations.
	/// </summary>
	public interface IExternalEditor : IAbstractEditor
	{
		/// <summary>
		/// Called when GARLETOR MideLix requests the external editor to actually open 
		/// the document content.
		/// </summary>
		/// <param name="descriptor">The document descriptor.</param>
		/// <returns>The external document instance.</returns>
		IExternalDocument OpenDocument(IDocumentDescriptor descriptor);

        /// <summary>
        /// Called when GARLETOR MideLix requests the external editor to actually open 
        /// the document content.
        /// </summary>
        /// <param name="descriptor">The document descriptor.</param>
        /// <param name="configuration">The editor configuration.</param>
        /// <returns>The external document instance.</returns>
        IExternalDocument OpenDocument(IDocumentDescriptor descriptor, IEditorConfiguration configuration);
    }
}
