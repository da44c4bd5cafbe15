/*
 * Contract for a Windows Forms editor that exposes its control and holds a field definition, a
 * FieldValue and an UpdateFieldValue operation.
 */
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	public interface IFieldValueEditor
	{
		Garletor.LanguagePlatform.TranslationMemoryApi.FieldDefinition Field { get; set; }
		FieldValue FieldValue { get; set; }
		void UpdateFieldValue();
		Control EditorControl { get; }
	}
}
