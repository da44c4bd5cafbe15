/*
 * Shows the modal field-values dialog for a set of field definitions and existing values. It
 * returns the edited values when the user confirms with OK, and otherwise returns the values
 * passed in, unchanged.
 */
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.FieldValues;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions
{
    public class FieldDialogCreator
    {
        public FieldValues GetFields(FieldDefinitionCollection fields, FieldValues fieldValues)
        {
            // The using block disposes the dialog on every path, including the return after OK.
            using (FieldValuesDialog dialog = new FieldValuesDialog())
            {
                dialog.Fields = fields;
                dialog.FieldValues = fieldValues;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FieldValues;
                }
            }
            return fieldValues;
        }
    }
}
