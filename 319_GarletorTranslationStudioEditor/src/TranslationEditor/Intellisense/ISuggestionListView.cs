/*
 * Disposable list of suggestions with an image list that tracks the first visible item and the
 * selected suggestion, raising an event when either changes. Selection moves by page, by single
 * step or by index, or jumps to an item whose text starts with a given string or that follows a
 * start position.
 */
using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface ISuggestionListView : IDisposable
{
		int FirstItem { get; set; }
		int ItemHeight { get; }
		ImageList ImageList { get; set; }
		SuggestionData SelectedSuggestionData { get; }
		event EventHandler FirstItemChanged;
		event EventHandler SelectedItemChanged;

		int GetItemsTotalHeight(int n);
		void PageDown();
		void PageUp();
		void SelectIndex(int index);
		void SelectItemAfterStartPosition(int startPosition);
		bool SelectItemWithStart(string startText);
		void SelectNextItem();
		void SelectPrevItem();
}
