using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Extensions
{
	internal static class DocumentViewReferenceExtensions
	{
		/// <summary>
		/// Draws the referenced document view again, so changes made to its document show.
		/// </summary>
		public static void Update(this IDocumentViewReference viewReference)
		{
			viewReference?.DocumentView?.Refresh();
		}
	}
}
