/*
 * Lists the five levels at which a termbase field can be selected.
 */
namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;

public enum SelectedFieldLevel
{
		EntryField,
		SourceField,
		SourceTermField,
		TargetField,
		TargetTermField,
}
