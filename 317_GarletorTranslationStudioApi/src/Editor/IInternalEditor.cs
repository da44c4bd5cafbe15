using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines the method which must be implemented by editors which
	/// open documents with visual views.
	/// </summary>
	public interface IInternalEditor : IAbstractEditor
	{
		/// <summary>
		/// Called when GARLETOR MideLix requests the editor to register its own command
		/// bars which are shared by all opened documents.
		/// </summary>
		/// <param name="editorCommandBars">The command bars.</param>
		void FillCommandBars(ICommandBars editorCommandBars);

        /// <summary>
        /// Called when GARLETOR MideLix requests the editor to actually open 
        /// the document content.
        /// </summary>
        /// <param name="descriptor">The document descriptor.</param>
        /// <param name="context">The internal editor context.</param>
        /// <returns>The internal document instance.</returns>
        IInternalDocument OpenDocument(IDocumentDescriptor descriptor, IInternalEditorContext context);

        /// <summary>
        /// Called when GARLETOR MideLix requests the editor to actually open 
        /// the document content.
        /// </summary>
        /// <param name="descriptor">The document descriptor.</param>
        /// <param name="context">The internal editor context.</param>
        /// <param name="configuration">The editor configuration.</param>
        /// <returns>The internal document instance.</returns>
        IInternalDocument OpenDocument(IDocumentDescriptor descriptor, IInternalEditorContext context,
            IEditorConfiguration configuration);
    }
}
