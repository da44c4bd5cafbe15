/*
 * Message that carries the text selected on the concordance search target side.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Events
{
	public class ConcordanceSearchTargetSelectionChanged
	{
		public string SelectedText { get; set; }
	}
}
