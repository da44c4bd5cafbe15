using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A grid of translation units over the editor: a row each, its source and target side by side, one of them
	/// the current unit.
	/// </summary>
	public interface ITranslationMemoryControl<T> where T : class, ITranslationUnitItem
	{
		event EventHandler CurrentTranslationUnitChanged;
		event EventHandler CurrentTranslationUnitComponentChanged;
		event EventHandler SelectionChanged;

		/// <summary>
		/// The units shown, in the order of their rows.
		/// </summary>
		IList<T> TranslationUnits { get; }

		/// <summary>
		/// The unit of the active row, or null when none is shown.
		/// </summary>
		T CurrentTranslationUnit { get; }

		int CurrentTranslationUnitIndex { get; set; }

		/// <summary>
		/// The side (source or target) of the current unit that has the focus.
		/// </summary>
		TranslationUnitComponent CurrentTranslationUnitComponent { get; }

		/// <summary>
		/// The units of the selected rows, in their order.
		/// </summary>
		IList<T> SelectedTranslationUnits { get; }

		bool IsReadOnly { get; set; }

		/// <summary>
		/// Shows the units, a row each, the first one current; null shows none.
		/// </summary>
		void SetTranslationUnits(IList<T> translationUnits, IEditorPreferences editorPreferences);

		bool CanCopy { get; }
		void Copy();

		IRetargetableActionHandler CopyActionHandler { get; }
	}
}
