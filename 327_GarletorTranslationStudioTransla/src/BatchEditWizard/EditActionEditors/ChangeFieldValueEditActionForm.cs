/*
 * A dialog that edits one change-field-value action. Choosing a field refills the mode list, so
 * only modes that fit the field's value type are offered. The value text is parsed by a value
 * object that the selected field creates, both when OK is validated and when the action is read.
 * Reading EditAction writes the parsed value and the chosen mode into the action that was set, or
 * into a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// Edits a change of a field's value: the field, whether the value is assigned, added or removed (the last two for
	/// fields with several values), and the value as the field writes it (several values quoted, separated by commas).
	/// </summary>
	internal class ChangeFieldValueEditActionForm : EditActionForm
	{
		/// <summary>
		/// DisplayMember shows each field by its Name, while the item itself stays the
		/// FieldDefinition that SelectedField casts back.
		/// </summary>
		private readonly ComboBox _fieldComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(FieldDefinition.Name) };
		private readonly ComboBox _modeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox _valueTextBox = new TextBox();

		public ChangeFieldValueEditActionForm()
			: base(StringResources.ChangeFieldValueEditActionDisplayInfo_TypeDisplayName)
		{
			AddRow(StringResources.ChangeFieldValueEditActionForm_Field, _fieldComboBox);
			AddRow(StringResources.ChangeFieldValueEditActionForm_Mode, _modeComboBox);
			AddRow(StringResources.ChangeFieldValueEditActionForm_Value, _valueTextBox);
			// Every field change rebuilds the modes, and the Fields setter's SelectedIndex = 0
			// fires this, so the first field's modes show at once.
			_fieldComboBox.SelectedIndexChanged += (sender, e) => ShowModes();
		}

		public ICollection<FieldDefinition> Fields
		{
			set
			{
				_fieldComboBox.Items.Clear();
				_fieldComboBox.Items.AddRange(value.Cast<object>().ToArray());
				if (_fieldComboBox.Items.Count > 0)
				{
					_fieldComboBox.SelectedIndex = 0;
				}
			}
		}

		private FieldDefinition SelectedField => _fieldComboBox.SelectedItem as FieldDefinition;

		/// <summary>
		/// Kept so that the edits land in the action object that was passed in: the setter replaces
		/// it, and the getter fills it.
		/// </summary>
		private EditActionChangeFieldValue _action = new EditActionChangeFieldValue();

		/// <summary>The action edited, as the dialog shows it; a new one when none was given.</summary>
		public override EditAction EditAction
		{
			get
			{
				_action.FieldValue = ParseValue();
				_action.Mode = ((ModeItem)_modeComboBox.SelectedItem).Mode;
				return _action;
			}
			set
			{
				var action = (EditActionChangeFieldValue)value;
				if (action == null)
				{
					return;
				}
				_action = action;
				// Fields are matched by name. Selecting one fires ShowModes, which resets the mode
				// to Assign, so the mode is picked only after the field.
				_fieldComboBox.SelectedItem = _fieldComboBox.Items.Cast<FieldDefinition>().FirstOrDefault(f => f.Name == action.FieldValue.Name);
				_modeComboBox.SelectedItem = _modeComboBox.Items.Cast<ModeItem>().FirstOrDefault(m => m.Mode == action.Mode);
				// The value is shown in the same text form that ParseValue reads back.
				_valueTextBox.Text = action.FieldValue.GetValueString();
			}
		}

		/// <summary>A field and a value of its type are needed.</summary>
		protected override bool ValidateInput()
		{
			// Whitespace alone counts as no value here.
			if (SelectedField == null || string.IsNullOrWhiteSpace(_valueTextBox.Text))
			{
				GlobalServices.MessageService.ShowError(StringResources.ChangeFieldValueEditActionForm_NoValue);
				return false;
			}
			try
			{
				// Parsing here brings out the same exception the getter would throw, shown as a
				// message instead, so the dialog stays open.
				ParseValue();
			}
			catch (Exception exception)
			{
				GlobalServices.MessageService.ShowError(exception.Message);
				return false;
			}
			return true;
		}

		private FieldValue ParseValue()
		{
			// A fresh value object is made on every call, and the field's own type decides how the
			// text parses.
			FieldValue value = ((Field)SelectedField).CreateValue();
			value.Parse(_valueTextBox.Text);
			return value;
		}

		private void ShowModes()
		{
			_modeComboBox.Items.Clear();
			FieldDefinition field = SelectedField;
			if (field == null)
			{
				return;
			}
			_modeComboBox.Items.Add(new ModeItem(Mode.Assign, field.ValueType));
			// Add and Remove fit only fields holding several values, so a single-value field gets
			// Assign alone, and index 0 below is always Assign.
			if (field.ValueType == FieldValueType.MultipleString || field.ValueType == FieldValueType.MultiplePicklist)
			{
				_modeComboBox.Items.Add(new ModeItem(Mode.Add, field.ValueType));
				_modeComboBox.Items.Add(new ModeItem(Mode.Remove, field.ValueType));
			}
			_modeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Wraps a mode so that the combo box shows its display text for the field's value type
		/// while SelectedItem still yields the mode.
		/// </summary>
		private class ModeItem
		{
			private readonly FieldValueType _valueType;

			public ModeItem(Mode mode, FieldValueType valueType)
			{
				Mode = mode;
				_valueType = valueType;
			}

			public Mode Mode { get; }

			public override string ToString()
			{
				return ChangeFieldValueEditActionDisplayInfo.GetModeDisplayString(Mode, _valueType);
			}
		}
	}
}
