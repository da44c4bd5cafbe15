/*
 * State of the termbase view model: loading, showing an info message, or ready.
 */
namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.Enums
{
	public enum TermbaseViewModelState
	{
		Loading,
		InfoMessage,
		Ready
	}
}
