using System;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
	/// <summary>
	/// This interface represents the condition for the active document view.
	/// </summary>
	/// <typeparam name="TInternalDocument">The document type.</typeparam>
	/// <typeparam name="TView">The view type.</typeparam>
	public interface IActiveDocumentViewCondition<out TInternalDocument, out TView>
            : IActiveDocumentCondition<TInternalDocument>
                where TInternalDocument : class, IInternalDocument
                where TView : class, IDocumentView
	{
		/// <summary>
		/// Gets the document view.
		/// </summary>
		TView ActiveView { get; }

		/// <summary>
		/// Fires after the document view changed.
		/// </summary>
		event EventHandler ActiveDocumentViewChanged;
	}
}
