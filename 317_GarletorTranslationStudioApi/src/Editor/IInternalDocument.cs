namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines the methods which must be implemented by editors which
	/// open documents with visual views.
	/// </summary>
	public interface IInternalDocument : IDocument
	{
		/// <summary>
		/// Fire before the view changes.
		/// </summary>
		event InternalDocumentViewCancelEventHandler ActiveViewChanging;

		/// <summary>
		/// Fires after the view changed.
		/// </summary>
		event InternalDocumentEventHandler ActiveViewChanged;

		/// <summary>
		/// Gets or sets the active document view.
		/// </summary>
		IDocumentViewReference ActiveView { get; set; }

		/// <summary>
		/// Gets a collection of all supported document views.
		/// </summary>
		DocumentViewCollection Views { get; }

		/// <summary>
		/// Gets the document view part.
		/// </summary>
		IDocumentViewPart ViewPart { get; }

		/// <summary>
		/// Gets the editor.
		/// </summary>
		IInternalEditor Editor { get; }
	}
}
