/*
 * Declares one navigation step driven by a GoToAlignmentEvent and the editor service.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Interface
{
	interface IAlignmentNavigator
	{
		void GoToNext(GoToAlignmentEvent navData, IAlignmentEditorService editorService);
	}
}
