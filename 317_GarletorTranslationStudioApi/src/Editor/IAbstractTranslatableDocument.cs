namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines the members which must be provided for all editors which
	/// are opened with document views.
	/// </summary>
	public interface IAbstractTranslatableDocument : IInternalDocument, IDocument
	{
		/// <summary>
		/// Gets the translatable document descriptor.
		/// </summary>
		new ITranslatableDocumentDescriptor Descriptor { get; }

		/// <summary>
		/// This method is called when the document needs to update its state to remain
		/// valid.
		/// </summary>
		void Verify();
	}
}
