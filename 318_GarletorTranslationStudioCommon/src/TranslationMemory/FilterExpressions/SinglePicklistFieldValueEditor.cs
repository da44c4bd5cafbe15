/*
 * Edits a single-picklist field value through a combo box that only allows choosing from its list.
 * Setting the field refills the combo with the field's picklist items and selects the first one.
 * Setting the field value selects the item with the same name, and UpdateFieldValue writes the
 * selected item back into the value.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	public class SinglePicklistFieldValueEditor : AbstractFieldValueEditor, IDisposable
	{
		private readonly ComboBox _combo;

		public SinglePicklistFieldValueEditor()
		{
			_combo = new ComboBox
						 {
							 DropDownStyle = ComboBoxStyle.DropDownList,
							 DisplayMember = "Name"
						 };
		}

		/// <summary>
		/// The control that allows editing a field value
		/// </summary>
		public Control EditorControl
		{
			get { return _combo; }
		}

		protected override void OnFieldChanged()
		{
			FieldDefinition fieldDef = Field;

			if (fieldDef == null ||
				fieldDef.ValueType != FieldValueType.SinglePicklist)
			{
				// Any other field type is rejected before the combo is cleared, so the items
				// already in it stay.
				throw new ArgumentException("Field must be a PicklistField of type SinglePicklist.");
			}

			_combo.Items.Clear();
			foreach (var item in fieldDef.PicklistItems)
			{
				_combo.Items.Add(item.AsPicklistItem());
			}

			// Selecting index 0 throws when the field has no picklist items.
			_combo.SelectedIndex = 0;
		}

		public override void UpdateFieldValue()
		{
			var singlePicklistFieldValue = FieldValue as SinglePicklistFieldValue;
			singlePicklistFieldValue.Value = (PicklistItem)_combo.SelectedItem;
		}

		protected override void OnFieldValueChanged()
		{
			var value = FieldValue as SinglePicklistFieldValue;
			if (value == null)
			{
				throw new ArgumentException(StringResources.SinglePicklistFieldValueEditor_FieldValueMustBbeSinglePicklistFieldValue);
			}

			if (value.Value != null)
			{
				// Items are matched by name rather than by reference, because the combo holds
				// items converted from the field definition.
				foreach(PicklistItem item in _combo.Items)
				{
					if (item.Name == value.Value.Name)
					{
						_combo.SelectedItem = item;
						return;
					}
				}
			}
			else
			{
				_combo.SelectedIndex = 0;
				return;
			}
		    // This is reached only when a non-null value names an item that is not in the list.
		    throw new InvalidFieldValueException(
		        string.Format(StringResources.SinglePicklistFieldValueEditor_UnexpectedPicklistItem, value.Value.Name));
		}

		public void Dispose()
		{
			_combo?.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
