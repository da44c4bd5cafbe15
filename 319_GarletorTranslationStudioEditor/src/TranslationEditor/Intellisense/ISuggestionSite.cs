/*
 * A settable start and end range within an abstract content node.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface ISuggestionSite
{
		int Start { get; set; }
		int End { get; set; }

		IAbstractContentNode Node { get; }
}
