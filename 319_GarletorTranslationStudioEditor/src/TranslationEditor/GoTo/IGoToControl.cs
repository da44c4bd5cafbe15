/*
 * Go-to control that checks its input, optionally showing a message, and builds a predicate. It
 * also loads and saves preferences and raises a next-match request.
 */
using System;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.GoTo;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.GoTo;

public interface IGoToControl
{
		event EventHandler<EventArgs> GoToNextRequested;

		bool IsValid(bool showMessage);

		IGoToPredicate GetPredicate();

		void LoadPreferences(GoToPreferences preferences);

		void SavePreferences(GoToPreferences preferences);
}
