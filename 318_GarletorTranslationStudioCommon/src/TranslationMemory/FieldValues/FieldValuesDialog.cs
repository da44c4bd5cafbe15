using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues
{
	/// <summary>
	/// Dialog that edits the values of a memory's fields: a row a field, its value as the value string the user
	/// reads (several values quoted and separated by commas). OK gives the fields that hold a value.
	/// </summary>
	public class FieldValuesDialog : Form
	{
		private readonly DataGridView _grid;
		private FieldDefinitionCollection _fields;

		public FieldValuesDialog()
		{
			Text = "Field Values";
			Width = 480;
			Height = 360;
			StartPosition = FormStartPosition.CenterParent;
			_grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Field", HeaderText = "Field", ReadOnly = true });
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value" });
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 75 };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 75 };
			var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 29, Padding = new Padding(3) };
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);
			Controls.Add(_grid);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// The fields offered, a row each.
		/// </summary>
		public FieldDefinitionCollection Fields
		{
			get => _fields;
			set
			{
				_fields = value;
				_grid.Rows.Clear();
				if (_fields == null)
				{
					return;
				}
				foreach (FieldDefinition fieldDefinition in _fields)
				{
					_grid.Rows.Add(fieldDefinition.Name, string.Empty);
				}
			}
		}

		/// <summary>
		/// Set: fills the rows of the fields given (set <see cref="Fields"/> first). Get: a value for each field whose
		/// row holds text, parsed as the field's type reads it.
		/// </summary>
		public Garletor.LanguagePlatform.TranslationMemory.FieldValues FieldValues
		{
			get
			{
				var fieldValues = new Garletor.LanguagePlatform.TranslationMemory.FieldValues();
				for (int i = 0; _fields != null && i < _fields.Count; i++)
				{
					string enteredValue = _grid.Rows[i].Cells[1].Value as string;
					if (string.IsNullOrWhiteSpace(enteredValue))
					{
						continue;
					}
					FieldValue fieldValue = ((Field)_fields[i]).CreateValue();
					fieldValue.Parse(enteredValue);
					fieldValues.Add(fieldValue);
				}
				return fieldValues;
			}
			set
			{
				for (int i = 0; _fields != null && i < _fields.Count; i++)
				{
					FieldValue fieldValue = value?[_fields[i].Name];
					_grid.Rows[i].Cells[1].Value = fieldValue == null ? string.Empty : Util.GetFieldValueDisplayString(fieldValue);
				}
			}
		}
	}
}
