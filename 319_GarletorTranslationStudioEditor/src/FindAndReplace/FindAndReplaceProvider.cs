using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.FindAndReplace
{
	/// <summary>
	/// Finds and replaces in the side-by-side editor of one document's editing view.
	/// </summary>
	public class FindAndReplaceProvider : AbstractFindAndReplaceProvider
	{
		private readonly SideBySideDocumentEditingView _view;

		public FindAndReplaceProvider(SideBySideDocumentEditingView view)
		{
			_view = view;
		}

		protected override SideBySideEditor GetActiveSideBySideEditor()
		{
			return _view.SideBySideEditor;
		}
	}
}
