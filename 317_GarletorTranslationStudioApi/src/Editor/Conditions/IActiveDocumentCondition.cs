using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
	/// <summary>
	/// This interface represents a condition for active document or document view.
	/// </summary>
	/// <typeparam name="TDocument">The document type.</typeparam>
	public interface IActiveDocumentCondition<out TDocument> : ICondition
        where TDocument : class, IDocument
	{
		/// <summary>
		/// Gets the active document.
		/// </summary>
		TDocument ActiveDocument { get; }

		/// <summary>
		/// Gets the editor service.
		/// </summary>
		IEditorService EditorService { get; }
	}
}
