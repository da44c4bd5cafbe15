/*
 * Delegate signatures for viewer events: an int pass for editing, a source/target
 * DefinitionLanguage pair, and a zoom percent.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Common
{
	public delegate void EditStartHandler(int pass);
	public delegate void IndicesChangedHandler(DefinitionLanguage source, DefinitionLanguage target);
	public delegate void ZoomChangeHandler(int percent);
}
