/*
 * Disposable intellisense editing session: Hook attaches it to a document and side-by-side editor,
 * and Unhook detaches it. It can launch tag formatting or term recognition windows and
 * quick-insert closing tags.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface IIntellisenseEditing : IDisposable
{
		bool Editable { get; }
		bool IsSuggestionWindowActive { get; }

		void Hook(ITranslatableDocument doc, ISideBySideEditor editor);

		void LaunchTagFormattingWindow();
		void LaunchTermRecognitionWindow();
		void QuickInsertForClosingTags();

		void Unhook();
}
