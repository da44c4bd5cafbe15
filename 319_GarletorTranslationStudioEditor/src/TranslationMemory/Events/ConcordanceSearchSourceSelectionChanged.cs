/*
 * Message that carries the text selected on the concordance search source side.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Events
{
	public class ConcordanceSearchSourceSelectionChanged
	{
		public string SelectedText { get; set; }
	}
}
