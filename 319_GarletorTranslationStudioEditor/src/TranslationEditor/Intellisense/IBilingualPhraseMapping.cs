/*
 * Bilingual phrase mapping that computes string suggestions for a source text. It exposes whether
 * it is enabled, a double priority and a special-token expression, follows the active document,
 * raises an update event, and hooks or unhooks per-document dictionary change events.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface IBilingualPhraseMapping
{
		string SpecialTokensExpression { get; }
		bool Enabled { get; }
		double Priority { get; }

		event EventHandler BilingualPhraseMappingUpdated;

		void ActiveDocumentChanged(IDocument document);

		IList<string> ComputeSuggestions(string sourceText);

		void HookAutoSuggestDictionariesChangedEvents(IDocument document);
		void UnhookAutoSuggestDictionariesChangedEvents(IDocument document);
}
