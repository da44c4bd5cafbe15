namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface represents a reference to a document view.
	///
	/// The document view reference is necessary because the document view can only be
	/// instantiated when the document view provider property is non-null otherwise the 
	/// editor trying to instantiate the document view might have a class reference problem.
	///
	/// This problem is caused by the fact that case it could not load the assembly where
	/// the view is defined.
	///
	/// This interface provides access to a document view's name, id and description. There
	/// is also a method to check whether the document view has been initialized or not.
	/// </summary>
	public interface IDocumentViewReference
	{
		/// <summary>
		/// Gets the unique identifier.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the view name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the description of this view.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Returns whether or not the document view has been initialized.
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// Gets the document view.
		/// </summary>
		IDocumentView DocumentView { get; }

		/// <summary>
		/// Gets the document view provider.
		/// </summary>
		IDocumentViewProvider Provider { get; }
	}
}
