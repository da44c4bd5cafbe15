/*
 * Contract for converting between a field definition's FieldValue and a plain value object, and
 * for setting up a grid row that edits that value.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues
{
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using LanguagePlatform.TranslationMemory;
	using LanguagePlatform.TranslationMemoryApi;

	internal interface IFieldValueEditorHandler
	{
		LanguagePlatform.TranslationMemoryApi.FieldDefinition Field { get; }
		object GetFieldValue(FieldValue v);
		FieldValue CreateFieldValue(LanguagePlatform.TranslationMemoryApi.FieldDefinition f, object value);
		/// <summary>
		/// The grid, the row, the row's value cell and the current value are all passed in
		/// together.
		/// </summary>
		void InitializeRow(UltraGrid grid, UltraGridRow row, UltraGridCell valueCell, object value);
	}
}
