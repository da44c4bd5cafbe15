/*
 * Internal condition with a boolean value, an event raised when that value changes, and the active
 * document.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;

internal interface IExportToBilingualFileCondition
{
		event ConditionValueChangedEventHandler ValueChanged;

		bool Value { get; }

		ITranslatableDocument ActiveDocument { get; }
}
