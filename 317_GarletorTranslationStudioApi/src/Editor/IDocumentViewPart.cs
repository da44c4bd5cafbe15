using Garletor.Desktop.Platform;
using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a view part that belongs to a document.
	/// </summary>
	public interface IDocumentViewPart : IViewPart, IDisposable
	{
		/// <summary>
		/// Gets the document of this view part.
		/// </summary>
		IInternalDocument Document { get; }

		/// <summary>
		/// The view the document's view part is in.
		/// </summary>
		IViewWithParts View { get; }
	}
}
