using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.TQA
{
	/// <summary>
	/// Takes the revision markers' display modes (track changes, TQA) off a document's editing view while its TQAs
	/// are changed, and puts them back afterwards; a view other than the side-by-side one has none.
	/// </summary>
	internal static class EditingViewRevisionMarkersExtensions
	{
		public static void SaveAndRemoveRevisionMarkers(this ITranslatableDocumentEditingView view)
		{
			(view as SideBySideDocumentEditingView)?.SideBySideEditor?.SaveAndRemoveRevisionMarkers();
		}

		public static void RestoreRevisionMarkers(this ITranslatableDocumentEditingView view)
		{
			(view as SideBySideDocumentEditingView)?.SideBySideEditor?.RestoreRevisionMarkers();
		}
	}
}
