using System.Linq;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.GoTo
{
	/// <summary>
	/// Goes from the active segment to the next segment a go to predicate matches, on from the end of the document to
	/// its start.
	/// </summary>
	internal static class GoToNavigator
	{
		/// <summary>
		/// Makes the next matching segment the active one; false when no segment matches.
		/// </summary>
		public static bool GoToNext(SideBySideDocumentEditingView view, IGoToPredicate predicate)
		{
			var document = view?.DocumentImpl;
			if (document?.NativeBilingualDocument == null || predicate == null)
			{
				return false;
			}
			var segments = document.TargetSegments.ToList();
			var start = segments.IndexOf(view.ActiveTargetSegment) + 1;
			for (var i = 0; i < segments.Count; i++)
			{
				var segment = segments[(start + i) % segments.Count];
				if (predicate.IsGoToSegment(document, segment, document.NativeBilingualDocument.Source))
				{
					view.ActivateSegment(segment, true, false);
					return true;
				}
			}
			return false;
		}
	}
}
