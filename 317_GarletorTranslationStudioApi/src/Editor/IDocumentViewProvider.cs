using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface represents an object able to provide the list of views supported
	/// by a given editor.
	/// </summary>
	public interface IDocumentViewProvider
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
		/// Called by GARLETOR MideLix when the document is initialized. The implementor should register new command
		/// bars at this time and add commands to the list of opened view command bars (or editor command
		/// bars.
		/// <remarks>
		/// Do not try to add child items to GARLETOR MideLix command bars (i.e, the Menu)
		/// unless they have been explicitly declared public in the object model.
		/// </remarks>
		/// </summary>
		/// <param name="editorService">An object implementing the document interface.</param>
		/// <param name="commandBars">An object implementing the command bar interface. </param>
		void FillCommandBars(IEditorService editorService, ICommandBars commandBars);

		/// <summary>
		/// Returns whether or not this view provider supports the specified document view.
		/// </summary>
		/// <param name="document">The document view.</param>
		/// <returns><b>True</b> or <b>false</b>.</returns>
		bool SupportsDocument(IInternalDocument document);

		/// <summary>
		/// Creates a document view instance.
		/// </summary>
		/// <param name="document">The internal document to view.</param>
		/// <returns>The document view.</returns>
		IDocumentView CreateDocumentView(IInternalDocument document);
	}
}
