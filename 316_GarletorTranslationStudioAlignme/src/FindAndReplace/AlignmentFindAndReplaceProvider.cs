/*
 * Supplies the shared find-and-replace base class with an editor to work on: the active
 * side-by-side editor it asks for is always the alignment editor passed in at construction.
 */
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.Common.FindAndReplace;

namespace Garletor.TranslationStudio.AlignmentEditor.FindAndReplace
{
	/// <summary>
	/// Finds in the alignment editor's side-by-side editor.
	/// </summary>
	public class AlignmentFindAndReplaceProvider : AbstractFindAndReplaceProvider
	{
		private readonly AlignmentSideBySideEditor _editor;

		public AlignmentFindAndReplaceProvider(AlignmentSideBySideEditor editor)
		{
			_editor = editor;
		}

		protected override SideBySideEditor GetActiveSideBySideEditor()
		{
			return _editor;
		}
	}
}
