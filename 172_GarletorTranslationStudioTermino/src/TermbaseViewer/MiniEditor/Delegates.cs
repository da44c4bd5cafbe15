/*
 * Declares IsEditingChangedHandler, a void delegate with no arguments, so subscribers must query
 * the state themselves.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.MiniEditor
{
	public delegate void IsEditingChangedHandler();
}
