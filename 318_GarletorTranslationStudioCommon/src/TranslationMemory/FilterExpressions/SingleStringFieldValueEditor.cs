/*
 * Edits a single-string field value through the inherited text box. A new field value is copied
 * into the box, and UpdateFieldValue copies the text back.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	public class SingleStringFieldValueEditor : AbstractTextBoxFieldValueEditor
	{
		protected override void OnFieldValueChanged()
		{
			var value = FieldValue as SingleStringFieldValue;
			if (value == null)
			{
				throw new ArgumentException("FieldValue must be a SingleStringFieldValue"); 
			}

			TextBox.Text = value.Value;
		}

		public override void UpdateFieldValue()
		{
			// Empty text is rejected, so an empty string is never stored. Whitespace-only text is
			// accepted.
			if (TextBox.Text.Length == 0)
            {
                throw new InvalidFieldValueException(StringResources.SingleStringFieldValueEditor_Empty);
            }

            // This direct cast throws if FieldValue holds another type, unlike the checked "as" in
            // OnFieldValueChanged.
            var singleStringFieldValue = (SingleStringFieldValue)FieldValue;
            singleStringFieldValue.Value = TextBox.Text;
		}
	}
}
