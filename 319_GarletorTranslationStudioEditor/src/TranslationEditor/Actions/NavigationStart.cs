/*
 * Where navigation starts: nowhere, the source side or the target side.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions;

internal enum NavigationStart
{
		None,
		Source,
		Target,
}
