/*
 * Autotext source with an integer priority that follows the active document. It adds strings that
 * match the given prefixes into a set passed in by the caller.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface IAutoText
{
		int Priority { get; }

		void ActiveDocumentChanged(IDocument doc);
		void FindAutoTextStringsWithPrefixes(string[] prefixes, HashSet<string> autoTextStrings);
}
